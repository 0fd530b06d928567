/*
 * Maps terrain-texture coordinates to a block index on a 16-wide grid of 32-pixel blocks, plus an
 * offset inside that block, and passes them to TextureGenerationAndModification to delete, paint
 * or move pixels. GetDestructionArea deletes a circle outline, and the two physics methods move
 * pixels down one row into cells marked 1. ApplyTexture then runs once for each block touched
 * since ResetBlockData. The block fields hold only the last mapped position, so each texture call
 * must directly follow its own mapping call.
 */
using UnityEngine;

public class Mapping : MonoBehaviour {

	/// <summary>
	/// Holds the distinct touched block indices in first-touch order, with -1 in free slots;
	/// visitedBlockCount is one more than the number stored.
	/// </summary>
	private int[] BlocksVisit = new int[128];
	private int visitedBlockCount = 1;

	GameObject terrain;
	TerrainGenerator terrain_Script;
	TextureGenerationAndModification texture_Script;

	public Camera cameraHill;
	Vector3 mousePosition;
	int blockSize = 32;

	public int blockCalulatedIndex;
	public int x_RelativeToBlock;
	public int y_RelativeToBlock;
	int fixedRadius;
	int ApplyTextureCount;
	Vector2 Centre;
	public bool emptySpace;

	void Start () {
		terrain = GameObject.Find ("Terrain");
		terrain_Script = terrain.GetComponent<TerrainGenerator> ();
		texture_Script = terrain.GetComponent<TextureGenerationAndModification> ();

		ResetBlockData ();
	}

	void Update () {
	}

	/// <summary>
	/// Out-of-range positions change nothing, so the DeletePixels call that follows reuses the
	/// block and offset from the previous mapping.
	/// </summary>
	public void GetPosition(Vector3 Position){
		if (((int)Position.x < texture_Script.sourceTex.width) && 
			((int)Position.x >= 0) &&
			((int)Position.y >= 0) &&
			((int)Position.y <  texture_Script.sourceTex.height)) {
			// Marks the cell with 1, the value the physics passes look for below a cell that
			// moves.
			texture_Script.bytes [(int)Position.x, (int)Position.y] = 1;
			MappingBlock (Position);
		} 
	}

	void GetPhysicsPosition(Vector3 Position){
		MappingBlock (Position);
	}

	/// <summary>
	/// For example, position (70, 40) gives index 1*16+2 = 18 and offset (6, 8) inside that block.
	/// </summary>
	void MappingBlock(Vector3 Position){
		int block_Row = (int)Position.x / blockSize;
		int block_Column = (int) Position.y / blockSize;

		int block_X = block_Row * blockSize;
		int block_Y = block_Column * blockSize;

		blockCalulatedIndex = block_Column * 16 + block_Row;

		x_RelativeToBlock = (int)Position.x - block_X;
		y_RelativeToBlock = (int)Position.y - block_Y;

		VisitedBlocks (blockCalulatedIndex);
	}

	/// <summary>
	/// When the index is not found, i ends equal to visitedBlockCount, so the index goes into the
	/// first -1 slot. With a count of 1, the first block lands in slot 0 and the count becomes 2.
	/// </summary>
	void VisitedBlocks(int blockIndex){
		bool visited = false;
		int i = 0;
		for (i = 0; i < visitedBlockCount; i++) {
			if (BlocksVisit [i] == blockIndex) {
				visited = true;
				break;
			}
		}
		if (!visited) {	
			BlocksVisit [i - 1] = blockIndex;
			visitedBlockCount++;
		}
	}

	public void ResetBlockData(){
		for (int i = 0; i < 128; i++) {
			BlocksVisit [i] = -1;
		}
		visitedBlockCount = 1;
	}

