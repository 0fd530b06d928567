/*
 * Drives the match scene's HUD and match flow with clicks, drags, key presses and waits, then
 * checks the statics, Animator bools, texts and the loaded scene. Opening the power slider, the
 * angle meter or the weapon wheel sets locks such as HUDControl.disableScript, and later clicks
 * must respect them. Pausing and ending the match change Time.timeScale and the scene.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MatchTests : Game
    {
        /// <summary>
        /// The panels' Animator bool SliderUp is read here as their open state.
        /// </summary>
        static bool SliderUp(string name)
        {
            return Find(name).GetComponent<Animator>().GetBool("SliderUp");
        }

        [Fact]
        public void PowerSliderSetsThePowerAndClosingItFreesTheHud()
        {
            Load("GameScene");
            Do("click Power");
            Assert.True(SliderUp("PowerSliderPanel"));
            // The power text is hidden while the slider is up and shown again once it closes.
            Assert.False(Find("PowerText").GetComponent<MeshRenderer>().enabled);
            Do("drag PowerKnob 1600 60", "wait 0.1");
            float knob = Find("PowerKnob").transform.position.x;
            Assert.True(knob > 1550);
            // Power comes from the knob's x. With the knob at 1600, (1600 - 1385) / 238 * 100 is
            // about 90.3, which rounds to 90; both the text and Player.Power_Value must match it.
            int power = Mathf.RoundToInt((knob - 1385) / 238 * 100);
            Assert.Equal(power.ToString(), TextOf("PowerText"));
            Assert.Equal(power, Player.Power_Value);
            Do("click PowerClose");
            Assert.False(SliderUp("PowerSliderPanel"));
            Assert.True(Find("PowerText").GetComponent<MeshRenderer>().enabled);
            // The HUD stays locked right after closing, and the lock is released within 0.5 s.
            Assert.True(HUDControl.disableScript);
            Do("wait 0.5");
            Assert.False(HUDControl.disableScript);
            Assert.False(PowerSlider.executeScript);
        }

        [Fact]
        public void AngleMeterTurnsTheNeedleTheTextAndTheBarrel()
        {
            Load("GameScene");
            Do("click Angle");
            Assert.True(SliderUp("AngleMeter"));
            // Dragging the needle, or the meter itself, sets the angle text and the barrel's z
            // rotation together. The ranges allow for rounding.
            Do("drag Needle 1525 193.3");
            Assert.InRange(int.Parse(TextOf("AngleText")), 59, 60);
            Assert.InRange(Player.transform.eulerAngles.z, 59, 60.5f);
            Do("drag AngleMeter 1543.3 175");
            Assert.InRange(int.Parse(TextOf("AngleText")), 29, 30);
            Assert.InRange(Player.transform.eulerAngles.z, 29, 30.5f);
            Do("click AngleClose", "wait 0.5");
            Assert.False(SliderUp("AngleMeter"));
            Assert.False(MeterNeddle.executeScript);
            Assert.False(HUDControl.disableScript);
        }

        [Fact]
        public void WeaponWheelSpinsAndNamesTheChosenUnusedWeapon()
        {
            Load("GameScene");
            Do("click Weapon");
            Assert.True(HUDControl.disableScript);
            WeaponArragment single = Find("Single Shot").GetComponent<WeaponArragment>();
            float theta = single.Theta;
            // A sideways drag spins the wheel, so after 3 s Theta must have grown by more than 10.
            Do("drag Single Shot 6 0", "wait 3");
            Assert.True(single.Theta > theta + 10);
            Do("click Machine Gun");
            Assert.Equal("Machine Gun", TextOf("WeaponText"));
            Assert.Null(Find("WeaponPanel"));
            Assert.False(HUDControl.disableScript);
            Assert.Equal(2, WeaponArragment.bulletIndex);

            // With used flag 0 set, the wheel shows a Single Shot Used object. Clicking Single
            // Shot then neither closes the panel nor selects a weapon.
            WeaponArragment.weaponUsedFlag[0] = true;
            Do("click Weapon", "wait 0.1");
            Assert.NotNull(Find("Single Shot Used"));
            Do("click Single Shot");
            Assert.NotNull(Find("WeaponPanel"));
            Assert.False(WeaponArragment.SelectWeaponFlag);
        }

        [Fact]
        public void TrajectoryDotsLieOnTheArcOfTheBarrelAndPower()
        {
            Load("GameScene");
            Do("wait 0.02");
            // A fresh match shows power 50.
            Assert.Equal("50", TextOf("PowerText"));
            Player.Power_Value = 60;
            float speed = 60 * Example.Scenes.PowerMultiplier;
            foreach (float angle in new[] { 40f, 0f })
            {
                Player.transform.eulerAngles = new Vector3(0, 0, angle);
                Do("wait 0.02");
                Vector3 origin = Find("Dot0").transform.position;
                // Dot0 sits 20 units in x from the tank along the barrel.
                Assert.Equal(Player.transform.position.x + 20 * Mathf.Cos(angle * Mathf.Deg2Rad), origin.x, 2);
                float cos = Mathf.Cos(angle * Mathf.Deg2Rad);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 dot = Find("Dot" + i).transform.position;
                    float x = dot.x - origin.x;
                    // Each later dot must lie on y = origin.y + x·tanθ − 150x²/(2v²cos²θ), with v
                    // = 60 × PowerMultiplier. At 0 degrees this reduces to origin.y − 75x²/v².
                    Assert.Equal(origin.y + x * Mathf.Tan(angle * Mathf.Deg2Rad) - 150 * x * x / (2 * speed * speed * cos * cos), dot.y, 2);
                }
            }
        }

        [Fact]
        public void FireShootsTheChosenWeaponOnlyOnceOneIsChosenAndHealthBarsFollow()
        {
            Load("GameScene");
            // Clicking Fire with no weapon chosen leaves waitForFire false.
            Do("click Fire");
            Assert.False(BulletCollision.waitForFire);
            Do("click Weapon", "click Digger", "click Fire");
            Assert.Single(Shells("Digger"));
            // Firing marks the chosen weapon used (Digger sets flag 5) and clears HUDControl.Fire.
            Assert.True(WeaponArragment.weaponUsedFlag[5]);
            Assert.False(HUDControl.Fire);
            Health.EnemyHealth = 40;
            Do("wait 2");
            // Health bars scale in x as health over 100. Enemy health 40 gives 0.4, and the
            // untouched player bar stays at 1.
            Assert.Equal(0.4f, Find("HealthEnemy").transform.localScale.x, 2);
            Assert.Equal(1f, Find("HealthPlayer").transform.localScale.x, 2);
        }

        [Fact]
        public void MatchLostAtZeroHealthShowsTheBackdropAndTheAdThenEscapeGoesHome()
        {
            Load("GameScene");
            Do("wait 0.3");
            Health.PlayerHealth = 0;
            Do("wait 0.1");
            Assert.True(GameOver.gameOver);
            Assert.Equal("Lost", SpriteOf("GameOverBG"));
            Assert.Equal(154.2f, Find("GameOverBG").transform.position.y, 1);
            // The ad message is still absent 0.1 s after game over and is printed 1.5 s later.
            Assert.DoesNotContain("Interstitial ad shown: YOUR_AD_UNIT_ID", Printed);
            Do("wait 1.5");
            Assert.Contains("Interstitial ad shown: YOUR_AD_UNIT_ID", Printed);
            Do("key escape");
            Assert.Equal("MainMenu", Scene);
        }

        [Fact]
        public void MatchEndsAfterSixteenVolleysWonOnEqualHealth()
        {
            Load("GameScene");
            // Sixteen volleys end the match even with neither tank hit, and equal health counts as
            // a win.
            PlayerTankScript.VolleyCount = 16;
            Do("wait 0.1");
            Assert.True(GameOver.gameOver);
            Assert.Equal("Won", SpriteOf("GameOverBG"));
        }

        [Fact]
        public void PauseStopsTimeAndResumeRetryAndHomeLeaveIt()
        {
            Load("GameScene");
            Do("key escape");
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(154.2f, Find("PauseBG").transform.position.y, 1);
            // While paused the HUD ignores clicks, so the power slider stays shut.
            Do("click Power");
            Assert.False(PowerSlider.executeScript);
            Do("click Resume");
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(500, Find("PauseBG").transform.position.y, 1);
            Assert.False(PauseAction.pause);

            Do("click Pause");
            Assert.Equal(0, Time.timeScale);
            GameObject terrain = Find("Terrain");
            Do("click Retry");
            Assert.Equal("GameScene", Scene);
            // Retry reloads the scene, so a new Terrain object exists and time runs again.
            Assert.NotSame(terrain, Find("Terrain"));
            Assert.Equal(1, Time.timeScale);
            Assert.False(PauseAction.pause);

            Do("key escape", "click Home");
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void HudAnswersOnlyWhileUnlockedOnThePlayersTurn()
        {
            Load("GameScene");
            // The open power slider locks the others, so Angle and Weapon do nothing. Once it
            // closes, the weapon panel in turn locks Angle, and after firing Angle stays locked.
            Do("click Power", "click Angle", "click Weapon");
            Assert.False(MeterNeddle.executeScript);
            Assert.Null(Find("WeaponPanel"));
            Do("click PowerClose", "wait 0.5", "click Weapon", "click Angle");
            Assert.False(MeterNeddle.executeScript);
            Do("click Single Shot", "click Fire", "click Angle");
            Assert.False(MeterNeddle.executeScript);
            // With both turn flags false, Power does not open the slider.
            PlayerTankScript.playerTurn = false;
            BulletCollision.waitForFire = false;
            Do("click Power");
            Assert.False(SliderUp("PowerSliderPanel"));
        }

        [Fact]
        public void AudioDataIsSilentWhileMutedAndDropsSoundsAskedForWhileOneIsPending()
        {
            Load("GameScene");
            AudioData audio = Find("AudioData").GetComponent<AudioData>();
            AudioMute.audioMute = true;
            audio.ExplosionSound(0);
            audio.shootSound(0);
            audio.BouceBallSound();
            audio.RockSlideSound();
            Do("wait 0.3");
            Assert.Empty(Sounds);
            AudioMute.audioMute = false;
            audio.RockSlideSound();
            audio.ClickSound();
            Do("wait 0.4");
            // Only RockSlide is recorded: the Click asked for while RockSlide was pending is
            // dropped. A Click asked for afterwards plays.
            Assert.Equal(new[] { "RockSlide" }, Sounds);
            audio.ClickSound();
            Do("wait 0.1");
            Assert.Equal(new[] { "RockSlide", "Click" }, Sounds);
        }
    }
}
