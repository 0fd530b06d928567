using System;
using System.Collections.Generic;
using System.Linq;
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
    public abstract class Game : IDisposable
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

        /// <summary>A script's exception is only reported, as Unity logs it: none may have been.</summary>
        public void Dispose()
        {
            Assert.DoesNotContain(Printed, line => line.Contains("Exception: "));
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

        protected static string TextOf(string name)
        {
            return Find(name).GetComponent<TextMesh>().text;
        }

        protected static PlayerTankScript Player
        {
            get { return Find("Player_Canon").GetComponent<PlayerTankScript>(); }
        }

        protected static Mapping Map
        {
            get { return Find("Terrain").GetComponent<Mapping>(); }
        }

        protected static int[] Tops
        {
            get { return (int[])Find("Terrain").GetComponent<TerrainGenerator>().Top_Y_Coordinate.Clone(); }
        }

        /// <summary>The names of the sounds AudioData has played.</summary>
        protected static List<string> Sounds
        {
            get { return Find("AudioData").GetComponent<AudioSource>().played.Select(clip => clip.name).ToList(); }
        }

        /// <summary>Sets the barrel and the power, then chooses the weapon and fires through the HUD.</summary>
        protected static void Fire(string weapon, float power, float angle)
        {
            Player.Power_Value = power;
            Player.transform.eulerAngles = new Vector3(0, 0, angle);
            Do("click Weapon", "click " + weapon, "click Fire");
        }

        /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
        protected static bool WaitFor(Func<bool> condition, float seconds)
        {
            for (int frame = 0; frame < seconds / 0.02f; frame++)
            {
                if (condition())
                {
                    return true;
                }
                Do("wait 0.02");
            }
            return condition();
        }

        protected static GameObject[] Shells(string weapon)
        {
            return UnityHost.Objects().Where(shell => shell.name.StartsWith(weapon + "(Clone)")).ToArray();
        }
    }
}
