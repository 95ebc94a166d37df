/*
 * These tests drive the main menu scene through the Game and Player helpers. They press, slide and
 * drag its controls, then check sprite names, texts, visibility and static game fields. Each test
 * begins with Game.Open, whose first argument is the scene number, the same one Game.Load takes,
 * and whose later arguments seed the saved stars and experience. Values set here, such as
 * Experiens.experiens, the difficulty and the loadout, live in static or saved state, so a later
 * Game.Load in the same test still sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SavedStarsAndExperienceAreShown()
    {
        Game.Open(0, 2, 150);
        // Two saved stars light the first two of level 1's three star images, and the third keeps
        // the empty sprite.
        Assert.Equal(new[] { "star", "star", "nostar" }, new[] { Game.Sprite("Star1-1"), Game.Sprite("Star1-2"), Game.Sprite("Star1-3") });
        Assert.Equal("150/200", Game.Text("Experience"));
        Assert.Equal("1", Game.Text("PlayerLevel"));
        // An experience of 150 against the 200 the next level needs gives a bar half full, 0.5.
        Assert.Equal(0.5f, Game.Get<Scrollbar>("ExperienceBar").size);
        // Setting the static field directly and then waiting checks that the menu refreshes on its
        // own, not only when it opens.
        Experiens.experiens = 100;
        Player.Wait(0.1f);
        Assert.Equal("100/100", Game.Text("Experience"));
        Assert.Equal("0", Game.Text("PlayerLevel"));
    }

    [Fact]
    public void LevelsStayLockedUntilTheStarsReachThem()
    {
        Game.Open(0, 1);
        Player.Press("Play");
        Assert.False(Game.Shown("Level1Lock"));
        Assert.True(Game.Shown("Level2Lock"));
        // With one star, level 2 shows the one it has out of the two it needs, and pressing it is
        // refused.
        Assert.Equal("1/2", Game.Text("Level2Need"));
        Assert.False(Player.Press("Level2"));
    }

    [Fact]
    public void GunsOpenByStarsAndANewOneIsAnnouncedOnce()
    {
        Game.Open(0);
        // With no stars Gun5 is inactive, shows its 3-star need and uses the unknown icon.
        Assert.False(Game.Get<GunMover>("Gun5").active);
        Assert.Equal("0/3", Game.Text("Gun5Need"));
        Assert.Equal("unknown", Game.Sprite("Gun5Icon"));
        Game.Open(0, 3);
        Assert.True(Game.Get<GunMover>("Gun5").active);
        Assert.True(Game.Shown("NewGun"));
        // The notice is gone after about three seconds and is not shown again when the menu
        // reloads, so it is announced once.
        Player.Wait(3.1f);
        Assert.Null(Game.Find("NewGun"));
        Game.Load(0);
        Assert.False(Game.Shown("NewGun"));
    }

    [Fact]
    public void DifficultyHasFiveChoicesAndIsShownAgain()
    {
        Game.Open(0);
        // The expected HardLevel and kf for each of the five dropdown positions.
        int[] hard = { 0, 1, 1, 2, 2 }, kf = { 20, 20, 25, 25, 30 };
        for (int i = 0; i < 5; i++)
        {
            Player.Slide("Difficulty", i);
            Assert.Equal(hard[i], AutoSpawn.HardLevel);
            Assert.Equal(kf[i], MoveToWayPoint.kf);
        }
        Player.Slide("Difficulty", 3);
        Game.Load(0);
        Assert.Equal(3, Game.Get<Dropdown>("Difficulty").value);
    }

    [Fact]
    public void LoadoutTakesTheNearestSlotAndReachesTheLevel()
    {
        Game.Open(0);
        Player.Press("Guns");
        // A drop at (260,290) snaps to the nearest slot at (250,300), and Gun1 keeps its own slot.
        Assert.True(Player.Drag("Gun4", 260, 290));
        Assert.Equal(new Vector3(250, 300, 0), Game.Find("Gun4").transform.position);
        Assert.Equal(new Vector3(100, 60, 0), Game.Find("Gun1").transform.position);
        // A drop far from every slot leaves Gun2 at (230,60).
        Player.Drag("Gun2", 700, 450);
        Assert.Equal(new Vector3(230, 60, 0), Game.Find("Gun2").transform.position);
        Player.Press("LoadoutDone");
        Game.Load(1);
        // The chosen gun reaches scene 1's first panel as both its prefab and its sprite.
        Assert.Equal("Gun4-1", Game.Get<GunCreator>("PanelGun1").Gun[0].name);
        Assert.Equal("gun4", Game.Sprite("PanelGun1"));
        Game.Load(0);
        Player.Press("Guns");
        Player.Drag("Gun4", 400, 300);
        Player.Press("LoadoutDone");
        Game.Load(0);
        Assert.False(Game.Shown("Window"));
    }

    [Fact]
    public void GunInfoShowsEachStepsPrice()
    {
        Game.Open(0);
        Player.Press("Guns");
        Player.Press("Info2");
        // Info for gun 2 lists one price per upgrade step, the first step dearer than the rest.
        Assert.Equal(new[] { "12", "8", "8", "8" }, new[] { Game.Text("Price1"), Game.Text("Price2"), Game.Text("Price3"), Game.Text("Price4") });
        Assert.Equal("10", Game.Text("Damage2"));
        Assert.Equal("0.5", Game.Text("Reload4"));
        Assert.Equal("Тяжёлая пушка", Game.Text("About"));
    }

    [Fact]
    public void MenuScreensOpenAndClose()
    {
        Game.Open(0);
        Player.Press("Options");
        Assert.True(Game.Shown("Settings") && Game.Shown("Tips"));
        Player.Press("Play");
        Assert.True(Game.Shown("Levels") && !Game.Shown("Settings"));
        Player.Press("Close");
        Assert.False(Game.Shown("Levels"));
        Player.Press("HideHint");
        Assert.False(Game.Get<Image>("HintArrow").enabled || Game.Shown("HintText"));
        Player.Press("ShowCredits");
        Assert.True(Game.Shown("Credits"));
        Assert.NotEqual(new Vector3(600, 400, 0), Game.Find("Cloud").transform.position);
    }

    [Fact]
    public void SoundFollowsTheSliders()
    {
        Game.Open(0);
        Player.Slide("Music", 0.3f);
        Player.Slide("Effects", 0.2f);
        // The music slider sets the Canvas AudioSource volume, and the effects slider sets a
        // static volume.
        Assert.Equal(0.3f, Game.Get<AudioSource>("Canvas").volume);
        Assert.Equal(0.2f, VoiceController.effectVolume);
        Player.Press("Options");
        Assert.True(Player.Press("Sound"));
    }

    [Fact]
    public void LevelButtonLoadsTheLevel()
    {
        Game.Open(0);
        Player.Press("Play");
        Player.Press("Level1");
        // The level button loads scene 1 in both FrameLoop and SceneController, and the level
        // starts with 150 money.
        Assert.Equal(1, FrameLoop.Scene);
        Assert.Equal(1, SceneController.SceneIndex);
        Assert.Equal("150", Game.Text("Money"));
    }
}
