using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The example host: it plays the engine's part, loading "Menu2" and running frames, and turns
    /// typed commands into the clicks and events that the player and the physics would give.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads commands from standard input until "quit", its end, or Application.Quit.
        /// </summary>
        public static void Main()
        {
            Scenes.Register();
            Application.LoadLevel("Menu2");
            Engine.Frame(Engine.FrameStep);

            string line;
            while (Application.isPlaying && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }

                if (words[0] == "quit")
                {
                    break;
                }

                Console.WriteLine("> " + line);
                try
                {
                    if (words[0] == "wait")
                    {
                        Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        Commands.Execute(words);
                        Engine.Frame(Engine.FrameStep);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }
    }
}
