// The start: builds the scene, runs its frames and reads the player's commands, one a line, from
// standard input (shared/SCENE.md). --seed N makes a game repeatable card for card.
using System;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0 && seed + 1 < args.Length)
            UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        Engine.Output = Console.Out;
        GameScene scene = GameScene.Start();
        Console.WriteLine(scene.Status());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string status = scene.Command(line);
            Console.WriteLine(Application.quitRequested ? "[quit]" : status);
        }
    }
}
