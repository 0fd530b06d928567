// The typed input of the start, shared with the tests: each command presses, drags, types or
// waits through the engine stand-in's host, a frame at a time, as a player's input would reach
// the scripts in Unity.
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Turns each typed line into input on UnityHost, then runs frames one at a time and prints the
    /// scene name on the frame the loaded level changes.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Name of the last scene printed by ShowScene. Null makes the next ShowScene call print
        /// the current scene.
        /// </summary>
        static string shownScene;

        /// <summary>Registers the scenes and loads the first one, as the game starts.</summary>
        public static void Start()
        {
            Load(Scenes.First);
        }

        /// <summary>Starts afresh in the named scene: what the tests begin with.</summary>
        public static void Load(string scene)
        {
            // Register returns at once after its first call, so calling Load many times is
            // harmless.
            Scenes.Register();
            UnityHost.Reset();
            UnityHost.LoadLevelNow(scene);
            // Clearing the remembered name makes this load print its scene line, even when the
            // same scene is loaded again.
            shownScene = null;
            ShowScene();
        }

        public static void Execute(string line)
        {
            // Spaces and tabs both split words, and empty entries are dropped. A blank or
            // whitespace-only line yields no words and does nothing.
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            switch (words[0])
            {
                case "click":
                    // The name is every word after the command, joined with single spaces. So
                    // "click Main  Camera" targets "Main Camera", and runs of spaces collapse to
                    // one.
                    Click(string.Join(" ", words, 1, words.Length - 1));
                    break;
                case "drag":
                    // The last two words are x and y, and everything between the command and them
                    // is the name. "drag PowerKnob 1550 60" presses PowerKnob and drags it to
                    // (1550, 60).
                    Drag(string.Join(" ", words, 1, words.Length - 3),
                         Number(words[words.Length - 2]), Number(words[words.Length - 1]));
                    break;
                case "key":
                    // KeyCode names match ignoring case, so "key escape" gives KeyCode.Escape. An
                    // unknown name makes Enum.Parse throw. Two frames run after the press.
                    UnityHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    Frames(2);
                    break;
                case "wait":
                    // Seconds are divided by 0.02 and rounded to a frame count. "wait 1" runs 50
                    // frames and "wait 0.5" runs 25.
                    Frames((int)Math.Round(Number(words[1]) / 0.02f));
                    break;
                case "look":
                    Look();
                    break;
                default:
                    UnityHost.Output("unknown command: " + line.Trim());
                    break;
            }
        }

        static void Click(string name)
        {
            GameObject target = Target(name);
            // A missing object is reported by Target, and the click then runs no frames.
            if (target == null)
            {
                return;
            }
            // The pointer moves onto the object before the press. One frame runs while it is held
            // and one after the release.
            UnityHost.SetPointer(target.transform.position);
            UnityHost.Press(target);
            Frames(1);
            UnityHost.Release();
            Frames(1);
        }

        /// <summary>Presses on the object, moves the pointer to (x, y) over ten frames, releases.</summary>
        static void Drag(string name, float x, float y)
        {
            GameObject target = Target(name);
            if (target == null)
            {
                return;
            }
            Vector3 from = target.transform.position;
            Vector3 to = new Vector3(x, y, from.z);
            UnityHost.SetPointer(from);
            UnityHost.Press(target);
            Frames(1);
            // Lerp at 0.1, 0.2 … 1.0 ends exactly on (x, y), and z stays the object's own. From
            // (0, 0) to (100, 50), step 3 puts the pointer at (30, 15).
            for (int step = 1; step <= 10; step++)
            {
                UnityHost.SetPointer(Vector3.Lerp(from, to, step / 10f));
                Frames(1);
            }
            UnityHost.Release();
            Frames(1);
        }

        static GameObject Target(string name)
        {
            // GameObject.Find returns only active objects, so an inactive object also gets this
            // message.
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                UnityHost.Output("no active object named " + name);
            }
            return target;
        }

        static void Frames(int count)
        {
            // Stops early once quitCalled is set, so a quit during a wait or drag runs no more
            // frames.
            for (int i = 0; i < count && !Application.quitCalled; i++)
            {
                UnityHost.Frame();
                ShowScene();
            }
        }

        static void ShowScene()
        {
            // Checked after every frame, so a scene change prints on the frame it happens, in
            // order with the other output.
            if (Application.loadedLevelName != shownScene)
            {
                shownScene = Application.loadedLevelName;
                UnityHost.Output("scene " + shownScene);
            }
        }

        /// <summary>Each active object: its name, position, what it shows and what it has played.</summary>
        static void Look()
        {
            foreach (GameObject shown in UnityHost.Objects())
            {
                Vector3 p = shown.transform.position;
                // Invariant culture with "0.#" prints at most one decimal on any locale. So 258.44
                // prints as 258.4 and 60.0 as 60.
                string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#}, {2:0.#})", shown.name, p.x, p.y);
                SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
                if (sprite != null && sprite.enabled && sprite.sprite != null)
                {
                    line += " sprite " + sprite.sprite.name;
                }
                TextMesh text = shown.GetComponent<TextMesh>();
                // A TextMesh with no renderer is still listed. One whose renderer is disabled is
                // left out.
                if (text != null && (text.renderer == null || text.renderer.enabled))
                {
                    line += " text \"" + text.text + "\"";
                }
                AudioSource audio = shown.GetComponent<AudioSource>();
                if (audio != null && audio.played.Count > 0)
                {
                    line += " played " + string.Join(", ", audio.played.ConvertAll(clip => clip.name));
                }
                Vector3 s = shown.transform.localScale;
                // Scale is printed only when it differs from (1, 1, 1), with up to two decimals,
                // for example (0.5, 0.8).
                if (s != Vector3.one)
                {
                    line += string.Format(CultureInfo.InvariantCulture, " scale ({0:0.##}, {1:0.##})", s.x, s.y);
                }
                UnityHost.Output(line);
            }
        }

        static float Number(string word)
        {
            // Invariant culture makes the point the decimal separator on every locale. A malformed
            // word makes float.Parse throw.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }
    }
}
