/*
 * Fires each weapon from the player's tank through the HUD and follows the shot frame by frame.
 * The tests check the shell's path, the terrain column tops copied by Tops before and after, the
 * sound names AudioData played, and the turn flags and VolleyCount. A shot counts as finished once
 * PlayerTankScript.enemyTurn turns true, which WaitFor polls in 0.02-second frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FiringTests : Game
    {
        [Fact]
        public void SingleShotFliesTheArcLeavesACraterAndPassesTheTurn()
        {
            Load("GameScene");
            int[] before = Tops;
            Fire("Single Shot", 50, 45);
            Transform shell = Shells("SingleShot").Single().transform;
            List<Vector3> path = new List<Vector3>();
            // Records one position per 0.02-second frame for at most 300 frames, which is 6
            // seconds, and stops once the shell is gone. path[0] is the position before any frame
            // has run.
            for (int frame = 0; frame < 300 && Shells("SingleShot").Length > 0; frame++)
            {
                path.Add(shell.position);
                Do("wait 0.02");
            }
            // This is the horizontal speed for power 50 and a 45-degree barrel. path[25] lies 25
            // frames of 0.02 s after path[0], so t is 0.5 s, and both coordinates are compared at
            // zero decimals.
            float speed = 50 * Example.Scenes.PowerMultiplier * Mathf.Cos(45 * Mathf.Deg2Rad);
            float t = 0.5f;
            Assert.Equal(path[0].x + speed * t, path[25].x, 0);
            Assert.Equal(path[0].y + speed * t - 75 * t * t, path[25].y, 0);
            for (int i = 0; i < 8; i++)
            {
                Vector3 dot = Find("Dot" + i).transform.position;
                for (int k = 1; k < path.Count; k++)
                {
                    // Only path segments that move rightwards across a dot's x are checked. The
                    // shell's height there is linearly interpolated and must be within 3 units of
                    // the dot.
                    if (path[k - 1].x <= dot.x && dot.x <= path[k].x)
                    {
                        float y = Mathf.Lerp(path[k - 1].y, path[k].y, (dot.x - path[k - 1].x) / (path[k].x - path[k - 1].x));
                        Assert.InRange(y - dot.y, -3, 3);
                    }
                }
            }
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 5));
            Assert.Empty(Shells("SingleShot"));
            Assert.Equal(1, PlayerTankScript.VolleyCount);
            Assert.False(PlayerTankScript.playerTurn);
            int[] after = Tops;
            // Picks the column whose top dropped most. After minus before is most negative there,
            // so an ascending OrderBy puts it first.
            int crater = Enumerable.Range(0, after.Length).OrderBy(x => after[x] - before[x]).First();
            Assert.InRange(crater, 230, 280);
            Assert.True(before[crater] - after[crater] > 10);
            Assert.Contains("Shoot0", Sounds);
            Assert.Contains("Explosion0", Sounds);
        }

        [Fact]
        public void AShellLandingByTheEnemyHurtsItMoreThanOneFartherOff()
        {
            Load("GameScene");
            Fire("Single Shot", 76, 45);
            WaitFor(() => PlayerTankScript.enemyTurn, 6);
            // Damage is read as 100 minus the enemy health left. Reloading the scene starts the
            // second shot afresh, and power 76 must do more harm than 73.
            float near = 100 - Health.EnemyHealth;
            Load("GameScene");
            Fire("Single Shot", 73, 45);
            WaitFor(() => PlayerTankScript.enemyTurn, 6);
            float far = 100 - Health.EnemyHealth;
            Assert.True(near > far, near + " <= " + far);
            Assert.True(near > 10, "near " + near + " far " + far);
            Assert.Equal(100, Health.PlayerHealth);
        }

        [Fact]
        public void MachineGunBurstSpawnsItsRoundsAndTheTurnWaitsForTheLast()
        {
            Load("GameScene");
            Fire("Machine Gun", 50, 45);
            HashSet<GameObject> rounds = new HashSet<GameObject>();
            bool passedEarly = false;
            WaitFor(() =>
            {
                GameObject[] flying = Shells("MachineGun");
                rounds.UnionWith(flying);
                // A round still flying on a frame where enemyTurn is already true means the turn
                // passed before the burst ended. The set gathers each distinct round across
                // frames, and there must be 11.
                passedEarly |= flying.Length > 0 && PlayerTankScript.enemyTurn;
                return PlayerTankScript.enemyTurn;
            }, 10);
            Assert.Equal(11, rounds.Count);
            Assert.False(passedEarly);
            Assert.Equal(1, PlayerTankScript.VolleyCount);
        }

        [Fact]
        public void ChainReactionSpawnsItsChildren()
        {
            Load("GameScene");
            Fire("Chain Reaction", 50, 45);
            HashSet<GameObject> shells = new HashSet<GameObject>();
            // Children appear over time, so the objects are gathered on every polled frame.
            WaitFor(() => { shells.UnionWith(Shells("ChainReaction")); return PlayerTankScript.enemyTurn; }, 20);
            Assert.True(shells.Count >= 3);
            Assert.Equal(1, PlayerTankScript.VolleyCount);
        }

        [Fact]
        public void CrazyShotBouncesAndBlastsOnItsFourthContact()
        {
            Load("GameScene");
            Fire("Crazy Shot", 50, 45);
            // Three BounceBall plays before Explosion4 mean the shell bounced on its first three
            // contacts and blasted on the fourth.
            Assert.True(WaitFor(() => Sounds.Contains("Explosion4"), 20));
            Assert.Equal(3, Sounds.Count(sound => sound == "BounceBall"));
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 5));
        }

        [Fact]
        public void HandGranadeBlastsTwoSecondsAfterLanding()
        {
            Load("GameScene");
            Fire("Hand Granade", 50, 45);
            // The printed EnterColision line marks landing. The blast must be absent 1.9 s later
            // and present at 2.1 s.
            Assert.True(WaitFor(() => Printed.Contains("EnterColision"), 5));
            Do("wait 1.9");
            Assert.DoesNotContain("Explosion6", Sounds);
            Do("wait 0.2");
            Assert.Contains("Explosion6", Sounds);
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 5));
        }

        [Fact]
        public void AShellLeavingTheMapPassesTheTurnWithoutACrater()
        {
            Load("GameScene");
            int[] before = Tops;
            Fire("Single Shot", 100, 30);
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 5));
            // Tops equal to the copy taken before firing show that no column changed.
            Assert.Equal(before, Tops);
            Assert.Equal(1, PlayerTankScript.VolleyCount);
            Assert.DoesNotContain("Explosion0", Sounds);
        }

        [Fact]
        public void SmokeGranadeCallsAnAirStrikeWhoseRocketCratersTheSmokeSpot()
        {
            Load("GameScene");
            int[] before = Tops;
            Fire("Smoke Granade", 50, 45);
            Assert.True(WaitFor(() => Find("AirPlane(Clone)") != null, 8));
            // The rocket must appear at the smoke's x, to zero decimals, after the smoke object is
            // gone. Tops is then indexed by that x, truncated to a column.
            float smokeX = Find("SmokeGranade(Clone)").GetComponent<SmokeGranade>().smokePosition.x;
            Assert.True(Find("AirPlane(Clone)").transform.position.x < 0);
            Assert.True(WaitFor(() => Find("Rocket(Clone)") != null, 8));
            Assert.Equal(smokeX, Find("Rocket(Clone)").transform.position.x, 0);
            Assert.Null(Find("SmokeGranade(Clone)"));
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 8));
            int[] after = Tops;
            Assert.True(before[(int)smokeX] - after[(int)smokeX] > 10);
            Assert.Equal(1, PlayerTankScript.VolleyCount);
        }
    }
}
