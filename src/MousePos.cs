    /*
     * Carves circular craters into the terrain bitmap and then lets the pixels above a crater
     * fall, working through the TerrainGenerator and TextureGenerationAndModification components
     * on the Terrain object. The bitmap texture_Script.bytes is indexed by whole-texture pixel,
     * while the drawn textures are 64x64 blocks, 16 per row. MappingBlock therefore turns each
     * pixel into a block index and local coordinates before DeletePixels, GetPixel or SetPixel.
     * Each touched block is recorded once in BlocksVisit, so only those blocks get their texture
     * applied. While updatePhysics is set, Update runs one settling pass per frame and, once a
     * pass moves nothing, rebuilds the mesh and clears the block list.
     */
    using UnityEngine;

public class MousePos : MonoBehaviour
{
    GameObject terrain;
    TerrainGenerator terrain_Script;
    TextureGenerationAndModification texture_Script;
    public Camera cameraHill;
    Vector3 mousePosition;

    public int blockCalulatedIndex;
    public int x_RelativeToBlock,y_RelativeToBlock;
    /// <summary>
    /// Distinct block indices touched since the last reset; unused slots hold -1, and the first
    /// visitedBlockCount - 1 slots are filled.
    /// </summary>
    int[] BlocksVisit = new int[128];
    int visitedBlockCount = 1;
    Vector2 Centre;
    int Radius,fixedRadius;
    bool updatePhysics,emptySpace;
    int ApplyTextureCount;

    // Use this for initialization
    void Start()
    {
        terrain = GameObject.Find("Terrain");
        terrain_Script = terrain.GetComponent<TerrainGenerator>();
        texture_Script = terrain.GetComponent<TextureGenerationAndModification>();
        ResetBlockData();
    }

    // Update is called once per frame
    void Update()
    {
        if(updatePhysics)
        {
            UpdatePhysics(Centre,fixedRadius);
            ApplyTexture();
            // emptySpace is true when the pass just run moved at least one pixel, so another pass
            // follows on the next frame.
            if(!emptySpace)
            {
                updatePhysics = false;
                terrain_Script.BuildMesh();
                terrain_Script.UpdateMesh();
                ResetBlockData();
            }
        }
    }

    /// <summary>
    /// Marks an in-range pixel as 1 in the bitmap and maps it to its block and local coordinates
    /// for DeletePixels; otherwise the block fields keep their last values.
    /// </summary>
    void GetPosition(Vector3 Position)
    {
        if((int)Position.x >= 0 && (int)Position.x < texture_Script.sourceTex.width &&
           (int)Position.y >= 0 && (int)Position.y < texture_Script.sourceTex.height)
        {
            texture_Script.bytes[(int)Position.x,(int)Position.y] = 1;
            MappingBlock(Position);
        }
    }


    void GetPhysicsPosition(Vector3 Position)
    {
        MappingBlock(Position);
    }

    void MappingBlock(Vector3 Position)
    {
        // Example: pixel (130, 70) lies in block column 2 and row 1, so its index is 1 * 16 + 2 =
        // 18 and its local position is (2, 6).
        int x_BlockNo = (int)Position.x /64;
        int y_BlockNo = (int)Position.y /64;
        int x = x_BlockNo * 64;
        int y = y_BlockNo * 64;
        blockCalulatedIndex = y_BlockNo *16 + x_BlockNo;
        x_RelativeToBlock = (int)Position.x;
        y_RelativeToBlock = (int)Position.y;
        x_RelativeToBlock -= x;
        y_RelativeToBlock -= y;
        VisitedBlocks(blockCalulatedIndex);
    }

    void VisitedBlocks(int blockIndex)
    {
        bool visited = false;
        // The search also reads slot visitedBlockCount - 1, which still holds -1 until it is
        // filled. Example: visiting 18, 18, 19 leaves BlocksVisit as 18, 19 with visitedBlockCount
        // 3.
        for(int i=0; i<visitedBlockCount; i++)
        {
            if(BlocksVisit[i] == blockIndex)
            {
                visited = true;
                break;
            }
        }
        if(!visited)
        {
            BlocksVisit[visitedBlockCount -1] = blockIndex;
            visitedBlockCount++;
        }
    }

