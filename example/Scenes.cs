// The scenes, built in code as Unity would load them from the game's scene files, with the
// objects, scripts, colliders, renderers, cameras and prefabs that the scripts use. Art is a blank
// placeholder: a sprite or clip carries only its name, and each hill is a plain texture, ground up
// to a set height and clear above it. Shared with the tests.
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Builds each scene's objects in code when the host loads that scene by name. The builders
    /// share small helpers that set an object's name, tag, position, sprite and collider.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The scene Commands.Start loads. It is registered with a builder that adds the M2F script
        /// to one object.
        /// </summary>
        public const string First = "M2F";
        /// <summary>
        /// Every hill texture is MapWidth by MapHeight pixels. The borders and the enemy tank's x
        /// are placed from MapWidth.
        /// </summary>
        public const int MapWidth = 512;
        public const int MapHeight = 320;
        /// <summary>Lets power 100 carry a shell across the map (speed 300).</summary>
        public const float PowerMultiplier = 3;

        /// <summary>
        /// Keeps Register to one pass, however many times Load calls it.
        /// </summary>
        static bool registered;
        /// <summary>
        /// Built on the first DefaultHill read and reused afterwards. The Tutorial button and every
        /// match without a level share this one texture.
        /// </summary>
        static Texture2D defaultHill;

        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            // Each name maps to a builder that runs when that level loads. About and Help share
            // BackScene, while Tutorials and GameScene share Match and differ only in the tutorial
            // objects.
            UnityHost.RegisterScene(First, () => Make("M2F", 0, 0).AddComponent<M2F>());
            UnityHost.RegisterScene("Splash", () => Make("Splash", 0, 0).AddComponent<Splase>());
            UnityHost.RegisterScene("MainMenu", MainMenu);
            UnityHost.RegisterScene("Levels", Levels);
            UnityHost.RegisterScene("About", () => BackScene("About"));
            UnityHost.RegisterScene("Help", () => BackScene("Help"));
            UnityHost.RegisterScene("Tutorials", () => Match(true));
            UnityHost.RegisterScene("GameScene", () => Match(false));
        }

        /// <summary>The hill of the tutorial and of a match started without a level.</summary>
        public static Texture2D DefaultHill
        {
            // Built lazily, with ground up to height 120.
            get { return defaultHill ?? (defaultHill = Hill("HillDefault", 120)); }
        }

        public static Texture2D Hill(string name, int groundHeight)
        {
            Texture2D hill = new Texture2D(MapWidth, MapHeight);
            hill.name = name;
            // Only rows below groundHeight get this opaque ground colour, and nothing else is
            // painted. With groundHeight 120, rows 0–119 of each column are ground, and Tank finds
            // the surface as the highest pixel whose alpha is not zero.
            Color ground = new Color(0.45f, 0.3f, 0.15f, 1);
            for (int x = 0; x < MapWidth; x++)
            {
                for (int y = 0; y < groundHeight; y++)
                {
                    hill.SetPixel(x, y, ground);
                }
            }
            // Apply runs once, after every SetPixel call.
            hill.Apply();
            return hill;
        }

        static void MainMenu()
        {
            Common();
            // Each entry is the button's name, tag and art, plus its Up/Down sprite pair. Buttons
            // sit 50 apart from x 100, so Music (index 3) is at x 250.
            string[] tags = { "Play", "About", "Help", "Music", "Tutorial", "RateUs", "MoreGames" };
            for (int i = 0; i < tags.Length; i++)
            {
                ButtonAction button = Button(tags[i], 100 + i * 50, 100, tags[i]).AddComponent<ButtonAction>();
                button.sprites = Sprites(tags[i] + "Up", tags[i] + "Down");
                if (tags[i] == "Tutorial")
                {
                    // Only the Tutorial button gets the default hill and background.
                    button.defaultHill = DefaultHill;
                    button.defaultBG = Art("BGDefault");
                }
            }
            // The exit panel starts at y 400, above the map's 320-pixel height.
            GameObject exit = Picture("Exit", 258.4f, 400, "ExitPanel");
            exit.AddComponent<Animator>();
            exit.AddComponent<Exit>();
        }

        static void Levels()
        {
            Common();
            // Level i+1 gets a hill whose ground rises to heights[i]. Level2, for example, has
            // ground to 140 and its button at x 250.
            int[] heights = { 100, 140, 180 };
            for (int i = 0; i < heights.Length; i++)
            {
                string level = "Level" + (i + 1);
                // Level buttons are tagged "Untagged", unlike the main menu buttons, which carry
                // their own name as tag.
                LevelSelection selection = Button(level, 150 + i * 100, 150, "Untagged").AddComponent<LevelSelection>();
                selection.Hill_BG = Hill("Hill" + (i + 1), heights[i]);
                selection.BG = Art("BG" + (i + 1));
                selection.sprite = Sprites(level + "Up", level + "Down");
            }
            Button("BackArrow", 30, 280, "Untagged").AddComponent<BackArrow>();
            Make("Back", 0, 0).AddComponent<BackButton>();
        }

        static void BackScene(string name)
        {
            Common();
            // The page's art is the scene name plus "Page", such as "AboutPage", centred on the
            // camera's point.
            Picture(name + "Page", 258.4f, 154.2f, name + "Page");
            Make("Back", 0, 0).AddComponent<BackButton>();
        }

        /// <summary>The camera, the music and the clouds that every menu and match scene holds.</summary>
        static void Common()
        {
            // The camera sits at (258.4, 154.2), the point that the match background, the pages
            // and the redirect panel are also centred on.
            GameObject camera = Make("Main Camera", 258.4f, 154.2f);
            camera.AddComponent<Camera>();
            camera.AddComponent<AspectRatio>();
            GameObject music = Make("BGMusic", 0, 0);
            music.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
            music.AddComponent<BGAudio>();
            Picture("Cloud1", 100, 250, "Cloud").AddComponent<Cloud_Script>();
            Picture("Cloud2", 400, 220, "Cloud").AddComponent<Cloud_Script>();
        }

        static void Match(bool tutorial)
        {
            Common();
            // Gravity is static and is set again on each match load. Its 150 matches the g that
            // EnemyTankScript uses when it works out its power.
            Physics2D.gravity = new Vector2(0, -150);
            // At x 1500 and z -300, this camera is far right of the 512-wide map, where the HUD
            // objects (x 1330–1700) are placed.
            Camera spriteCamera = Make("SpriteCamera", 1500, 150, "Untagged", -300).AddComponent<Camera>();

            Picture("BG", 258.4f, 154.2f, "BGDefault");
            // Tagged "Terrain", the tag BulletCollision checks before a shell blasts on contact.
            GameObject terrain = Make("Terrain", 0, 0, "Terrain", 0);
            terrain.AddComponent<SpriteRenderer>().sprite = Art("Hill");
            terrain.AddComponent<TextureGenerationAndModification>().sourceTex = DefaultHill;
            terrain.AddComponent<TerrainGenerator>();
            terrain.AddComponent<Mapping>();
            terrain.AddComponent<PolygonCollider2D>();
            // The side walls are 10 wide and centred 5 outside the map, covering x -10..0 and
            // 512..522. The floor is 552 wide around x 256 and covers y -10..0, so a shell leaving
            // the map touches a BorderCollision.
            Border("LeftBorder", -5, 400, 10, 1000);
            Border("RightBorder", MapWidth + 5, 400, 10, 1000);
            Border("BottomBorder", MapWidth / 2f, -5, MapWidth + 40, 10);

            GameObject audioData = Make("AudioData", 0, 0);
            audioData.AddComponent<AudioSource>();
            AudioData sounds = audioData.AddComponent<AudioData>();
            // There is one explosion and one shoot clip for each of the eight weapon indices.
            // BulletCollision passes WeaponArragment.bulletIndex to ExplosionSound.
            sounds.Explosion = new AudioClip[8];
            sounds.Shoot = new AudioClip[8];
            for (int i = 0; i < 8; i++)
            {
                sounds.Explosion[i] = new AudioClip { name = "Explosion" + i };
                sounds.Shoot[i] = new AudioClip { name = "Shoot" + i };
            }
            sounds.rockSlide = new AudioClip { name = "RockSlide" };
            sounds.BounceBall = new AudioClip { name = "BounceBall" };
            sounds.Digging = new AudioClip { name = "Digging" };
            sounds.Click = new AudioClip { name = "Click" };

            // The tanks stand on the chosen level's hill when LevelSelection.Hill is set, and on
            // the default hill otherwise.
            Texture2D hill = LevelSelection.Hill ?? DefaultHill;
            Transform[] weapons = Weapons();
            // The player stands at x 60 and the enemy at MapWidth - 60 = 452, each on that
            // column's ground.
            GameObject player = Tank("Player_Canon", "Player", 60, hill);
            // Both barrels start at 45 degrees. The enemy's Y rotation of 180 turns it to face
            // left.
            player.transform.eulerAngles = new Vector3(0, 0, 45);
            PlayerTankScript playerScript = player.AddComponent<PlayerTankScript>();
            playerScript.Weapons = weapons;
            playerScript.PowerMultiplier = PowerMultiplier;
            // Both tanks start at power 50. The enemy fires at PowerMultiplier × Power_Value, so
            // 50 gives 150 and 100 gives 300.
            playerScript.Power_Value = 50;
            GameObject enemy = Tank("Enemy_Canon", "Enemy", MapWidth - 60, hill);
            enemy.transform.eulerAngles = new Vector3(0, 180, 45);
            EnemyTankScript enemyScript = enemy.AddComponent<EnemyTankScript>();
            enemyScript.Weapons = weapons;
            enemyScript.PowerMultiplier = PowerMultiplier;
            enemyScript.Power_Value = 50;

            SpawnPlane spawnPlane = Make("AirPlaneSpawn", 0, 0).AddComponent<SpawnPlane>();
            GameObject airPlane = Picture("AirPlane", 0, 0, "AirPlane");
            airPlane.AddComponent<AirPlane>();
            // The plane and a rocket shell (blast radius 40, damage 40) are made into prefabs and
            // handed to SpawnPlane.
            spawnPlane.AirPlane = UnityHost.MakePrefab(airPlane);
            spawnPlane.Rocket = UnityHost.MakePrefab(Shell("Rocket", "Bullet", 40, 40).gameObject);

            Hud(spriteCamera, enemyScript);

            PathTrajectry trajectory = Make("Trajectory", 0, 0).AddComponent<PathTrajectry>();
            trajectory.Player = player;
            trajectory.Dots = new GameObject[8];
            for (int i = 0; i < trajectory.Dots.Length; i++)
            {
                // Eight dots start 30 apart to the right of the player, at x 90, 120 … 300, with y
                // 0.
                trajectory.Dots[i] = Picture("Dot" + i, player.transform.position.x + 30 * (i + 1), 0, "Dot");
            }
            Picture("HealthPlayer", 100, 295, "HealthBar").AddComponent<Health>();
            Picture("HealthEnemy", 420, 295, "HealthBar").AddComponent<Health>();

            PauseAction pause = Button("Pause", 1700, 290, "Untagged").AddComponent<PauseAction>();
            pause.sprites = Sprites("PauseUp", "PauseDown");
            // The pause background sits at y 500, above the map. Home, Retry and Resume are its
            // children, 50 apart from x 208.4.
            GameObject pauseBG = Picture("PauseBG", 258.4f, 500, "PauseBG");
            string[] pauseButtons = { "Home", "Retry", "Resume" };
            for (int i = 0; i < pauseButtons.Length; i++)
            {
                GameObject button = Button(pauseButtons[i], 208.4f + i * 50, 500, pauseButtons[i]);
                button.AddComponent<ButtonAction>().sprites = Sprites(pauseButtons[i] + "Up", pauseButtons[i] + "Down");
                button.transform.parent = pauseBG.transform;
            }
            GameOver gameOver = Make("GameOver", 0, 0).AddComponent<GameOver>();
            gameOver.GameOverBG = Picture("GameOverBG", 258.4f, 500, "GameOverBG");
            // Sprite pair in the order Lost, then Won.
            gameOver.gameOverBG = Sprites("Lost", "Won");
            Make("LoadAds", 0, 0).AddComponent<LoadAds>();
            Make("SwitchTurn", 0, 0).AddComponent<SwitchTurn>();
            if (tutorial)
            {
                Tutorial();
            }
        }

        /// <summary>The Power, Angle, Weapon and Fire buttons with their slider, meter and wheel, and the texts.</summary>
        static void Hud(Camera spriteCamera, EnemyTankScript enemy)
        {
            // The Power button at x 1330 holds the slider panel, and the red bar, knob and close
            // button are children of the panel.
            GameObject power = HudButton("Power", 1330);
            GameObject slider = Make("PowerSliderPanel", 1504, 60);
            slider.AddComponent<Animator>();
            slider.transform.parent = power.transform;
            GameObject red = Picture("Red", 1385, 60, "RedBar");
            red.transform.localScale = new Vector3(0.5f, 0.8f, 1);
            red.transform.parent = slider.transform;
            GameObject knob = Button("PowerKnob", 1504, 60, "Untagged");
            knob.transform.parent = slider.transform;
            // The HUD parts are wired into the enemy script, so on its turn the computer moves
            // this same knob, needle and close buttons.
            enemy.Slider = knob.AddComponent<PowerSlider>();
            enemy.Slider.cameraSprite = spriteCamera;
            enemy.Slider.Red = red;
            enemy.Slider.ratioToOnePercent_Player = 0.5f;
            GameObject powerClose = Button("PowerClose", 1650, 60, "Untagged");
            powerClose.transform.parent = slider.transform;
            enemy.PowerClose = powerClose.AddComponent<RightClickPower>();
            enemy.PowerClose.slider = slider;

            GameObject angle = HudButton("Angle", 1400);
            GameObject meter = Button("AngleMeter", 1500, 150, "Untagged");
            meter.AddComponent<Animator>();
            meter.AddComponent<Metre>();
            meter.transform.parent = angle.transform;
            // The needle starts at 45 degrees, the same as the player's barrel, with z 0 instead
            // of the default 1.
            GameObject needle = Button("Needle", 1500, 150, "Untagged", 0);
            needle.transform.eulerAngles = new Vector3(0, 0, 45);
            needle.transform.parent = meter.transform;
            enemy.Needle = needle.AddComponent<MeterNeddle>();
            enemy.Needle.cameraSprite = spriteCamera;
            GameObject angleClose = Button("AngleClose", 1580, 150, "Untagged");
            angleClose.transform.parent = meter.transform;
            enemy.AngleClose = angleClose.AddComponent<RightClickAngle>();
            enemy.AngleClose.slider = meter;
            enemy.PowerButton = power.GetComponent<HUDControl>();
            enemy.AngleButton = angle.GetComponent<HUDControl>();

            GameObject weapon = HudButton("Weapon", 1470);
            // The panel, the wheel, its items and Camera_Scroll (y -30) all sit at z 53.2. The
            // panel is switched off once the wheel is built.
            GameObject panel = Make("WeaponPanel", 0, 0, "Untagged", 53.2f);
            weapon.GetComponent<HUDControl>().Weapon = panel;
            panel.AddComponent<WeaponCentre>().cameraScroll = Make("Camera_Scroll", 0, -30, "Untagged", 53.2f).AddComponent<Camera>();
            GameObject wheel = Make("WeaponWheel", 0, 0, "Untagged", 53.2f);
            wheel.transform.parent = panel.transform;
            // Item i gets Index i and Theta i × 36 degrees, so Digger (5) is at 180. Each item
            // holds an inactive "Used" marker as its child.
            string[] names = { "Single Shot", "Splitter", "Machine Gun", "Chain Reaction", "Crazy Shot", "Digger", "Hand Granade", "Smoke Granade" };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject item = Button(names[i], 0, 0, "Untagged", 53.2f);
                item.transform.parent = wheel.transform;
                WeaponArragment arrangement = item.AddComponent<WeaponArragment>();
                arrangement.Index = i;
                arrangement.Theta = i * 36;
                GameObject used = Picture(names[i] + " Used", 0, 0, "Used");
                used.transform.parent = item.transform;
                used.SetActive(false);
            }
            panel.SetActive(false);
            HudButton("Fire", 1540);

            // Each text sits at y 90, at the same x as its Power, Angle or Weapon button.
            TextMesh text = Text("PowerText", "PowerText", 1330);
            text.gameObject.AddComponent<PowerText>().powerText = text;
            text = Text("AngleText", "AngleText", 1400);
            text.gameObject.AddComponent<AngleText>().angleText = text;
            text = Text("WeaponText", "Untagged", 1470);
            text.gameObject.AddComponent<WeaponText>().weapontText = text;
        }

        static void Tutorial()
        {
            Make("TutorialEnd", 0, 0).AddComponent<TutorialEnd>();
            GameObject[] pointers = new GameObject[4];
            GameObject[] hands = new GameObject[3];
            // There is one pointer per step, 70 apart from x 1330, and only the Power pointer
            // starts visible. Hands exist for the first three steps and start hidden.
            string[] steps = { "Power", "Angle", "Weapon", "Fire" };
            for (int i = 0; i < steps.Length; i++)
            {
                pointers[i] = Picture("Pointer" + steps[i], 1330 + i * 70, 70, "Pointer");
                pointers[i].AddComponent<Animator>();
                pointers[i].GetComponent<SpriteRenderer>().enabled = i == 0;
                if (i < 3)
                {
                    hands[i] = Picture(steps[i] + "Hand", 1330 + i * 70, 50, "Hand");
                    hands[i].AddComponent<Animator>();
                    hands[i].GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            // The pointer scripts form a chain: each holds its own hand and the next step's
            // pointer, Power → Angle → Weapon → Fire.
            PointerPower pointerPower = pointers[0].AddComponent<PointerPower>();
            pointerPower.PowerHandAnim = hands[0];
            pointerPower.AnglePointerAnim = pointers[1];
            PointerAngle pointerAngle = pointers[1].AddComponent<PointerAngle>();
            pointerAngle.AngleHandAnim = hands[1];
            pointerAngle.WeaponPointerAnim = pointers[2];
            PointerWeapon pointerWeapon = pointers[2].AddComponent<PointerWeapon>();
            pointerWeapon.WeaponHandAnim = hands[2];
            pointerWeapon.FirePointerAnim = pointers[3];
            pointers[3].AddComponent<PointerSlider>();

            GameObject redirect = Picture("RedirectBG", 258.4f, 154.2f, "RedirectBG");
            // Starts at scale zero, so nothing of it shows until it is scaled up.
            redirect.transform.localScale = Vector3.zero;
            redirect.AddComponent<RedirectBG>();
            // No collider: hidden on the map, it would stop shells.
            GameObject home = Picture("RedirectHome", 258.4f, 120, "RedirectHome");
            // Tagged "Home", like the pause menu's Home button.
            home.tag = "Home";
            home.AddComponent<ButtonAction>().sprites = Sprites("HomeUp", "HomeDown");
            home.transform.parent = redirect.transform;
        }

        /// <summary>The eight shells in WeaponText's order, kept out of the scene as prefabs.</summary>
        static Transform[] Weapons()
        {
            // The arguments are name (also the art), tag, blast radius and damage at the centre.
            // SmokeGranade alone has radius 0, damage 0 and the Smoke tag that AirPlane searches
            // for.
            Transform[] weapons =
            {
                Shell("SingleShot", "Bullet", 30, 30),
                Shell("Splitter", "Bullet", 30, 30),
                Shell("MachineGun", "Bullet", 12, 6),
                Shell("ChainReaction", "Bullet", 16, 12),
                Shell("CrazyShot", "Bullet", 30, 30),
                Shell("Digger", "Bullet", 35, 20),
                Shell("HandGranade", "Bullet", 35, 35),
                Shell("SmokeGranade", "Smoke", 0, 0),
            };
            // The indices below rely on the order above: 2 MachineGun, 3 ChainReaction, 4
            // CrazyShot, 6 HandGranade, 7 SmokeGranade.
            weapons[2].gameObject.AddComponent<TommyGun>();
            weapons[3].gameObject.AddComponent<BombChainReaction>();
            weapons[4].gameObject.AddComponent<BulletBounce>();
            // Bounciness 1 with friction 0 keeps CrazyShot bouncing without losing speed.
            weapons[4].collider2D.sharedMaterial = new PhysicsMaterial2D { bounciness = 1, friction = 0 };
            weapons[6].gameObject.AddComponent<Granade>();
            weapons[7].gameObject.AddComponent<SmokeGranade>();
            // The smoke grenade never blasts: the air strike's rocket does.
            weapons[7].GetComponent<BulletCollision>().executeBlast = false;
            // Each shell becomes a prefab only after its extra scripts and material are added.
            foreach (Transform weapon in weapons)
            {
                UnityHost.MakePrefab(weapon.gameObject);
            }
            return weapons;
        }

        static Transform Shell(string name, string tag, int blastRadius, float maxScore)
        {
            // The shell's art has the same name as the shell.
            GameObject shell = Picture(name, 0, 0, name);
            shell.tag = tag;
            shell.AddComponent<Rigidbody2D>();
            shell.AddComponent<CircleCollider2D>().radius = 2;
            shell.AddComponent<BulletCollision>();
            BulletProperties properties = shell.AddComponent<BulletProperties>();
            properties.bulletBlastRadius = blastRadius;
            properties.bulletMaxScore = maxScore;
            // BlastCircle is the shell's only child, which BulletCollision relies on when it reads
            // GetChild(0).
            GameObject blastCircle = Make("BlastCircle", 0, 0);
            blastCircle.AddComponent<BlastRadiusTrigger>();
            blastCircle.transform.parent = shell.transform;
            return shell.transform;
        }

        /// <summary>A tank standing on the hill's ground at x.</summary>
        static GameObject Tank(string name, string tag, float x, Texture2D hill)
        {
            // Scans down from the top row of column x to the first pixel with nonzero alpha. With
            // ground to 120 the scan stops at 119, and the tank is placed at y 128.
            int top = hill.height - 1;
            while (top > 0 && hill.GetPixel((int)x, top).a == 0)
            {
                top--;
            }
            // The extra 8 is half the 16-high box, so the box's bottom sits just on the surface.
            GameObject tank = Picture(name, x, top + 1 + 8, name);
            tank.tag = tag;
            tank.AddComponent<BoxCollider2D>().size = new Vector2(30, 16);
            return tank;
        }

        static void Border(string name, float x, float y, float width, float height)
        {
            GameObject border = Make(name, x, y);
            border.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            border.AddComponent<BorderCollision>();
        }

        static GameObject HudButton(string tag, float x)
        {
            // The button's tag equals its name. All HUD buttons sit at y 30 with Up/Down sprites
            // on HUDControl.
            GameObject button = Button(tag, x, 30, tag);
            button.AddComponent<HUDControl>().animSprite = Sprites(tag + "Up", tag + "Down");
            return button;
        }

        static TextMesh Text(string name, string tag, float x)
        {
            // All texts sit at y 90 with a MeshRenderer, so Look lists them unless that renderer
            // is disabled.
            GameObject text = Make(name, x, 90, tag);
            text.AddComponent<MeshRenderer>();
            return text.AddComponent<TextMesh>();
        }

        static GameObject Button(string name, float x, float y, string tag, float z = 1)
        {
            // Every button is a picture with a 40×40 box collider, with z 1 unless given
            // otherwise.
            GameObject button = Picture(name, x, y, name, z);
            button.tag = tag;
            button.AddComponent<BoxCollider2D>().size = new Vector2(40, 40);
            return button;
        }

        static GameObject Picture(string name, float x, float y, string art, float z = 1)
        {
            GameObject picture = Make(name, x, y, "Untagged", z);
            picture.AddComponent<SpriteRenderer>().sprite = Art(art);
            return picture;
        }

        static GameObject Make(string name, float x, float y, string tag = "Untagged", float z = 1)
        {
            // Every made object gets its name, tag and position at once, with tag "Untagged" and z
            // 1 unless given otherwise.
            GameObject made = new GameObject(name);
            made.tag = tag;
            made.transform.position = new Vector3(x, y, z);
            return made;
        }

        static Sprite Art(string name)
        {
            // A sprite carries only its name, which Look prints.
            return new Sprite { name = name };
        }

        static Sprite[] Sprites(string up, string down)
        {
            return new[] { Art(up), Art(down) };
        }
    }
}
