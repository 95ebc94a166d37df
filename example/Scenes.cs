/*
 * Builds the menu scene and two level scenes in code and registers them with FrameLoop under
 * indices 0, 1 and 2, where 1 and 2 both run Level with that number. Every scene starts with
 * Begin, which builds the shared prefabs once, empties the Player registries and creates a camera
 * that looks straight down. Menu then adds one canvas that carries all the menu controllers and
 * passes it to the page builders, which find those controllers through the page's parent. The
 * small helpers create objects at given positions and record buttons, drag items and sliders in
 * Player's dictionaries by name, so a driver can use them without hit testing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// сцены игры, собранные в коде так, как их хранил бы Unity
public static partial class Scenes
{
    /// <summary>
    /// Cache of sprites by name, so every request for the same art name, in any scene, returns one
    /// Sprite instance.
    /// </summary>
    static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// This single clip is given to every sound slot built here.
    /// </summary>
    static AudioClip clip = new AudioClip { name = "clip" };
    /// <summary>
    /// Gun prefabs indexed first by gun type (0 to 4) and then by upgrade level (0 to 3); null
    /// until Prefabs has run.
    /// </summary>
    static GameObject[][] guns;
    static GameObject[] baseGuns, mobs;
    static GameObject bomb, fieldStar;

    public static void Register()
    {
        FrameLoop.AddScene(0, Menu);
        FrameLoop.AddScene(1, () => Level(1));
        FrameLoop.AddScene(2, () => Level(2));
    }

    static Sprite Art(string name)
    {
        // An unknown name creates and stores a new Sprite named after the key, so this never
        // returns null.
        if (!sprites.ContainsKey(name))
            sprites[name] = new Sprite { name = name };
        return sprites[name];
    }

    static GameObject Obj(string name, Transform parent, float x, float y, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static Image Pic(string name, Transform parent, float x, float y, string sprite, float w = 80, float h = 40)
    {
        var image = Obj(name, parent, x, y).AddComponent<Image>();
        image.sprite = Art(sprite);
        image.rectTransform.sizeDelta = new Vector2(w, h);
        return image;
    }

    static Text Label(string name, Transform parent, float x, float y, string text)
    {
        var label = Obj(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, float x, float y, Action act)
    {
        // The label text is the button's own name, and the action is stored in Player.buttons
        // under that name; a later button with the same name replaces the entry, which is one
        // reason Begin clears the registry.
        var button = Label(name, parent, x, y, name).gameObject.AddComponent<Button>();
        Player.buttons[name] = (button, act);
        return button;
    }

    static void Item(string name, Transform t, Action<PointerEventData> down, Action<PointerEventData> drag, Action<PointerEventData> up)
    {
        // Stores the three pointer handlers under the name and replaces any earlier item with that
        // name; any handler may be null, as the gun cards pass for down.
        Player.items[name] = new Player.Item { transform = t, down = down, drag = drag, up = up };
    }

    static T Hidden<T>(T c) where T : Component
    {
        // Deactivates the whole GameObject, not just the component, and returns the same component
        // so a builder call can be wrapped inline.
        c.gameObject.SetActive(false);
        return c;
    }

    static Slider Slide(string name, Transform parent, float x, float y, Action changed)
    {
        var slider = Obj(name, parent, x, y).AddComponent<Slider>();
        // The value is written first and changed runs after it, if it is not null, so the callback
        // sees the new value.
        Player.sliders[name] = v =>
        {
            slider.value = v;
            changed?.Invoke();
        };
        return slider;
    }

    /// <summary>
    /// Adds a child trigger sphere of the given radius on layer 8 that checks for objects tagged
    /// mob, wired to the owner's Gun or Bomb; gun prefabs carry no Bomb and the bomb carries no
    /// Gun, so one of the two fields finds nothing. It returns the owner rather than the zone, so
    /// the caller can pass the whole object on to Prefab.
    /// </summary>
    static GameObject Zone(GameObject owner, float radius)
    {
        var zone = Obj("Range", owner.transform, 0, 0);
        zone.layer = 8;
        var sphere = zone.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = radius;
        var check = zone.AddComponent<CollideCheck>();
        check.Tags = new[] { "mob" };
        var trigger = zone.AddComponent<TriggerZone>();
        trigger.check = check;
        trigger.gun = owner.GetComponent<Gun>();
        trigger.bomb = owner.GetComponent<Bomb>();
        return owner;
    }

    static GameObject Prefab(GameObject go)
    {
        // FrameLoop.Prefab takes the object and its children out of the live object list, so scene
        // resets do not destroy it and it gets no frame messages.
        FrameLoop.Prefab(go);
        return go;
    }

    static GameObject GunPrefab(string name, float damage, float effect, float range, GameObject bullet)
    {
        var go = Obj(name, null, 0, 0);
        // The sprite name is the part before the first dash, lowercased: Gun3-2 uses gun3 and
        // BaseGun-0 uses basegun.
        go.AddComponent<Image>().sprite = Art(name.Split('-')[0].ToLower());
        var gun = go.AddComponent<Gun>();
        gun.Damage = damage;
        gun.ReloadTime = 0.5f;
        gun.Effect = effect;
        gun.BulletPref = bullet;
        gun.ShotElement = go.transform;
        gun.sound = clip;
        return Prefab(Zone(go, range));
    }

    static GameObject Mob(int kind)
    {
        var go = Obj("Mob", null, 0, 0);
        // The mob tag is the tag every Zone's CollideCheck is given.
        go.tag = "mob";
        go.layer = 8;
        go.AddComponent<SphereCollider>().radius = 0.4f;
        var mob = go.AddComponent<MoveToWayPoint>();
        mob.Speed = 2;
        // HP grows with kind: kind 0 gets 30 and kind 10 gets 130.
        mob.HP = 30 + 10 * kind;
        mob.damage = 20;
        mob.sound = clip;
        // The HP bar sits one unit above the mob and starts full at size 1.
        var bar = Obj("MobHP", go.transform, 0, 1);
        mob.canvas = bar.AddComponent<Canvas>();
        mob.scrollbar = bar.AddComponent<Scrollbar>();
        mob.scrollbar.size = 1;
        return Prefab(go);
    }

    static void Prefabs()
    {
        // Prefabs are built once per process. The arrays are static and the prefabs sit outside
        // FrameLoop's object list, so they survive the Reset that every scene load runs, and each
        // later scene reuses them.
        if (guns != null)
            return;
        // One bullet prefab on layer 8 is shared by every gun.
        var bullet = Obj("Bullet", null, 0, 0);
        bullet.layer = 8;
        var ball = bullet.AddComponent<SphereCollider>();
        ball.isTrigger = true;
        ball.radius = 0.2f;
        bullet.AddComponent<Bullet>().speed = 20;
        Prefab(bullet);
        guns = new GameObject[5][];
        baseGuns = new GameObject[4];
        for (int g = 0; g < 5; g++)
        {
            guns[g] = new GameObject[4];
            for (int l = 0; l < 4; l++)
                guns[g][l] = GunPrefab("Gun" + (g + 1) + "-" + (l + 1), 4 + 2 * g + 4 * l, g == 2 ? 1.1f : 1, 2.5f + 0.2f * l, bullet);
        }
        for (int l = 0; l < 4; l++)
            baseGuns[l] = GunPrefab("BaseGun-" + l, 3 + 3 * l, 1, 2.5f, bullet);
        // Eleven mob prefabs, one for each kind from 0 to 10.
        mobs = new GameObject[11];
        for (int i = 0; i < mobs.Length; i++)
            mobs[i] = Mob(i);
        fieldStar = Prefab(Pic("FieldStar", null, 0, 0, "star").gameObject);
        // The blast is given a one-second timer on SelfDestroy, and the bomb prefab below keeps it
        // as its bang.
        var blast = Pic("Blast", null, 0, 0, "blast").gameObject.AddComponent<SelfDestroy>();
        blast.timer = 1;
        blast.OnTimer = true;
        Prefab(blast.gameObject);
        // The bomb uses tag Bomb, damage 20 and interval 2, and its trigger zone has radius 3.
        bomb = Obj("Bomb", null, 0, 0);
        bomb.tag = "Bomb";
        bomb.AddComponent<Image>().sprite = Art("bomb");
        var b = bomb.AddComponent<Bomb>();
        b.Damage = 20;
        b.Interval = 2;
        b.effect = 1;
        b.sound = new[] { clip, clip };
        b.bang = blast.gameObject;
        Prefab(Zone(bomb, 3));
    }

    static Transform Begin()
    {
        Prefabs();
        // The registries are emptied so that controls from the previous scene can no longer be
        // reached by name after a load.
        Player.buttons.Clear();
        Player.items.Clear();
        Player.sliders.Clear();
        // The camera sits 10 units up, and Euler(90, 0, 0) turns its forward axis to negative y,
        // so it looks straight down on the x-z plane; the MainCamera tag is what Camera.main looks
        // for, and FrameLoop's mouse raycast goes through Camera.main.
        var cam = Obj("Main Camera", null, 0, 10, 0);
        cam.tag = "MainCamera";
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        cam.AddComponent<Camera>();
        return cam.transform;
    }

    static void Menu()
    {
        Transform cam = Begin();
        // All menu controllers live on this one canvas; the page builders reach them through
        // GetComponent on the page's parent, so they must be added before those builders run.
        var canvas = Obj("Canvas", null, 400, 240);
        Transform c = canvas.transform;
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        canvas.AddComponent<EventSystem>();
        canvas.AddComponent<StarController>();
        var exp = canvas.AddComponent<Experiens>();
        canvas.AddComponent<BlockLevels>();
        canvas.AddComponent<BlockCard>();
        canvas.AddComponent<GraphicRaycasterRaycasterExample>();
        canvas.AddComponent<GunPositionHolder>();
        canvas.AddComponent<ComplexityLevel>();
        var agent = canvas.AddComponent<MenuAgent>();
        var scene = canvas.AddComponent<SceneController>();
        var click = canvas.AddComponent<PlayOnClick>();
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<VoiceController>();

        exp.ExperiensText = Label("Experience", c, 100, 450, "");
        exp.LevelText = Label("PlayerLevel", c, 30, 450, "");
        exp.scrollbar = Obj("ExperienceBar", c, 100, 430).AddComponent<Scrollbar>();
        var cloud = Pic("Cloud", c, 600, 400, "cloud").gameObject.AddComponent<RandomMove>();
        cloud.Speed = 0.5f;
        cloud.RotateSpeed = 1;
        var hint = Pic("HintArrow", c, 300, 380, "arrow");
        // The hint arrow and hint text are single-entry arrays, which is why HideHint passes index
        // 0.
        agent.image = new[] { hint };
        agent.text = new[] { Label("HintText", c, 300, 360, "Выбери уровень").gameObject };
        Btn("HideHint", c, 300, 340, () => agent.Stels(0));
        // The credits label starts hidden, and the ShowCredits button calls its activator.
        var credits = Hidden(Label("Credits", c, 400, 240, "Tower defence")).gameObject.AddComponent<UIElemenActivator>();
        Btn("ShowCredits", c, 700, 450, credits.Activatoin);
        // A hidden 800 by 480 loading image is handed to the SceneController.
        scene.image = Hidden(Pic("Loading", c, 400, 240, "loading", 800, 480)).gameObject;
        click.FromStart = new[] { clip };
        click.click = clip;
        click.camera = cam;

        // This order fixes the page indices: 0 Levels, 1 Loadout, 2 Settings, 3 Tips. The builders
        // at the end read agent.page[0] to [2], so they must run after this loop.
        string[] names = { "Levels", "Loadout", "Settings", "Tips" };
        agent.page = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
            agent.page[i] = Hidden(Obj(names[i], c, 400, 240).AddComponent<Canvas>()).gameObject;
        Btn("Play", c, 400, 420, () => agent.PageOn(0));
        Btn("Guns", c, 500, 420, () => agent.PageOn(1));
        Btn("Options", c, 600, 420, () => agent.PageDoubleOn(32));
        Btn("Close", c, 760, 420, agent.PageAllOf);
        Label("Tip", agent.page[3].transform, 400, 100, "Сложность меняет волны и награду");
        LevelsPage(agent);
        LoadoutPage(agent);
        SettingsPage(agent);
    }

    static void LevelsPage(MenuAgent agent)
    {
        Transform page = agent.page[0].transform;
        var stars = page.parent.GetComponent<StarController>();
        var levels = page.parent.GetComponent<BlockLevels>();
        var click = page.parent.GetComponent<PlayOnClick>();
        var scene = page.parent.GetComponent<SceneController>();
        stars.sprite = Art("star");
        // Six star slots, three per level, at index 3l + s.
        stars.image = new Image[6];
        levels.StarToUnlock = new[] { 0, 2 };
        levels.button = new Button[2];
        levels.text = new Text[2];
        levels.Targets = new GameObject[2];
        for (int l = 0; l < 2; l++)
        {
            // n is a fresh copy for each iteration; capturing l directly would leave every click
            // handler with the loop's final value of 2.
            int n = l + 1;
            levels.button[l] = Btn("Level" + n, page, 250 + 300 * l, 240, () =>
            {
                click.Click();
                scene.SceneLoad(n);
            });
            var lockImage = Pic("Level" + n + "Lock", page, 250 + 300 * l, 240, "lock");
            levels.Targets[l] = lockImage.gameObject;
            levels.text[l] = Label("Level" + n + "Need", lockImage.transform, 250 + 300 * l, 220, "");
            for (int s = 0; s < 3; s++)
                stars.image[3 * l + s] = Pic("Star" + n + "-" + (s + 1), page, 210 + 300 * l + 40 * s, 290, "nostar", 30, 30);
        }
    }

    static void LoadoutPage(MenuAgent agent)
    {
        Transform page = agent.page[1].transform, c = page.parent;
        var cards = c.GetComponent<BlockCard>();
        var holder = c.GetComponent<GunPositionHolder>();
        var window = Pic("Window", page, 400, 300, "window", 600, 160).gameObject.AddComponent<WindowWithGun>();
        window.gameObject.tag = "window";
        window.creators = new GunCreator[0];
        window.PointTransform = new Transform[3];
        // The three slots sit at x = 250, 400 and 550.
        for (int i = 0; i < 3; i++)
            window.PointTransform[i] = Obj("Slot" + (i + 1), window.transform, 250 + 150 * i, 300).transform;
        c.GetComponent<GraphicRaycasterRaycasterExample>().window = window;
        holder.window = window;
        holder.page = page.gameObject;
        Btn("LoadoutDone", page, 700, 200, () =>
        {
            window.OnExit();
            agent.PageAllOf();
        });

        var info = Obj("GunInfo", page, 400, 150).AddComponent<Information>();
        // The information panel starts hidden, and window_2 is the panel's own GameObject.
        info.window_2 = Hidden(info).gameObject;
        info.text = new Text[12];
        string[] rows = { "Price", "Damage", "Reload" };
        for (int i = 0; i < 12; i++)
            info.text[i] = Label(rows[i / 4] + (i % 4 + 1), info.transform, 200 + 100 * (i % 4), 180 - 20 * (i / 4), "");
        info.TextAboutGun = Label("About", info.transform, 400, 100, "");
        var closeInfo = info.gameObject.AddComponent<UIElemenActivator>();
        Btn("InfoClose", info.transform, 700, 180, closeInfo.Activatoin);

        cards.StarToOpen = new[] { 0, 0, 0, 0, 3 };
        cards.unknown = Art("unknown");
        cards.Gun = new GameObject[5];
        cards.images = new Image[5];
        cards.text = new Text[5];
        cards.TargetIcon = new GameObject[5];
        var newGun = Hidden(Label("NewGun", c, 400, 300, "Открыта новая пушка!")).gameObject.AddComponent<SelfDestroy>();
        newGun.timer = 3;
        newGun.OnTimer = true;
        cards.NewGunInform = newGun.gameObject;
        // holder.Guns is the same array as cards.Gun, so the loop below fills both.
        holder.Guns = cards.Gun;
        string[] about = { "Быстрая пушка", "Тяжёлая пушка", "Замедляет мобов", "Дальняя пушка", "Лучшая пушка" };
        for (int g = 0; g < 5; g++)
        {
            string name = "Gun" + (g + 1);
            var card = Pic(name, page, 100 + 130 * g, 60, "card", 100, 100).gameObject.AddComponent<GunMover>();
            card.info = info;
            card.window = window;
            card.gunSprite = Art("gun" + (g + 1));
            // Each card holds the four upgrade-level prefabs of its gun type.
            card.GunPref = guns[g];
            // Card costs run 40, 60, 80, 100 and 120.
            card.cost = 40 + 20 * g;
            card.number = g + 1;
            card.TextAbotGun = about[g];
            card.image = Pic(name + "Icon", card.transform, 100 + 130 * g, 70, "gun" + (g + 1)).gameObject;
            card.text = Label(name + "Cost", card.transform, 100 + 130 * g, 30, "");
            var lockIcon = Pic(name + "Lock", card.transform, 100 + 130 * g, 60, "lock");
            cards.Gun[g] = card.gameObject;
            // card.image is the icon GameObject, so the card list takes the Image from it.
            cards.images[g] = card.image.GetComponent<Image>();
            cards.text[g] = Label(name + "Need", lockIcon.transform, 100 + 130 * g, 50, "");
            cards.TargetIcon[g] = lockIcon.gameObject;
            Btn("Info" + (g + 1), card.transform, 100 + 130 * g, 100, card.Information);
            // Only drag and release are handled; down is null.
            Item(name, card.transform, null, p => card.Move(), p => card.UnHold());
        }
    }

    static void SettingsPage(MenuAgent agent)
    {
        Transform page = agent.page[2].transform;
        var complexity = page.parent.GetComponent<ComplexityLevel>();
        var voice = page.parent.GetComponent<VoiceController>();
        complexity.dropdown = Obj("Difficulty", page, 400, 300).AddComponent<Dropdown>();
        // Difficulty is a Dropdown, not a Slider, so it gets its own entry. The float is truncated
        // to an int, so 1.9 selects option 1, and Changed runs after the value is set.
        Player.sliders["Difficulty"] = v =>
        {
            complexity.dropdown.value = (int)v;
            complexity.Changed();
        };
        voice.fon = clip;
        voice.effect = clip;
        // The volume sliders pass no callback, so setting them through Player only changes the
        // value.
        voice.fonSlider = Slide("Music", page, 400, 250, null);
        voice.effectSlider = Slide("Effects", page, 400, 200, null);
        Btn("Sound", page, 500, 200, voice.PlayEffect);
    }
}
