// The typed commands of the start program (README.md lists them); each runs some frames and prints
// what the game logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace DalnoRa.Host
{
    public static class Commands
    {
        /// <summary>
        /// Seconds of game time run after a key, tap or slide, so that the animations and popups
        /// the command starts have settled before the next command or a show reads the screen.
        /// </summary>
        const float AfterCommand = 0.6f;

        /// Runs one command line; false when it was quit.
        public static bool Run(string line)
        {
            // Splitting on spaces and tabs with empty entries dropped means "tap  Play" and "tap
            // Play" give the same words.
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // A blank line, or one whose first word starts with #, is a comment line and keeps the
            // program running.
            if (words.Length == 0 || words[0].StartsWith("#"))
                return true;
            // Missing arguments stay null; a command that needs one then fails inside the try and
            // is reported instead of ending the program.
            string arg = words.Length > 1 ? words[1] : null;
            string arg2 = words.Length > 2 ? words[2] : null;
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "wait":
                        // wait only runs the engine for the given seconds, e.g. "wait 2.5" runs
                        // two and a half seconds of frames.
                        Engine.RunSeconds(Number(arg));
                        break;
                    case "show":
                        Show();
                        break;
                    case "key":
                        // Key names match case-insensitively, so "escape" gives KeyCode.Escape; an
                        // unknown name throws ArgumentException, which the catch below reports.
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                        Engine.RunSeconds(AfterCommand);
                        break;
                    case "tap":
                        Tap(arg, arg2);
                        Engine.RunSeconds(AfterCommand);
                        break;
                    case "touch":
                    case "drag":
                    case "up":
                        // up carries no position, so Board keeps the last touched point; touch and
                        // drag need both coordinates.
                        Board.Touch(words[0], words[0] == "up" ? (Vector2?)null : new Vector2(Number(arg), Number(arg2)));
                        break;
                    case "slide":
                        Slide(arg, Number(arg2));
                        Engine.RunSeconds(AfterCommand);
                        break;
                    default:
                        Debug.Log("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException || e is IndexOutOfRangeException)
            {
                // Only these exception kinds become a message, and the command line is echoed with
                // it so the failing input can be seen.
                Debug.Log("cannot do '" + line.Trim() + "': " + e.Message);
            }
            // A command can make the game quit, so the loop also ends then, not only on quit.
            return !Application.isQuitting;
        }

        static float Number(string text)
        {
            // Invariant culture makes "0.5" parse the same whatever the machine's locale.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        /// The open scene's BaseScene, and its popups from the bottom to the top.
        public static List<GameObject> OpenPopups(out BaseScene scene)
        {
            scene = UnityEngine.Object.FindObjectOfType<BaseScene>();
            if (scene == null)
                return new List<GameObject>();
            // The popup stack is a non-public field of BaseScene, read by reflection.
            var stack = (Stack<GameObject>)typeof(BaseScene).GetField("currentPopups", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene);
            // A Stack enumerates from its top, so Reverse gives bottom-to-top order; destroyed or
            // hidden popups are dropped.
            return stack.Where(p => p != null && p.activeInHierarchy).Reverse().ToList();
        }

        static void Tap(string name, string arg)
        {
            List<GameObject> popups = OpenPopups(out BaseScene scene);
            var targets = new List<Component>();
            // Only the top popup's components are searched, then the scene itself, so a method on
            // a covered popup cannot be reached by name.
            if (popups.Count > 0)
                targets.AddRange(popups.Last().GetComponents<MonoBehaviour>());
            if (scene != null)
                targets.Add(scene);
            foreach (Component target in targets)
            {
                // Public instance methods with at most one parameter match by name, leaving out
                // those declared by MonoBehaviour itself; the first match is called and the tap
                // ends there.
                MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && m.DeclaringType != typeof(MonoBehaviour));
                if (method == null)
                    continue;
                ParameterInfo[] ps = method.GetParameters();
                // The second word is converted to the one parameter's type; with no parameter it
                // is ignored.
                object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
                method.Invoke(target, args);
                return;
            }
            // When no method matches, the word is taken as the name of an object to click through
            // the pointer input.
            GameObject go = Find(name, popups.Count > 0 ? popups.Last() : null);
            if (go == null || !PointerInput.Click(go))
                Debug.Log("nothing to tap: " + name);
        }

        static object Convert(string text, Type type)
        {
            // With no argument a value-type parameter gets its zero value and any other parameter
            // gets null.
            if (text == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            // Enum values parse by name ignoring case; other types go through ChangeType, e.g. "3"
            // into an int.
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// The active object of that name: inside the top popup first, then anywhere.
        public static GameObject Find(string name, GameObject within)
        {
            IEnumerable<GameObject> all = Engine.LiveObjects().Where(g => g.activeInHierarchy && g.name == name);
            // IsChildOf is also true for within itself, so the top popup can match its own name.
            if (within != null && all.Any(g => g.transform.IsChildOf(within.transform)))
                return all.First(g => g.transform.IsChildOf(within.transform));
            return all.FirstOrDefault();
        }

        static void Slide(string name, float value)
        {
            GameObject go = Find(name, null);
            Slider slider = go == null ? null : go.GetComponent<Slider>();
            if (slider == null)
                Debug.Log("no slider: " + name);
            else
                slider.value = value;
        }

        static string Path(Transform t)
        {
            // Builds the path from the root down, e.g. Canvas/Popup/Title.
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        public static void Show()
        {
            List<GameObject> popups = OpenPopups(out BaseScene scene);
            Debug.Log("scene: " + Engine.ActiveScene);
            // Popups are listed bottom to top joined by >, with the (Clone) suffix of instantiated
            // prefabs stripped.
            Debug.Log("popups: " + (popups.Count == 0 ? "none" : string.Join(" > ", popups.Select(p => p.name.Replace("(Clone)", "")))));
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                if (!string.IsNullOrEmpty(text.text))
                    Debug.Log("  " + Path(text.transform) + ": " + text.text.Replace("\n", " "));
            foreach (SpriteSwapper swapper in UnityEngine.Object.FindObjectsOfType<SpriteSwapper>())
                Debug.Log("  " + Path(swapper.transform) + ": " + swapper.GetComponent<Image>().sprite?.name);
            Board.Show();
            // Booster counts are printed only in the level or while its start popup is open.
            if (Engine.ActiveScene == "GameScene" || popups.Any(p => p.GetComponent<DalnoRa.Game.Popups.StartGamePopup>() != null))
                Debug.Log("boosters: EnergyBall " + Variables.EnergyBallTotal + "  RocketHorizontal " + Variables.RocketHorizontalTotal
                    + "  RocketVertical " + Variables.RocketVerticalTotal + "  Lightning " + Variables.LightningTotal
                    + "  x2 " + Variables.x2Total + "  Back " + Variables.BackTotal);
            Debug.Log("coins: " + Variables.TotalCoins + "  lives: " + Variables.TotalLives + "  level: " + Variables.LevelNeedPlay);
        }
    }
}
