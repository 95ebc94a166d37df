/*
 * Registers the scenes, loads scene 0 and prints its first state. Then it runs each non-blank
 * stdin line that does not start with # as a Player command, echoing the line and printing what
 * changed.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        FrameLoop.Load(0);
        Player.Wait(0.1f);
        Player.Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "" || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            if (!Player.Act(line))
                Console.WriteLine("  can't do: " + line);
            Player.Print();
        }
    }
}