    void ResetBlockData()
    {
        for(int i=0; i< 128;i++)
        {
            BlocksVisit[i] = -1;
        }
        visitedBlockCount = 1;
    }

    /// <summary>
    /// Midpoint circle. p = 3 - 2 * Radius is the decision value: while it is not positive only x
    /// advances, otherwise y also steps inward. For Radius 3 the octant points are (0,3), (1,3) and
    /// (2,2), p goes -3, 3, 5, 15, and DeletedArea mirrors each point into eight pixels.
    /// </summary>
    void MidPointCircleAlgo(Vector2 Centre, int Radius)
    {
        int x = 0;
        int y = Radius;
        int p = 0;
        GetPosition(new Vector3(Centre.x + x, Centre.y + y, 1));
        texture_Script.DeletePixels(blockCalulatedIndex,x_RelativeToBlock,y_RelativeToBlock);
        p = 3 - 2 * Radius;
        while (x <= y)
        {
            DeletedArea(x,y);
            if (p <= 0)
            {
                p = p + 4 * x + 6;
            }
            else
            {
                p = p + 4 * (x - y) + 10;
                y--;
            }
            x++;
        }
    }

    void DeletedArea(int x, int y)
    {
        GetPosition(new Vector3(Centre.x + x, Centre.y + y, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x + x, Centre.y - y, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x - x, Centre.y + y, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x - x, Centre.y - y, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x + y, Centre.y + x, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x - y, Centre.y + x, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x + y, Centre.y - x, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
        GetPosition(new Vector3(Centre.x - y, Centre.y - x, 1));
        texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
    }

    /// <summary>
    /// One settling pass over the columns within Radius of Centre, from Radius rows below the
    /// centre up to the top of the texture. A byte of 1 below a 0 or 2 swaps upward, while the
    /// colour at (x, y) is copied down to (x, y - 1). Rows are scanned upward, so a 1 moved into
    /// row y is tested again at row y + 1; it can climb the whole column in one pass, and that
    /// shifts the pixels above it down one row.
    /// </summary>
    void UpdatePhysics(Vector2 Centre,int Radius)
    {
        emptySpace = false;
        for(int y = (int)Centre.y - Radius; y < texture_Script.sourceTex.height; y++)
        {
            for(int x = (int)Centre.x - Radius; x < (int)Centre.x + Radius; x++)
            {
                // Skips column 0 and row 0, which also keeps the y - 1 read in range, and columns
                // past the texture's right edge.
                if(x > 0 && y > 0 && x < texture_Script.sourceTex.width)
                {
                    if(texture_Script.bytes[x, y] == 0 || texture_Script.bytes[x, y] == 2)
                    {
                        if(texture_Script.bytes[x, y - 1] == 1)
                        {
                            texture_Script.bytes[x, y] = 1;
                            texture_Script.bytes[x, y - 1] = 0;
                            GetPhysicsPosition(new Vector3(x, y, 1));
                            // The colour is read before DeletePixels clears (x, y). It is then
                            // written one row lower after the mapping is recomputed for y - 1,
                            // which may fall in a different block.
                            Color color = texture_Script.destTex[blockCalulatedIndex].GetPixel(x_RelativeToBlock,y_RelativeToBlock);
                            texture_Script.DeletePixels(blockCalulatedIndex, x_RelativeToBlock, y_RelativeToBlock);
                            GetPhysicsPosition(new Vector3(x, y-1, 1));
                            texture_Script.destTex[blockCalulatedIndex].SetPixel(x_RelativeToBlock, y_RelativeToBlock,color);
                            emptySpace = true;
                        }
                    }
                }
            }
        }
    }

    void ApplyTexture()
    {
        // Only the first visitedBlockCount - 1 slots hold block indices.
        for(int i = 0 ;i < visitedBlockCount-1; i++)
        {
            texture_Script.ApplyTexture(BlocksVisit[i]);
        }
    }
}
