/*
 * Checks the enemy's turn from end to end through the shared Game helpers. Each test fires a
 * player shot, then polls frame by frame with WaitFor until the static flags
 * PlayerTankScript.enemyTurn, BulletCollision.waitForFire and PlayerTankScript.playerTurn turn
 * true, one after another. At those points it reads the enemy's HUD, its shell and its weapon
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EnemyTests : Game
    {
        [Fact]
        public void EnemyWorksTheHudFiresOneShellLeftAndHandsTheTurnBack()
        {
            Load("GameScene");
            Fire("Single Shot", 30, 45);
            Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 5));
            Animator slider = Find("PowerSliderPanel").GetComponent<Animator>();
            Animator meter = Find("AngleMeter").GetComponent<Animator>();
            // The flags latch with |= because the Animator bools may fall back to false before
            // waitForFire turns true, so a true seen on any polled frame still counts.
            bool sliderOpened = false, meterOpened = false;
            Assert.True(WaitFor(() =>
            {
                sliderOpened |= slider.GetBool("SliderUp");
                meterOpened |= meter.GetBool("SliderUp");
                return BulletCollision.waitForFire;
            }, 10));
            EnemyTankScript enemy = Find("Enemy_Canon").GetComponent<EnemyTankScript>();
            Assert.True(sliderOpened && meterOpened);
            Do("wait 0.1");
            Assert.False(slider.GetBool("SliderUp") || meter.GetBool("SliderUp"));
            Assert.Equal(Mathf.RoundToInt(enemy.Power_Value).ToString(), TextOf("PowerText"));
            Assert.Equal(enemy.transform.eulerAngles.z, int.Parse(TextOf("AngleText")), 0);
            // Exactly one object may carry BulletCollision. It must be named after the enemy's
            // weapon at the shared bulletIndex and move left, with a negative x velocity.
            GameObject[] shells = UnityHost.Objects().Where(shown => shown.GetComponent<BulletCollision>() != null).ToArray();
            Assert.Single(shells);
            Assert.Equal(enemy.Weapons[WeaponArragment.bulletIndex].name + "(Clone)", shells[0].name);
            Assert.True(shells[0].rigidbody2D.velocity.x < 0);
            Assert.True(WaitFor(() => PlayerTankScript.playerTurn, 15));
            // Each shot adds one to VolleyCount, so the player's shot and the enemy's make 2.
            Assert.Equal(2, PlayerTankScript.VolleyCount);
        }

        [Fact]
        public void EnemyNeverFiresOneWeaponTwice()
        {
            Load("GameScene");
            // Raised health keeps the player above zero through four enemy volleys, since zero
            // health ends the match.
            Health.PlayerHealth = 1000;
            List<int> fired = new List<int>();
            foreach (string weapon in new[] { "Single Shot", "Splitter", "Digger", "Hand Granade" })
            {
                Fire(weapon, 30, 45);
                Assert.True(WaitFor(() => PlayerTankScript.enemyTurn, 8));
                Assert.True(WaitFor(() => BulletCollision.waitForFire, 10));
                fired.Add(WeaponArragment.bulletIndex);
                Assert.True(WaitFor(() => PlayerTankScript.playerTurn, 20));
            }
            // Assert.Equal on sequences compares element by element, so it holds only if no
            // bulletIndex repeats. Four rounds of two shots give a VolleyCount of 8.
            Assert.Equal(fired.Distinct(), fired);
            Assert.Equal(8, PlayerTankScript.VolleyCount);
        }
    }
}
