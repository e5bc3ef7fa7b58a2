// Base of the tests: each test gets its own data folder and a fresh engine, and reads what the game
// logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoRa.Host;
using UnityEngine;
using UnityEngine.Headless;

namespace DalnoRa.Tests
{
    public abstract class GameTest : IDisposable
    {
        protected readonly List<string> Log = new List<string>();
        readonly string dataDir = Path.Combine(Path.GetTempPath(), "dalnora-test-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Environment.SetEnvironmentVariable("DALNORA_DATA", dataDir);
            Debug.Sink = Log.Add;
            Engine.Reset();
        }

        /// Starts the game as the start program does, up to the home screen.
        protected void StartGame()
        {
            DalnoRa.Host.Game.Start();
        }

        /// Runs typed commands, one a line, as the start program takes them.
        protected void Type(params string[] lines)
        {
            foreach (string line in lines)
                Commands.Run(line);
        }

        protected bool Logged(string text)
        {
            return Log.Any(l => l.Contains(text));
        }

        public void Dispose()
        {
            Debug.Sink = Console.WriteLine;
            if (Directory.Exists(dataDir))
                Directory.Delete(dataDir, true);
        }
    }
}
