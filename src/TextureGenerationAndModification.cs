using UnityEngine;

/// <summary>
/// Holds the hill: which pixels are ground (bytes) and its picture cut into 32x32 blocks, 16 to a
/// row, that Mapping carves and repaints.
/// </summary>
public class TextureGenerationAndModification : MonoBehaviour {

	public Texture2D sourceTex;
	/// <summary>
	/// 1 where the hill is clear (air), 0 where it is ground, 2 where ground was painted back.
	/// </summary>
	public int[,] bytes;
	public Texture2D[] destTex;
	int blockSize = 32;
	int blocksInRow = 16;

	// Prepared in Awake, so Mapping and TerrainGenerator find it ready in their Start.
	void Awake () {
		if (LevelSelection.Hill != null) {
			sourceTex = LevelSelection.Hill;
		}
		if (LevelSelection.BGImage != null) {
			GameObject.Find ("BG").GetComponent<SpriteRenderer> ().sprite = LevelSelection.BGImage;
		}
		bytes = new int[sourceTex.width, sourceTex.height];
		int rows = (sourceTex.height + blockSize - 1) / blockSize;
		destTex = new Texture2D[rows * blocksInRow];
		for (int i = 0; i < destTex.Length; i++) {
			destTex [i] = new Texture2D (blockSize, blockSize);
		}
		for (int x = 0; x < sourceTex.width; x++) {
			for (int y = 0; y < sourceTex.height; y++) {
				Color pixel = sourceTex.GetPixel (x, y);
				bytes [x, y] = pixel.a == 0 ? 1 : 0;
				destTex [(y / blockSize) * blocksInRow + x / blockSize].SetPixel (x % blockSize, y % blockSize, pixel);
			}
		}
		for (int i = 0; i < destTex.Length; i++) {
			destTex [i].Apply ();
		}
	}

	public void DeletePixels (int block, int x, int y) {
		destTex [block].SetPixel (x, y, Color.clear);
	}

	public void GeneratePixels (int block, int x, int y, Color colour) {
		destTex [block].SetPixel (x, y, colour);
		bytes [(block % blocksInRow) * blockSize + x, (block / blocksInRow) * blockSize + y] = 2;
	}

	public void ApplyTexture (int block) {
		destTex [block].Apply ();
	}
}
