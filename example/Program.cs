// The start: loads GameHome and runs the commands read from standard input until quit.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("GameHome");
        // The first frame, which the player sees on opening (Start runs there).
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = Commands.Run(line);
            if (output != "")
                Console.WriteLine(output);
        }
    }
}
