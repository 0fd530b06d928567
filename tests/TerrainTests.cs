/*
 * Cuts craters into the match terrain and checks it in two forms that must agree. One is the bytes
 * grid of TextureGenerationAndModification, where 1 marks a cleared cell and 0 ground. The other
 * is the destTex tiles, whose pixel alpha follows the same cells. Mapping then drops hanging
 * ground, and TerrainGenerator rebuilds the outline that decides where a body comes to rest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The terrain as the match scene builds it: the default hill, ground below y 120.</summary>
    public class TerrainTests : Game
    {
        static TextureGenerationAndModification Hill
        {
            get { return Find("Terrain").GetComponent<TextureGenerationAndModification>(); }
        }

        static void Crater(float x, float y, int radius)
        {
            // GetDestructionArea is called for every radius from the given one down to 0 around
            // the same point.
            for (int r = radius; r >= 0; r--)
            {
                Map.GetDestructionArea(new Vector2(x, y), r);
            }
        }

        static Color Pixel(int x, int y)
        {
            // destTex is a grid of 32-pixel tiles, 16 per row, so pixel (200, 100) lies in tile
            // 3·16 + 6 = 54 at (8, 4).
            return Hill.destTex[(y / 32) * 16 + x / 32].GetPixel(x % 32, y % 32);
        }

        [Fact]
        public void CraterClearsItsPixelsInBytesAndBlocks()
        {
            Load("GameScene");
            Crater(200, 100, 10);
            // (207, 107) is about 9.9 from the centre, inside radius 10, while (200, 88) is 12
            // away and stays ground.
            foreach (Vector2 cleared in new[] { new Vector2(200, 100), new Vector2(200, 106), new Vector2(191, 100), new Vector2(207, 107) })
            {
                Assert.Equal(1, Hill.bytes[(int)cleared.x, (int)cleared.y]);
                Assert.Equal(0, Pixel((int)cleared.x, (int)cleared.y).a);
            }
            Assert.Equal(0, Hill.bytes[200, 88]);
            Assert.Equal(1, Pixel(200, 88).a);
        }

        [Fact]
        public void HangingGroundFallsOneRowAPassKeepingItsColourAndKind()
        {
            Load("GameScene");
            Crater(300, 100, 8);
            int hole = Enumerable.Range(0, 120).Count(y => Hill.bytes[300, y] == 1);
            Color ground = Pixel(300, 119);
            int passes = 0;
            do
            {
                // Each pass moves the ground one row, so after the first, row 119 is empty and row
                // 118 is ground. Passes go on while emptySpace is set, so a hole of n cells takes
                // n + 1 passes, the last finding nothing to move, and the top colour ends at row
                // 119 − n.
                Map.UpdatePhysics(new Vector2(300, 100), 8);
                passes++;
                if (passes == 1)
                {
                    Assert.Equal(1, Hill.bytes[300, 119]);
                    Assert.Equal(0, Hill.bytes[300, 118]);
                }
            } while (Map.emptySpace);
            Assert.Equal(hole + 1, passes);
            Assert.Equal(0, Hill.bytes[300, 119 - hole]);
            Assert.Equal(ground, Pixel(300, 119 - hole));
            Assert.Equal(0, Pixel(300, 119 - hole + 1).a);
            Assert.DoesNotContain(1, Enumerable.Range(0, 120 - hole).Select(y => Hill.bytes[300, y]));
        }

        [Fact]
        public void RebuiltOutlineIsLowerAtACraterAndAShellRestsLowerThere()
        {
            Load("GameScene");
            Crater(200, 120, 15);
            TerrainGenerator terrain = Find("Terrain").GetComponent<TerrainGenerator>();
            // Both rebuild calls run before Top_Y_Coordinate is read. Column 300 keeps its top of
            // 119, while column 200 must sit at least 14 lower.
            terrain.BuildMesh();
            terrain.UpdateMesh();
            Assert.Equal(119, terrain.Top_Y_Coordinate[300]);
            Assert.True(terrain.Top_Y_Coordinate[200] < 106);
            float inCrater = RestingHeight(200);
            float elsewhere = RestingHeight(300);
            Assert.True(inCrater < elsewhere - 10, inCrater + " vs " + elsewhere);
        }

        static float RestingHeight(float x)
        {
            Transform grenade = Object.Instantiate(Player.Weapons[7], new Vector3(x, 200, 1), Quaternion.identity) as Transform;
            // A smoke shell that calls no air strike: one that never blasts.
            Object.DestroyImmediate(grenade.GetComponent<SmokeGranade>());
            Do("wait 3");
            Assert.True(grenade.rigidbody2D.velocity.magnitude < 0.5f);
            return grenade.position.y;
        }
    }
}
