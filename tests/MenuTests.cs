/*
 * Walks the menu scenes with clicks, escape presses and waits. It checks which scene
 * Application.loadedLevelName reports, and the effects left on AudioMute.audioMute,
 * LevelSelection, the BGAudio instance, and the URLs and quit call that Application records.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : Game
    {
        [Fact]
        public void FirstSceneOpensSplashThenMainMenu()
        {
            // M2F is still shown at 1.9 s, Splash by 2.1 s and MainMenu by 4.2 s. Each load prints
            // exactly one scene line, in that order.
            Example.Commands.Start();
            Do("wait 1.9");
            Assert.Equal("M2F", Scene);
            Do("wait 0.2");
            Assert.Equal("Splash", Scene);
            Do("wait 2.1");
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(new[] { "scene M2F", "scene Splash", "scene MainMenu" }, Printed.Where(line => line.StartsWith("scene")));
        }

        [Fact]
        public void MainMenuButtonsOpenTheirScenes()
        {
            Load("MainMenu");
            Do("click Play");
            Assert.Equal("Levels", Scene);
            Load("MainMenu");
            Do("click About");
            Assert.Equal("About", Scene);
            Load("MainMenu");
            Do("click Help");
            Assert.Equal("Help", Scene);
        }

        [Fact]
        public void MusicButtonMutesAndItsSpriteFollows()
        {
            Load("MainMenu");
            // Each click toggles the shared mute flag, the button's sprite and the background
            // music's AudioSource together.
            Do("click Music");
            Assert.True(AudioMute.audioMute);
            Assert.Equal("MusicDown", SpriteOf("Music"));
            Assert.True(BGAudio.Instance.GetComponent<AudioSource>().mute);
            Do("click Music");
            Assert.False(AudioMute.audioMute);
            Assert.Equal("MusicUp", SpriteOf("Music"));
            Assert.False(BGAudio.Instance.GetComponent<AudioSource>().mute);
        }

        [Fact]
        public void TutorialButtonOpensTutorialsWithTheDefaultHillAndBackground()
        {
            // A hill chosen beforehand must not carry into the tutorial, which uses the default
            // hill and background.
            LevelSelection.Hill = Example.Scenes.Hill("Hill3", 180);
            Load("MainMenu");
            Do("click Tutorial");
            Assert.Equal("Tutorials", Scene);
            Assert.Equal("HillDefault", Find("Terrain").GetComponent<TextureGenerationAndModification>().sourceTex.name);
            Assert.Equal("BGDefault", SpriteOf("BG"));
        }

        [Fact]
        public void StoreButtonsOpenTheStorePages()
        {
            Load("MainMenu");
            Do("click RateUs", "click MoreGames");
            // Both buttons record a URL, in click order, and leave the scene as it was.
            Assert.Equal(2, Application.openedURLs.Count);
            Assert.Contains("details?id=", Application.openedURLs[0]);
            Assert.Contains("search?q=", Application.openedURLs[1]);
            Assert.Equal("MainMenu", Scene);
        }

        [Fact]
        public void EscapeInMainMenuPlaysTheExitAnimationThenQuits()
        {
            Load("MainMenu");
            Do("key escape");
            // The first escape only triggers the exit animation, and the second one quits.
            Assert.True(Find("Exit").GetComponent<Animator>().IsTriggerSet("Exit_Count"));
            Assert.False(Application.quitCalled);
            Do("key escape");
            Assert.True(Application.quitCalled);
        }

        [Fact]
        public void BackgroundMusicStartsOnceAndLivesOnAcrossScenes()
        {
            Load("MainMenu");
            Do("wait 0.1");
            AudioSource music = BGAudio.Instance.GetComponent<AudioSource>();
            // After a round trip through other scenes there must still be one BGMusic object, the
            // same AudioSource and a single play.
            Do("click Play", "click BackArrow", "click About", "key escape");
            Assert.Equal("MainMenu", Scene);
            Assert.Single(UnityHost.Objects(), shown => shown.name == "BGMusic");
            Assert.Same(music, BGAudio.Instance.GetComponent<AudioSource>());
            Assert.Single(music.played);
        }

        [Fact]
        public void CloudsDriftLeftAndWrapRoundAndTheCameraKeeps16To10()
        {
            Load("MainMenu");
            Transform cloud = Find("Cloud1").transform;
            float x = cloud.position.x;
            Do("wait 1");
            // Clouds move left 20 units per second, and 18 s later this one has wrapped to an x
            // above 400. A camera aspect of 1.6 is 16:10.
            Assert.Equal(x - 20, cloud.position.x, 1);
            Do("wait 18");
            Assert.True(cloud.position.x > 400);
            Assert.Equal(1.6f, Find("Main Camera").GetComponent<Camera>().aspect);
        }

        [Fact]
        public void AboutAndHelpGoBackOnEscapeOrATap()
        {
            Load("About");
            Do("key escape");
            Assert.Equal("MainMenu", Scene);
            Load("Help");
            Do("click HelpPage");
            Assert.Equal("MainMenu", Scene);
        }

        [Fact]
        public void LevelsGoBackOnTheArrowOrEscapeButNotOnATapElsewhere()
        {
            Load("Levels");
            // Clicking Back does not leave the page, while BackArrow and escape do.
            Do("click Back");
            Assert.Equal("Levels", Scene);
            Do("click BackArrow");
            Assert.Equal("MainMenu", Scene);
            Load("Levels");
            Do("key escape");
            Assert.Equal("MainMenu", Scene);
        }

        [Fact]
        public void EachLevelLoadsTheMatchWithItsHillAndBackground()
        {
            Load("Levels");
            Do("click Level2", "wait 0.3");
            Assert.Equal("GameScene", Scene);
            Assert.Equal("Hill2", Find("Terrain").GetComponent<TextureGenerationAndModification>().sourceTex.name);
            Assert.Equal("BG2", SpriteOf("BG"));
            // Level 2 loads Hill2 and BG2, and its outline gives column 200 a top of 139.
            Assert.Equal(139, Find("Terrain").GetComponent<TerrainGenerator>().Top_Y_Coordinate[200]);
        }
    }
}
