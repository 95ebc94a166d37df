/*
 * Builds a playable level entirely in code. Level(n) creates the camera and mouse input, then the
 * canvas and HUD, then the enemy path with its spawn, base and wave creators, then the four build
 * fields, and finally the gun, bomb and camera panels. Later steps depend on earlier ones: Way and
 * GunPanel find the HUD as ui.Fon[4], and Way takes the Ukaz that LevelUi adds to that HUD. Tools
 * are registered by name in Player.buttons, so Player commands can run them.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly Vector3[] fieldPlaces = { new Vector3(-4, 0, 1.5f), new Vector3(0, 0, 1.5f), new Vector3(-2, 0, -1.5f), new Vector3(3, 0, -1.5f) };

    /// <summary>
    /// Makes a physics object. Obj places it at the given point, and then it gets the tag, a box
    /// collider of the given size, a rigidbody and finally the component T, which is returned. The
    /// new() constraint is required because AddComponent&lt;T&gt; carries the same constraint.
    /// </summary>
    static T Body<T>(string name, Vector3 at, string tag, Vector3 size) where T : Component, new()
    {
        var go = Obj(name, null, at.x, at.y, at.z);
        go.tag = tag;
        go.AddComponent<BoxCollider>().size = size;
        go.AddComponent<Rigidbody>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Makes a labelled Instument for a field and stores it in Player.buttons under name, so
    /// Player.Press(name) runs the action that act builds. act receives the new tool, so it can
    /// return one of the tool's own methods or ignore the tool. A second call with the same name
    /// replaces the earlier entry.
    /// </summary>
    static GameObject Tool(string name, Field field, float dx, System.Func<Instument, System.Action> act)
    {
        var tool = Label(name, field.transform, 0, 0, name).gameObject.AddComponent<Instument>();
        // The tool is placed after creation, one unit up and one unit along z from the field,
        // shifted by dx along x. For example, Field1 at (-4, 0, 1.5) with dx -0.5 puts its Upgrade
        // tool at (-4.5, 1, 2.5).
        tool.transform.position = field.transform.position + new Vector3(dx, 1, 1);
        tool.CurField = field;
        Player.buttons[name] = (tool.gameObject.AddComponent<Button>(), act(tool));
        tool.gameObject.SetActive(false);
        return tool.gameObject;
    }

    /// <summary>
    /// LevelUi must run before Way and GunPanel, because both read the HUD from the UI it returns.
    /// n selects the level-specific waves, the target of the Next button and the number of stars
    /// needed to unlock the next level.
    /// </summary>
    static void Level(int n)
    {
        Transform cam = Begin();
        Camera camera = cam.GetComponent<Camera>();
        var input = cam.gameObject.AddComponent<MouseInput>();
        input.camera = camera;
        UIOutput ui = LevelUi(n);
        Way(n, ui, input);
        Fields();
        GunPanel(ui.Fon[4].transform, input);
    }

    static UIOutput LevelUi(int n)
    {
        var c = Obj("Canvas", null, 400, 240).transform;
        var ui = Obj("UI", c, 400, 240).AddComponent<UIOutput>();
        var scene = ui.gameObject.AddComponent<SceneController>();
        scene.image = Hidden(Pic("Loading", c, 400, 240, "loading", 800, 480)).gameObject;
        var hud = Obj("HUD", c, 400, 240).transform;
        var shade = Hidden(Pic("Shade", c, 400, 240, "shade", 800, 480)).gameObject;
        var pause = Hidden(Obj("PausePanel", c, 400, 240).AddComponent<Canvas>()).gameObject;
        var win = Hidden(Obj("WinPanel", c, 400, 240).AddComponent<Canvas>()).gameObject;
        var lose = Hidden(Label("Lose", c, 400, 300, "Поражение")).gameObject;
        // Other code relies on this order: 0 is the shade, 1 the pause panel, 2 the win panel, 3
        // the lose label and 4 the HUD. Level and Way read the HUD as Fon[4].
        ui.Fon = new[] { shade, pause, win, lose, hud.gameObject };
        ui.Money = 150;
        ui.win = clip;
        ui.lose = clip;
        ui.text1 = Label("Money", hud, 60, 460, "");
        ui.text2 = Label("HP", hud, 160, 460, "");
        // Head is white and Free is pure red (1, 0, 0). An icon tinted with Free has a green
        // channel of 0, which Player.Show reports as flash.
        var react = hud.gameObject.AddComponent<NoMoneyReact>();
        react.images = new[] { Pic("MoneyIcon", hud, 30, 460, "coin", 30, 30), Pic("HPIcon", hud, 130, 460, "heart", 30, 30) };
        react.Head = Color.white;
        react.Free = new Color(1, 0, 0);
        // Ukaz reuses the heart icon and both colours, so it must be added after react is filled.
        // Way later fetches this component from the HUD and gives it to the base.
        var ukaz = hud.gameObject.AddComponent<Ukaz>();
        ukaz.images = new[] { react.images[1] };
        ukaz.Head = react.Head;
        ukaz.Free = react.Free;
        Btn("Pause", hud, 760, 460, ui.Pause);
        Btn("Resume", pause.transform, 400, 260, ui.Pause);
        Btn("Speed", hud, 700, 460, () => ui.TimeSpeed(2));
        Btn("PauseMenu", pause.transform, 400, 220, () => scene.SceneLoad(0));
        Btn("LoseMenu", lose.transform, 400, 220, () => scene.SceneLoad(0));
        Btn("WinMenu", win.transform, 300, 200, () => scene.SceneLoad(0));
        // Next loads scene 2 only from level 1. From any other level it loads scene 0, like the
        // menu buttons.
        Btn("Next", win.transform, 500, 200, () => scene.SceneLoad(n == 1 ? 2 : 0));
        // The lock reads Player.buttons["Next"], so it has to follow the Next button above. The
        // dictionary indexer throws KeyNotFoundException if that key is absent.
        ui.nextLevelController = Pic("NextLock", win.transform, 500, 200, "lock").gameObject.AddComponent<NextLevelController>();
        ui.nextLevelController.button = Player.buttons["Next"].button;
        ui.nextLevelController.text = Label("NextNeed", ui.nextLevelController.transform, 500, 180, "");
        ui.nextLevelController.ToOpen = 2 * n;
        ui.CurStar = Art("star");
        ui.Stars = new Image[3];
        for (int s = 0; s < 3; s++)
            ui.Stars[s] = Pic("WinStar" + (s + 1), win.transform, 360 + 40 * s, 300, "nostar", 30, 30);
        return ui;
    }

    static void Way(int n, UIOutput ui, MouseInput input)
    {
        Camera camera = input.camera;
        Transform hud = ui.Fon[4].transform, c = hud.parent;
        // Builds eight ground tiles centred at x = -7, -5, ..., 7. Each is 2 wide, so together
        // they cover x from -8 to 8. input.field is overwritten on every pass and ends up as the
        // tile at x = 7.
        for (int i = 0; i < 8; i++)
        {
            input.field = Body<Field>("Ground", new Vector3(-7 + 2 * i, -0.1f, 0), "Ground", new Vector3(2, 0.1f, 6));
            input.field.Instrument = new GameObject[0];
        }
        var way = new Transform[3];
        for (int i = 0; i < way.Length; i++)
            way[i] = Obj("Way" + i, null, -7 + 7 * i, 0, 0).transform;
        var spawn = Body<EnemySpawn>("Spawn", way[0].position, "Respawn", new Vector3(1, 0.4f, 1));
        spawn.destroy = Label("Hint", hud, 64, 280, "Нажми на вход мобов").gameObject.AddComponent<SelfDestroy>();
        var basa = Body<Base>("Base", new Vector3(7, 0.5f, 0), "Field", new Vector3(1, 2, 1));
        basa.GetComponent<BoxCollider>().isTrigger = true;
        basa.GunPref = baseGuns;
        basa.cost = new[] { 0, 0, 150, 250 };
        basa.react = hud.GetComponent<Ukaz>();
        basa.camera = camera.transform;
        basa.Instrument = new[] { Tool("BaseUpgrade", basa, 0, t => t.GunUpdate) };
        basa.text = Label("BaseCost", basa.Instrument[0].transform, 7, 1.5f, "");
        ui.basa = basa;

        // Level 1 builds two wave creators. Every other level builds one with WaveSize 0, which
        // goes to AutoSpawn below rather than to the spawn.
        var creators = new WaveCreator[n == 1 ? 2 : 1];
        for (int i = 0; i < creators.Length; i++)
        {
            creators[i] = Obj("Wave" + (i + 1), null, 0, 0).AddComponent<WaveCreator>();
            creators[i].WaveSize = n == 1 ? 5 : 0;
            creators[i].Interval = 2;
            creators[i].Zaderjka = 12 * i;
            creators[i].Way = way;
            creators[i].MobPrefab = mobs[0];
            creators[i].SpawnPoint = spawn.transform;
            creators[i].camera = camera;
            creators[i].ui = ui;
        }
        if (n == 1)
        {
            ui.Spawn = creators;
            spawn.creator = creators;
            spawn.menu = Obj("Tips", c, 400, 240).AddComponent<MenuAgent>();
            spawn.menu.page = new GameObject[5];
            for (int i = 0; i < 5; i++)
                spawn.menu.page[i] = Hidden(Label("Tip" + i, c, 400, 300, i == 4 ? "Ставь пушки на клетки: +15 монет" : "Совет " + i)).gameObject;
            Btn("TipOk", spawn.menu.page[4].transform, 400, 260, () =>
            {
                spawn.menu.TimePlay();
                spawn.menu.PageAllOf();
            });
        }
        else
        {
            // Outside level 1, the UI and the spawn get empty creator arrays instead of null. The
            // single creator goes only to AutoSpawn, along with every mob prefab and a timeOnLevel
            // of 30.
            ui.Spawn = new WaveCreator[0];
            spawn.creator = new WaveCreator[0];
            spawn.autoSpawn = Obj("AutoSpawn", null, 0, 0).AddComponent<AutoSpawn>();
            spawn.autoSpawn.MobPref = mobs;
            spawn.autoSpawn.Base_ = creators;
            spawn.autoSpawn.timeOnLevel = 30;
        }
    }

    static void Fields()
    {
        for (int i = 0; i < fieldPlaces.Length; i++)
        {
            string k = "" + (i + 1);
            var field = Body<Field>("Field" + k, fieldPlaces[i], "Field", new Vector3(1.2f, 0.2f, 1.2f));
            field.GunPref = guns[0];
            field.cost = new[] { 40, 40, 60, 80 };
            field.StarPref = fieldStar;
            field.sound = clip;
            var zone = Pic("Zone" + k, field.transform, fieldPlaces[i].x, 0.05f, "zone");
            zone.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            zone.gameObject.SetActive(false);
            var upgrade = Tool("Upgrade" + k, field, -0.5f, t => t.GunUpdate);
            field.text = Label("Cost" + k, upgrade.transform, fieldPlaces[i].x, 1, "");
            // The Instrument order is 0 Upgrade, 1 Sell, 2 zone, 3 Remove. Sell ignores its tool
            // and calls this field's GunDelete. field is declared inside the loop, so each lambda
            // captures its own field.
            field.Instrument = new[] { upgrade, Tool("Sell" + k, field, 0, t => field.GunDelete), zone.gameObject, Tool("Remove" + k, field, 0.5f, t => t.GunDestroy) };
        }
    }

    static void GunPanel(Transform hud, MouseInput input)
    {
        Camera camera = input.camera;
        var panel = Obj("Panel", hud, 400, 40).transform;
        var drag = Pic("DragIcon", hud, 0, 0, "gun1");
        drag.enabled = false;
        var slots = new GunCreator[3];
        for (int i = 0; i < 3; i++)
        {
            var slot = Pic("PanelGun" + (i + 1), panel, 300 + 100 * i, 40, "gun" + (i + 1)).gameObject.AddComponent<GunCreator>();
            slot.image = slot.GetComponent<Image>();
            slot.GunSprite = slot.image.sprite;
            slot.camera = camera;
            // Clone copies only the array. The slot gets its own list, but the GameObjects in it
            // are the same ones that are in guns[i].
            slot.Gun = (GameObject[])guns[i].Clone();
            slot.cost = new[] { 40, 40, 60, 80 };
            slot.text = Label("PanelCost" + (i + 1), panel, 300 + 100 * i, 15, "40");
            slot.textOff = new[] { slot.text.gameObject };
            slots[i] = slot;
            // Player.Drag invokes these handlers in the order down, drag, up. down holds the mouse
            // input, drag moves the slot, and up releases the slot before the input.
            Item(slot.name, slot.transform, p => input.Hold(), p => slot.Move(), p =>
            {
                slot.UnHold();
                input.UnHold();
            });
        }
        foreach (GunCreator slot in slots)
            slot.WindowSprites = new[] { drag, slots[0].image, slots[1].image, slots[2].image };
        var window = Obj("GunPanel", panel, 400, 40).AddComponent<WindowWithGun>();
        window.creators = slots;

        var bombs = Pic("BombButton", hud, 650, 40, "bomb").gameObject.AddComponent<BombCreator>();
        bombs.ReloadTime = 5;
        bombs.BombSprites = new[] { Pic("BombIcon", hud, 650, 40, "bomb") };
        bombs.BombSprites[0].enabled = false;
        bombs.UI = new[] { panel.gameObject };
        bombs.camera = camera;
        bombs.Bomb = new[] { bomb };
        bombs.text = Label("BombCost", hud, 650, 15, "");
        bombs.cost = new[] { 30 };
        Item("BombButton", bombs.transform, p => input.Hold(), p => bombs.Move(), p =>
        {
            bombs.UnHold();
            input.UnHold();
        });
        CameraControls(hud, input, bombs.UI[0], bombs.gameObject);
    }

    static void CameraControls(Transform hud, MouseInput input, GameObject panel, GameObject bombs)
    {
        var movers = new CameraMover[2];
        for (int i = 0; i < 2; i++)
        {
            // Left sits at x 30 with side -1, and Right sits at x 770 with side +1. The Btn action
            // is empty because the movers act through their Item handlers.
            movers[i] = Btn(i == 0 ? "Left" : "Right", hud, 30 + 740 * i, 240, () => { }).gameObject.AddComponent<CameraMover>();
            movers[i].side = 2 * i - 1;
            movers[i].camera = input.camera;
            movers[i].Window = new[] { panel, bombs };
            // The for variable i is a single variable shared by every pass, so lambdas reading
            // movers[i] would see i = 2 and throw IndexOutOfRangeException. The local m avoids
            // this.
            CameraMover m = movers[i];
            Item(m.name, m.transform, p => m.Down(), null, p => m.Up());
        }
        movers[0].slider = Slide("CamSpeed", hud, 700, 400, movers[0].ChangeSpeed);
        input.slider = Slide("DragSpeed", hud, 700, 370, input.ChangeSpeed);
        Btn("ZoomIn", hud, 640, 460, () => movers[0].Size(-1));
        Btn("ZoomOut", hud, 580, 460, () => movers[0].Size(1));
        Item("Map", Obj("Map", hud, 400, 240).transform, null, null, null);
        var stick = Pic("Joystick", hud, 80, 100, "stick", 100, 100).gameObject.AddComponent<Joystick>();
        Pic("Knob", stick.transform, 80, 100, "knob", 40, 40);
        stick.moverCam = movers[0];
        Item("Joystick", stick.transform, stick.OnPointerDown, stick.OnDrag, stick.OnPointerUp);
    }
}
