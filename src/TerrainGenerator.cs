using UnityEngine;

/// <summary>
/// Keeps the height of each column's top ground pixel and gives the terrain's collider the
/// outline along those tops, closed along the bottom.
/// </summary>
public class TerrainGenerator : MonoBehaviour {

	public int[] Top_Y_Coordinate;
	TextureGenerationAndModification texture_Script;
	PolygonCollider2D terrainCollider;

	void Start () {
		texture_Script = GetComponent<TextureGenerationAndModification> ();
		terrainCollider = GetComponent<PolygonCollider2D> ();
		BuildMesh ();
		UpdateMesh ();
	}

	/// <summary>
	/// A column with no ground gets -1.
	/// </summary>
	public void BuildMesh () {
		int width = texture_Script.sourceTex.width;
		Top_Y_Coordinate = new int[width];
		for (int x = 0; x < width; x++) {
			Top_Y_Coordinate [x] = -1;
			for (int y = texture_Script.sourceTex.height - 1; y >= 0; y--) {
				if (texture_Script.bytes [x, y] != 1) {
					Top_Y_Coordinate [x] = y;
					break;
				}
			}
		}
	}

	public void UpdateMesh () {
		int width = Top_Y_Coordinate.Length;
		Vector2[] outline = new Vector2[width + 2];
		for (int x = 0; x < width; x++) {
			// The top edge of the column's highest ground pixel.
			outline [x] = new Vector2 (x, Top_Y_Coordinate [x] + 1);
		}
		outline [width] = new Vector2 (width - 1, 0);
		outline [width + 1] = new Vector2 (0, 0);
		terrainCollider.points = outline;
	}
}