	/// <summary>
	/// Integer midpoint circle starting from (0, R) with decision value 3-2R; y drops whenever p is
	/// not negative, and DeletedArea mirrors each point into all eight octants. For R = 2 it plots
	/// (0,2); p becomes 5 and it plots (1,2); p becomes 11 with y at 1, leaving the final call for
	/// (2,1). Only the outline is deleted.
	/// </summary>
	void MidPointCircleAlgo(Vector2 Centre, int Radius){
		int x = 0;
		int y = Radius;
		int p = 0;
		GetPosition (new Vector3 (Centre.x + x, Centre.y + y, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		p = 3 - 2 * Radius;
		while (x <= y) {
			DeletedArea (x, y, Centre);
			if (p < 0) {
				p = p + 4 * x + 6;
			} else {
				p = p + 4 * (x - y) + 10;
				y--;
			}
			x++;
		}
		DeletedArea (x, y, Centre);
	}

	void DeletedArea(int x, int y, Vector2 Centre){
		GetPosition (new Vector3 (Centre.x + x, Centre.y + y, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x + x, Centre.y - y, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x - x, Centre.y + y, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x - x, Centre.y - y, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x + y, Centre.y + x, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x - y, Centre.y + x, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x + y, Centre.y - x, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
		GetPosition (new Vector3 (Centre.x - y, Centre.y - x, 1));
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
	}

	public void GeneratedArea(Color Pixel){
		texture_Script.GeneratePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock, Pixel);
	}

	/// <summary>
	/// Rows are scanned bottom up from Centre.y-R, and columns from Centre.x-R to Centre.x+R-1.
	/// Once a cell moves into row i-1, the cell above it sees row i as 1 and follows, so each pass
	/// lowers a column by one row.
	/// </summary>
	public void UpdatePhysics(Vector2 Centre, int Radius){
		emptySpace = false;
		int Highest_Y = 0;
		for (int i = (int)Centre.x - Radius; i < ((int)Centre.x + Radius); i++) {
			try {
				if (i >= 0 && i < texture_Script.sourceTex.width) {
					if (terrain_Script.Top_Y_Coordinate [i] > Highest_Y) {
						Highest_Y = terrain_Script.Top_Y_Coordinate [i];
					}
				}
			} catch (System.Exception) {
				print (i);
			}
		}
		for (int i = ((int)Centre.y - Radius); i <= texture_Script.sourceTex.height; i++) {
			for (int j = ((int)Centre.x - Radius); j < ((int)Centre.x + Radius); j++) {
				if ((j > 0) && (i > 0) &&
					(j < texture_Script.sourceTex.width && i < texture_Script.sourceTex.height)
					) {
					if (texture_Script.bytes [j, i] == 0 || texture_Script.bytes [j, i] == 2) {
						if (texture_Script.bytes [j, i - 1] == 1) {
							// A 0 cell leaves 0 in the row below, while a 2 cell carries its 2
							// down; the upper cell becomes 1 in both cases.
							if (texture_Script.bytes [j, i] == 0) {
								texture_Script.bytes [j, i] = 1;
								texture_Script.bytes [j, i - 1] = 0;
							} else {
								texture_Script.bytes [j, i] = 1;
								texture_Script.bytes [j, i - 1] = 2;
							}
							GetPhysicsPosition (new Vector3 (j, i, 1));
							// The colour is read before the second mapping call overwrites the
							// block fields. If i-1 lies in the block below, both blocks are
							// recorded for ApplyTexture.
							Color Pixel = texture_Script.destTex [blockCalulatedIndex].GetPixel (x_RelativeToBlock, y_RelativeToBlock);
							texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
							GetPhysicsPosition (new Vector3 (j, i - 1, 1));
							texture_Script.destTex [blockCalulatedIndex].SetPixel (x_RelativeToBlock, y_RelativeToBlock, Pixel);
							emptySpace = true;
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Performs the same one-row move over the full width, limited to rows up to Highest_Y+2 taken
	/// from Top_Y_Coordinate. Here a moved cell always leaves 0 behind, so the value 2 is not
	/// carried down.
	/// </summary>
	public void UpdatePhysics_Digging(){
		emptySpace = false;
		int Highest_Y = 0;
		for (int i = 0; i < texture_Script.sourceTex.width; i++) {
			try {
				if (i >= 0 && i < texture_Script.sourceTex.width) {
					if (terrain_Script.Top_Y_Coordinate [i] > Highest_Y) {
						Highest_Y = terrain_Script.Top_Y_Coordinate [i];
					}
				}
			} catch (System.Exception) {
				print (i);
			}
		}
		for (int i = 0; i <= Highest_Y+2; i++) {
			for (int j = 0; j < texture_Script.sourceTex.width; j++) {
				if ((j > 0) && (i > 0) &&
					(j < texture_Script.sourceTex.width && i < texture_Script.sourceTex.height)
				) {
					if (texture_Script.bytes [j, i] == 0 || texture_Script.bytes [j, i] == 2) {
						if (texture_Script.bytes [j, i - 1] == 1) {
							texture_Script.bytes [j, i] = 1;
							texture_Script.bytes [j, i - 1] = 0;
							GetPhysicsPosition (new Vector3 (j, i, 1));
							Color Pixel = texture_Script.destTex [blockCalulatedIndex].GetPixel (x_RelativeToBlock, y_RelativeToBlock);
							texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
							GetPhysicsPosition (new Vector3 (j, i - 1, 1));
							texture_Script.destTex [blockCalulatedIndex].SetPixel (x_RelativeToBlock, y_RelativeToBlock, Pixel);
							emptySpace = true;
						}
					}
				}
			}
		}
	}
		
	public void GetDestructionArea(Vector2 centre, int radius){
		Centre = centre;
		MidPointCircleAlgo (centre, radius);
		texture_Script.DeletePixels (blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
	}

	public void ApplyTexture(){
		for (int i = 0; i < visitedBlockCount - 1; i++) {
			texture_Script.ApplyTexture (BlocksVisit [i]);
		}
	}
}
