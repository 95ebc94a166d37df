/*
 * xUnit tests that play level scenes through Game and Player: they tap screen points, drag named
 * panels, press named buttons and wait, then check money, fields, time scale, HUD objects and
 * saved prefs. Money, stars and time scale are static, so every test begins with Game.Open, which
 * resets them and loads the level afresh. xUnit runs the tests of one class one after another,
 * which keeps that shared state from mixing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// The first tap only shows the hint, and the waves start on the second. By 8 s a mob clone
    /// exists, with no gun built and money at 165.
    /// </summary>
    [Fact]
    public void SpawnTapsStartTheWavesAndTheTip()
    {
        Game.Open(1);
        Player.Tap(64, 240);
        Assert.True(Game.Shown("Hint"));
        Player.Tap(64, 240);
        Assert.Null(Game.Find("Hint"));
        Player.Wait(8);
        Assert.NotNull(Game.Find("Mob(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(165, MoneySistem.Money);
        Player.Press("TipOk");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The mob moves about one unit along x per second at height 1, and its bar keeps the full size
    /// of 1 that the Mob prefab sets, since nothing has hit it.
    /// </summary>
    [Fact]
    public void MobsWalkTheWayWithTheirBar()
    {
        Game.Open(1);
        Game.StartWaves();
        Transform mob = Game.Find("Mob(Clone)").transform;
        float x = mob.position.x;
        Player.Wait(1);
        Assert.InRange(mob.position.x - x, 0.9f, 1.1f);
        Assert.Equal(1, mob.position.y, 3);
        Assert.Equal(1, Game.Get<Scrollbar>("MobHP(Clone)").size);
    }

    /// <summary>
    /// Placing Gun1 on Field1 leaves 110. With only 10 left, a Gun2 drag leaves Field2 free and the
    /// money untouched, and the money icon's green channel reads 0.
    /// </summary>
    [Fact]
    public void GunIsBuiltOnlyWithTheMoney()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        Assert.Equal(110, MoneySistem.Money);
        Assert.False(Game.Get<Field>("Field1").free);
        MoneySistem.Money = 10;
        Player.Drag("PanelGun2", 400, 212);
        Assert.True(Game.Get<Field>("Field2").free);
        Assert.Equal(10, MoneySistem.Money);
        Assert.Equal(0, Game.Get<Image>("MoneyIcon").color.g);
    }

    /// <summary>
    /// Tapping a placed gun's field shows its Upgrade button, and tapping another field or the
    /// point at 400, 440 hides it again.
    /// </summary>
    [Fact]
    public void FieldToolsShowAndHide()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        Player.Tap(208, 312);
        Assert.True(Game.Shown("Upgrade1"));
        Player.Tap(400, 312);
        Assert.False(Game.Shown("Upgrade1"));
        Player.Tap(208, 312);
        Player.Tap(400, 440);
        Assert.False(Game.Shown("Upgrade1"));
    }

    /// <summary>
    /// Three upgrades take Gun1 to its fourth prefab (the name ends in -4(Clone)) and cost 180 in
    /// all (1000 to 820), after which the cost label reads макс. The base upgrade then costs 150
    /// and raises base HP to 200.
    /// </summary>
    [Fact]
    public void UpgradesGoUpToTheFourthLevel()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        MoneySistem.Money = 1000;
        for (int i = 0; i < 3; i++)
        {
            Player.Tap(208, 312);
            Player.Press("Upgrade1");
        }
        Assert.Equal(820, MoneySistem.Money);
        Assert.Equal("макс.", Game.Text("Cost1"));
        Assert.EndsWith("-4(Clone)", Game.Get<Field>("Field1").CurGun.name);
        Assert.True(Game.Find("Zone1").transform.localScale.x > 2.5f);
        Player.Tap(736, 240);
        Player.Press("BaseUpgrade");
        Assert.Equal(200, Game.Get<Base>("Base").HP);
        Assert.Equal(670, MoneySistem.Money);
    }

    /// <summary>
    /// After selling, Field1 is free again. Remove2 frees Field2 and clears its gun, and a gun
    /// placed there afterwards leaves the field's update at 1.
    /// </summary>
    [Fact]
    public void SellingGivesBackHalfAndRemovingFreesTheField()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        Player.Tap(208, 312);
        Player.Press("Upgrade1");
        Player.Tap(208, 312);
        Player.Press("Sell1");
        Assert.Equal(110, MoneySistem.Money);
        Assert.True(Game.Get<Field>("Field1").free);
        Player.Drag("PanelGun1", 400, 212);
        Player.Tap(400, 312);
        Player.Press("Remove2");
        Assert.True(Game.Get<Field>("Field2").free);
        Assert.False(Game.Get<Field>("Field2").CurGun);
        Assert.Equal(90, MoneySistem.Money);
        Player.Drag("PanelGun1", 400, 212);
        Assert.Equal(50, MoneySistem.Money);
        Assert.Equal(1, Game.Get<Field>("Field2").update);
    }

    /// <summary>
    /// With one Gun1 on Field1, the money is at least 131 after 16 seconds of play past the tip.
    /// </summary>
    [Fact]
    public void GunKeepsKillingMobsInItsRange()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        Game.PlayPastTheTip();
        Player.Wait(8);
        Assert.True(MoneySistem.Money >= 110 + 15 + 2 * 3);
    }

    /// <summary>
    /// Setting HP to 0 is enough for the kill to register within 0.1 s; with kf at 30, the money
    /// reads 152 and the UI counts one kill.
    /// </summary>
    [Fact]
    public void KilledMobPaysByDifficulty()
    {
        Game.Open(1);
        Game.StartWaves();
        MoveToWayPoint.kf = 30;
        Player.Press("Speed");
        Game.Get<MoveToWayPoint>("Mob(Clone)").HP = 0;
        Player.Wait(0.1f);
        Assert.Equal(152, MoneySistem.Money);
        Assert.Equal(1, Game.Get<UIOutput>("UI").killMob);
    }

    /// <summary>
    /// The bomb's interval of 2 and the blast's one-second timer come from the prefabs in Scenes:
    /// after 2.2 s the blast exists and the mob is gone or below 30 HP, and one second later the
    /// blast is removed. The first bomb's damage stays at the prefab value, and the next bomb
    /// placed has double damage.
    /// </summary>
    [Fact]
    public void BombExplodesOnTheMobsAndGetsDearer()
    {
        Game.Open(1);
        Game.StartWaves();
        var mob = Game.Get<MoveToWayPoint>("Mob(Clone)");
        var bombs = Game.Get<BombCreator>("BombButton");
        float damage = bombs.Bomb[0].GetComponent<Bomb>().Damage;
        Player.Drag("BombButton", 150, 390);
        Assert.Equal(120, MoneySistem.Money);
        Assert.Equal("60", Game.Text("BombCost"));
        Assert.Equal(damage, bombs.Bomb[0].GetComponent<Bomb>().Damage);
        Assert.True(Game.Get<Image>("BombButton").fillAmount < 1);
        Player.Wait(2.2f);
        Assert.True(!mob || mob.HP < 30);
        Assert.NotNull(Game.Find("Blast(Clone)"));
        Player.Wait(1);
        Assert.Null(Game.Find("Blast(Clone)"));
        Player.Wait(2);
        Player.Drag("BombButton", 150, 390);
        Assert.Equal(2 * damage, Game.Get<Bomb>("Bomb(Clone)").Damage);
    }

    /// <summary>
    /// The loop runs at most 1000 frames (20 s of game time at 0.02 s each) and stops at the first
    /// HP change. The base then has 80, a loss of 20, which is the damage the Mob prefab sets.
    /// </summary>
    [Fact]
    public void MobAtTheBaseTakesItsHp()
    {
        Game.Open(1);
        Game.PlayPastTheTip();
        var basa = Game.Get<Base>("Base");
        for (int i = 0; i < 1000 && basa.HP == 100; i++)
            FrameLoop.Frame();
        Assert.Equal(80, basa.HP);
        Assert.Equal(0, Game.Get<Image>("HPIcon").color.g);
    }

    /// <summary>
    /// Level 2 sends more than one mob at the start and more within ten seconds.
    /// </summary>
    [Fact]
    public void AutoSpawnSendsWaves()
    {
        Game.Open(2);
        Game.StartWaves();
        int first = UIOutput.allMob;
        Assert.True(first > 1);
        Assert.NotNull(Game.Find("Mob(Clone)"));
        Player.Wait(10);
        Assert.True(UIOutput.allMob > first);
    }

    /// <summary>
    /// Two guns hold level 1 for 30 s: the win shows three stars, stores 3 under Star1 in encrypted
    /// form and adds some experience. Opening again writes a fresh prefs file, and with no guns the
    /// level is lost and time stops.
    /// </summary>
    [Fact]
    public void LevelIsWonWithGunsAndLostWithout()
    {
        Game.Open(1);
        Player.Drag("PanelGun1", 208, 212);
        Player.Drag("PanelGun2", 400, 212);
        Game.PlayPastTheTip();
        Player.Wait(30);
        Assert.True(Game.Shown("WinPanel"));
        Assert.Equal("star", Game.Sprite("WinStar3"));
        Assert.Equal(3, Encryption.UnCryptInt(PlayerPrefs.GetString("Star1")));
        Assert.True(Encryption.UnCryptInt(PlayerPrefs.GetString("Experiens")) > 0);
        Assert.False(Game.Shown("NextLock"));
        Game.Open(1);
        Game.PlayPastTheTip();
        Player.Wait(30);
        Assert.True(Game.Shown("Lose"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// Base HP 79 gives only the first star. Once killMob equals allMob the level ends, the saved
    /// level 1 star count becomes 1, and the next level shows 1/2.
    /// </summary>
    [Fact]
    public void StarsFollowTheBaseHp()
    {
        Game.Open(1);
        Game.Get<Base>("Base").HP = 79;
        Game.Get<UIOutput>("UI").killMob = UIOutput.allMob;
        Player.Wait(0.1f);
        Assert.Equal(new[] { "star", "nostar" }, new[] { Game.Sprite("WinStar1"), Game.Sprite("WinStar2") });
        Assert.Equal(1, StarController.star[0]);
        Assert.Equal("1/2", Game.Text("NextNeed"));
    }

    /// <summary>
    /// Pause sets the time scale to 0 and swaps the HUD for PausePanel, and Speed toggles the scale
    /// between 2 and 1.
    /// </summary>
    [Fact]
    public void PauseAndSpeedChangeTime()
    {
        Game.Open(1);
        Player.Press("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Shown("PausePanel") && !Game.Shown("HUD"));
        Player.Press("Resume");
        Assert.Equal(1, Time.timeScale);
        Player.Press("Speed");
        Assert.Equal(2, Time.timeScale);
        Player.Press("Speed");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Dragging the map to x 500 sends the camera to negative x, and the Left control and the
    /// Joystick move it further. ZoomIn sets orthographic size 4, and a CamSpeed slider value of
    /// 0.5 gives 0.15.
    /// </summary>
    [Fact]
    public void CameraPansMovesAndZooms()
    {
        Game.Open(1);
        Transform cam = Game.Find("Main Camera").transform;
        Player.Drag("Map", 500, 240);
        Assert.True(cam.position.x < 0);
        Player.Drag("Left", 30, 240);
        float x = cam.position.x;
        Player.Drag("Joystick", 130, 100);
        Assert.True(cam.position.x > x);
        Player.Press("ZoomIn");
        Assert.Equal(4, cam.GetComponent<Camera>().orthographicSize);
        Player.Slide("CamSpeed", 0.5f);
        Assert.Equal(0.15f, CameraMover.CamSpeed, 3);
    }
}
