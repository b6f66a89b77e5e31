using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, in a fresh settings folder, with the engine's random numbers seeded.
static class Scene
{
    public static string Folder;

    public static GameScene Start(int seed = 1, string savedSettings = null)
    {
        Engine.Clear();
        // What a new process would begin with.
        Hrac.Kredit = 0;
        Hrac.Vklad = 0;
        Hrac.Poistne = 0;
        GameSettings.JePausa = false;
        Hra.dohratPC = false;
        Folder = Path.Combine(Path.GetTempPath(), "blackjack-tests", Path.GetRandomFileName());
        Directory.CreateDirectory(Folder);
        if (savedSettings != null)
            File.WriteAllText(Path.Combine(Folder, "settings.json"), savedSettings);
        Application.persistentDataPath = Folder;
        UnityEngine.Random.InitState(seed);
        return GameScene.Start();
    }

    // Opens the game again on the settings saved so far, as a new start of the program would.
    public static GameScene Restart()
    {
        return Start(1, File.ReadAllText(Path.Combine(Folder, "settings.json")));
    }

    public static SettingsData Saved()
    {
        return JsonUtility.FromJson<SettingsData>(File.ReadAllText(Path.Combine(Folder, "settings.json")));
    }

    public static string Settings(int credit, string language = "en", int background = 0, bool music = true)
    {
        return "{\"Music\":" + (music ? "true" : "false") + ",\"Sounds\":true,\"Background\":" + background + ",\"Kredit\":" + credit + ",\"Language\":\"" + language + "\"}";
    }
}
