using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts a scene afresh through the start's shared builders and drives it with the start's
    /// typed commands. The game's statics outlive a scene, as in Unity, so the ones a fresh
    /// launch would have are set back first.
    /// </summary>
    public abstract class Game
    {
        protected readonly List<string> Printed = new List<string>();

        protected Game()
        {
            UnityHost.Output = Printed.Add;
            AudioMute.audioMute = false;
            LevelSelection.Hill = null;
            LevelSelection.BGImage = null;
            PauseAction.pause = false;
            MeterNeddle.executeScript = false;
        }

        protected static void Load(string scene)
        {
            Commands.Load(scene);
        }

        protected static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Commands.Execute(command);
            }
        }

        protected static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        protected static string Scene
        {
            get { return Application.loadedLevelName; }
        }

        protected static string SpriteOf(string name)
        {
            return Find(name).GetComponent<SpriteRenderer>().sprite.name;
        }
    }
}
