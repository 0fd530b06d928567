/*
 * Plays the tutorial scene's guided turn. Only the highlighted HUD control answers, and each
 * finished step moves the pointer sprite and its animation on to the next control. Firing leads to
 * the enemy's reply, after which time stops and the redirect backdrop appears.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialTests : Game
    {
        static bool Shown(string name)
        {
            return Find(name).GetComponent<SpriteRenderer>().enabled;
        }

        static bool Playing(string name, string animation)
        {
            return Find(name).GetComponent<Animator>().GetBool(animation);
        }

        [Fact]
        public void EachStepUnlocksTheNextAndThePointersFollowUntilTheEnemyAnswers()
        {
            Load("Tutorials");
            Do("click Angle", "click Weapon", "click Fire");
            // Until Power is used, Angle, Weapon and Fire are all ignored.
            Assert.False(MeterNeddle.executeScript || HUDControl.disableScript);
            Do("click Power");
            Assert.True(PowerSlider.executeScript);
            Assert.False(Shown("PointerPower"));
            Assert.True(Shown("PowerHand") && Playing("PowerHand", "PowerHandAnim"));
            Do("click PowerClose", "wait 0.5");
            Assert.False(Shown("PowerHand"));
            Assert.True(Shown("PointerAngle") && Playing("PointerAngle", "PointerMoveAngle"));
            // Weapon stays locked while the angle step is pending.
            Do("click Weapon");
            Assert.False(HUDControl.disableScript);
            Do("click Angle");
            Assert.True(MeterNeddle.executeScript);
            Assert.True(Shown("AngleHand"));
            Do("click AngleClose", "wait 0.5");
            Assert.True(Shown("PointerWeapon") && Playing("PointerWeapon", "PointerMoveWeapon"));
            Do("click Weapon");
            Assert.True(Shown("WeaponHand"));
            Do("click Single Shot");
            Assert.True(Shown("PointerFire") && Playing("PointerFire", "PointerMoveFire"));
            Do("click Fire");
            Assert.False(Shown("PointerFire"));
            Assert.True(BulletCollision.waitForFire);
            Assert.Equal(0, Find("RedirectBG").transform.localScale.x);
            // The two shots may take up to 25 s. At the end time stops and RedirectBG grows from 0
            // in x to full size.
            Assert.True(WaitFor(() => Time.timeScale == 0, 25));
            Assert.Equal(2, PlayerTankScript.VolleyCount);
            Assert.Equal(Vector3.one, Find("RedirectBG").transform.localScale);
            Do("click RedirectHome");
            Assert.Equal("MainMenu", Scene);
        }
    }
}
