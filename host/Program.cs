// The start program: does the Unity player's part. It registers the scene builders, loads the splash
// scene, runs the frame loop and takes typed commands from standard input (see README.md).
using System;
using UnityEngine;

namespace DalnoRa.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Start();
            string line;
            while (!Application.isQuitting && (line = Console.ReadLine()) != null)
            {
                if (!Commands.Run(line))
                    break;
            }
            PlayerPrefs.Save();
            return 0;
        }
    }
}
