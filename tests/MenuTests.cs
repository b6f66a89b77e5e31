/*
 * Drives the menus through Scene, which starts the game and takes typed commands, and checks the
 * texts, background, audio mixer and saved settings each command leaves. A command answers with
 * the current screen in brackets, followed by the commands that screen accepts. Scene.Start
 * without settings gives the defaults, and with settings it begins from them. Scene.Saved reads
 * back what was stored, and Scene.Restart starts again from what the running game saved, so
 * changes are checked across a restart. Application.quitRequested shows whether a command asked
 * the game to end.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartTakesTheDefaultsOnAFirstRunAndTheSavedSettingsAfterIt()
    {
        var s = Scene.Start();
        Assert.Equal("[Menu] play instructions settings about exit", s.Status());
        Assert.Equal(1000, Hrac.Kredit);
        Assert.Equal("Play", s.Texts.Play.text);
        Assert.Equal("background-1", s.Settings.Pozadie.sprite.name);

        // The saved background index counts from 0, so 2 shows background-3; the drag test below
        // also pairs saved 2 with background-3. Music saved off leaves the mixer's music channel
        // at -80.
        s = Scene.Start(1, Scene.Settings(777, "de", 2, music: false));
        Assert.Equal(ScreenType.Menu, s.Screens.AktualnyScreen);
        Assert.Equal(777, Hrac.Kredit);
        Assert.Equal("Spielen", s.Texts.Play.text);
        Assert.Equal("Musik Aus", s.Texts.Music.text);
        Assert.Equal("background-3", s.Settings.Pozadie.sprite.name);
        s.Mixer.GetFloat("volumeMusic", out float music);
        Assert.Equal(-80, music);
    }

    [Fact]
    public void MenuLeadsToEachScreenAndBackAndQuitsFromTheMenuOnly()
    {
        var s = Scene.Start();
        Assert.Equal("[Instructions] back", s.Command("instructions"));
        Assert.Contains("The dealer draws below 18.", s.Texts.InstructionText.text);
        Assert.Equal("[Menu] play instructions settings about exit", s.Command("back"));
        Assert.Equal("[About] back", s.Command("about"));
        Assert.Equal("Version 1.0.1", s.Texts.Verzia.text);
        s.Command("back");
        Assert.Equal("[Settings] music sound languages backgrounds back", s.Command("settings"));
        // Escape on the settings screen does not quit; it sets quitRequested only on the menu,
        // further down.
        s.Command("escape");
        Assert.False(Application.quitRequested);
        Assert.Equal("[Languages] en de es fr it br back", s.Command("languages"));
        Assert.Equal("[Settings] music sound languages backgrounds back", s.Command("back"));
        Assert.Equal("[Backgrounds] select drag", s.Command("backgrounds"));
        Assert.StartsWith("[Settings]", s.Command("select"));
        Assert.StartsWith("[Menu]", s.Command("back"));

        // Exit asks first: exit-yes and exit-no join the menu's commands, and exit-no removes them
        // without quitting.
        Assert.Equal("[Menu] play instructions settings about exit exit-yes exit-no", s.Command("exit"));
        Assert.Equal("[Menu] play instructions settings about exit", s.Command("exit-no"));
        Assert.False(Application.quitRequested);
        s.Command("escape");
        Assert.True(Application.quitRequested);

        s = Scene.Start();
        s.Command("exit");
        s.Command("exit-yes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LanguageButtonRewritesEveryTextAndTheNextStartOpensInIt()
    {
        var s = Scene.Start();
        s.Command("settings");
        s.Command("languages");
        s.Command("br");
        Assert.Equal("Jogar", s.Texts.Play.text);
        // The second choice must overwrite the first everywhere, including texts on screens that
        // are not open, such as the deal button and the pause menu's music label, and it is saved
        // at once.
        s.Command("fr");
        Assert.Equal("Jouer", s.Texts.Play.text);
        Assert.Equal("Distribuer", s.Texts.Deal.text);
        Assert.Equal("Musique Activé", s.Texts.Music.text);
        Assert.Equal("Musique Activé", s.Texts.PauseMusic.text);
        Assert.Equal("fr", Scene.Saved().Language);

        // Restart begins from what this run saved, so the menu must come up in French.
        s = Scene.Restart();
        Assert.Equal("Jouer", s.Texts.Play.text);
    }

    [Fact]
    public void MusicAndSoundFlipTheMixerTheLabelAndTheSettingsOnBothScreens()
    {
        var s = Scene.Start();
        s.Command("settings");
        s.Command("music");
        s.Command("sound");
        s.Mixer.GetFloat("volumeMusic", out float music);
        s.Mixer.GetFloat("volumeSounds", out float sound);
        Assert.Equal((-80f, -80f), (music, sound));
        Assert.Equal(("Music Off", "Sound Off"), (s.Texts.Music.text, s.Texts.Sound.text));
        Assert.Equal((false, false), (Scene.Saved().Music, Scene.Saved().Sounds));

        s.Command("back");
        s.Command("play");
        s.Command("pause");
        // The pause menu's label already shows the music that was turned off from the settings
        // screen.
        Assert.Equal("Music Off", s.Texts.PauseMusic.text);
        // Turning both back on from the pause menu sets music to -20 and sounds to 0, against -80
        // each when off; the labels and saved flags follow.
        s.Command("music");
        s.Command("sound");
        s.Mixer.GetFloat("volumeMusic", out music);
        s.Mixer.GetFloat("volumeSounds", out sound);
        Assert.Equal((-20f, 0f), (music, sound));
        Assert.Equal(("Music On", "Sound On"), (s.Texts.PauseMusic.text, s.Texts.PauseSound.text));
        Assert.Equal((true, true), (Scene.Saved().Music, Scene.Saved().Sounds));
    }

    [Fact]
    public void DraggedBackgroundIsShownSavedWithItsColoursAndTheStripOpensOnIt()
    {
        var s = Scene.Start();
        s.Command("settings");
        s.Command("backgrounds");
        // The drags here fit 300 units of strip per background: -600 centres index 2,
        // background-3. The preview changes at once, before select saves the index.
        s.Command("drag -600");
        Assert.Equal("background-3", s.Settings.Pozadie.sprite.name);
        s.Command("select");
        Assert.Equal(2, Scene.Saved().Background);
        // Selecting also recolours Vyplne[0] and Ziara from the chosen background's hex colours;
        // the last argument compares to four decimal places.
        Assert.Equal(0x44 / 255f, s.Settings.Vyplne[0].color.r, 4);
        Assert.Equal(0xB5 / 255f, s.Settings.Ziara.color.b, 4);

        s = Scene.Restart();
        // After a restart the menu's strip is placed back at -600, the offset that centres the
        // saved index 2.
        Assert.Equal(-600, s.MenuStrip.GetComponent<RectTransform>().offsetMin.x);
        Assert.Equal("background-3", s.Settings.Pozadie.sprite.name);

        // In the pause menu ok saves the centred background and back puts the saved one back.
        s.Command("play");
        s.Command("pause");
        s.Command("backgrounds");
        // The pause strip opens at the saved -600, so a further -300 gives -900, index 3,
        // background-4, which ok then saves.
        s.Command("drag -300");
        s.Command("ok");
        Assert.Equal(3, Scene.Saved().Background);
        s.Command("backgrounds");
        // Another -300 reaches -1200, index 4, background-5; back then restores the saved
        // background-4 and leaves the save alone.
        s.Command("drag -300");
        Assert.Equal("background-5", s.Settings.Pozadie.sprite.name);
        s.Command("back");
        Assert.Equal("background-4", s.Settings.Pozadie.sprite.name);
        Assert.Equal(3, Scene.Saved().Background);
        // Reopened, the strip jumps back to the saved background, and only the centred one counts.
        s.Command("backgrounds");
        s.Command("ok");
        Assert.Equal(3, Scene.Saved().Background);

        // The menu's strip opens on the background chosen in the pause menu and keeps showing it.
        s.Command("exit");
        s.Command("exit-yes");
        s.Command("settings");
        // Output is captured only while the strip opens, then set back to null. Stub renderers
        // print each sprite change with the object's name, so no line naming table background
        // shows it got no new sprite then.
        var seen = new System.IO.StringWriter();
        Engine.Output = seen;
        s.Command("backgrounds");
        Engine.Output = null;
        Assert.Equal("background-4", s.Settings.Pozadie.sprite.name);
        Assert.DoesNotContain("table background", seen.ToString());
    }
}
