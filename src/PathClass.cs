using TorreNor;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Builds the level's shelves from GameLogic.shelfPositions and converts between grid cells and
/// world positions; a single scene instance is reached through the static _this.
/// </summary>
public class PathClass : MonoBehaviour
{
    const float D_Y = 40f;

    public GameObject shelfPrefab;
    static PathClass _this;
    static GameObject _container;

    #region private functions
    /// <summary>
    /// Registers a Shelf (which also adds its path nodes) and creates a GameObject whose mesh is
    /// split into width*2 quads, two per cell, each picking a random tile from the texture.
    /// </summary>
    GameObject AddAndSetupShelf( int x, int y, int width )
    {
        Shelf.Add( new Shelf( x, y, width ) );

        GameObject shelfGO = (GameObject)GameObject.Instantiate( shelfPrefab );
        // The x argument x + 0.5*width - 0.5 is the centre of the run of cells: for x = 3, width =
        // 2 it gives 3.5, halfway between cells 3 and 4.
        shelfGO.transform.position = XYToCellBottom( x + 0.5f * width - 0.5f, y ) + new Vector3( 0, -0.7125f * CONST.CELL_SIZE.y, 0.9f );
        shelfGO.transform.localScale = new Vector3( CONST.CELL_SIZE.x * width, CONST.CELL_SIZE.y * 0.8f, 1f );
        shelfGO.transform.parent = _container.transform;

        Mesh mesh = new Mesh();
        // Four vertices and six triangle indices per quad; the quads share no vertices, so each
        // can carry its own UVs.
        Vector3[] vertices = new Vector3[width * 2 * 4];
        Vector2[] uv = new Vector2[width * 2 * 4];
        int[] triangles = new int [width * 2 * 6];

        float top = 1f;
        float bottom = 0f;
        // k is the width of one quad in mesh space, which spans -0.5..0.5 before localScale
        // stretches it to CELL_SIZE.x * width.
        float k = 1f / ( width * 2 );
        for ( int i = 0; i < width * 2; i++ )
        {
            if ( i == 0 )
            {
                // The first quad starts 0.2 of a quad further left so the shelf end sticks out
                // past the cell edge.
                vertices[i * 4] = new Vector3( ( ( i - 0.2f ) * k - 0.5f ), bottom, 0 );
                vertices[i * 4 + 1] = new Vector3( ( ( i - 0.2f ) * k - 0.5f ), top, 0 );
                vertices[i * 4 + 2] = new Vector3( ( ( i + 1f ) * k - 0.5f ), top, 0 );
                vertices[i * 4 + 3] = new Vector3( ( ( i + 1f ) * k - 0.5f ), bottom, 0 );

                // End pieces have two tiles and pick one at random.
                if ( Random.value > 0.5f )
                {
                    uv[i * 4] = new Vector2( 0, 0.5f );
                    uv[i * 4 + 1] = new Vector2( 0, 1 );
                    uv[i * 4 + 2] = new Vector2( 0.375f, 1 );
                    uv[i * 4 + 3] = new Vector2( 0.375f, 0.5f );
                }
                else
                {
                    uv[i * 4] = new Vector2( 1f, 0 );
                    uv[i * 4 + 1] = new Vector2( 1, 0.5f );
                    uv[i * 4 + 2] = new Vector2( 0.625f, 0.5f );
                    uv[i * 4 + 3] = new Vector2( 0.625f, 0 );

                }
            }
            else
                if ( i == width * 2 - 1 )
                {
                    // The last quad is widened by 0.2 of a quad to the right, matching the
                    // overhang on the left end.
                    vertices[i * 4] = new Vector3( i * k - 0.5f, bottom, 0 );
                    vertices[i * 4 + 1] = new Vector3( i * k - 0.5f, top, 0 );
                    vertices[i * 4 + 2] = new Vector3( ( i + 1.2f ) * k - 0.5f, top, 0 );
                    vertices[i * 4 + 3] = new Vector3( ( i + 1.2f ) * k - 0.5f, bottom, 0 );

                    if ( Random.value > 0.5f )
                    {
                        uv[i * 4] = new Vector2( 0.625f, 0 );
                        uv[i * 4 + 1] = new Vector2( 0.625f, 0.5f );
                        uv[i * 4 + 2] = new Vector2( 1, 0.5f );
                        uv[i * 4 + 3] = new Vector2( 1, 0 );
                    }
                    else
                    {
                        uv[i * 4] = new Vector2( 0.375f, 0.5f );
                        uv[i * 4 + 1] = new Vector2( 0.375f, 1f );
                        uv[i * 4 + 2] = new Vector2( 0, 1f );
                        uv[i * 4 + 3] = new Vector2( 0, 0.5f );
                    }
                }
                else
                {
                    vertices[i * 4] = new Vector3( ( i * k - 0.5f ), bottom, 0 );
                    vertices[i * 4 + 1] = new Vector3( ( i * k - 0.5f ), top, 0 );
                    vertices[i * 4 + 2] = new Vector3( ( i + 1 ) * k - 0.5f, top, 0 );
                    vertices[i * 4 + 3] = new Vector3( ( i + 1 ) * k - 0.5f, bottom, 0 );

                    // l is 0..3; Random.value can return 1, which is kept on the last middle tile.
                    int l = Mathf.Min( Mathf.FloorToInt( Random.value * 4 ), 3 );

                    if ( Random.value > 0.5f )
                    {
                        // Middle tiles are 0.3125 wide: l = 0,1 sit in the top half starting at u
                        // = 0.375, and l = 2,3 sit in the bottom half starting at u = 0 (2*0.3125
                        // - 0.625).
                        uv[i * 4] = new Vector2( l * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 0.5f : 0 );
                        uv[i * 4 + 1] = new Vector2( l * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 1 : 0.5f );
                        uv[i * 4 + 2] = new Vector2( ( l + 1 ) * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 1 : 0.5f );
                        uv[i * 4 + 3] = new Vector2( ( l + 1 ) * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 0.5f : 0 );
                    }
                    else
                    {
                        // The same tile with its u range swapped, which mirrors it horizontally.
                        uv[i * 4] = new Vector2( ( l + 1 ) * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 0.5f : 0 );
                        uv[i * 4 + 1] = new Vector2( ( l + 1 ) * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 1 : 0.5f );
                        uv[i * 4 + 2] = new Vector2( l * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 1 : 0.5f );
                        uv[i * 4 + 3] = new Vector2( l * 0.3125f + ( l >= 2 ? -0.625f : 0.375f ), l < 2 ? 0.5f : 0 );
                    }
                }

            // Two triangles per quad, (0,1,2) and (2,3,0), wound in the same order as the vertex
            // layout.
            triangles[i * 6] = i * 4;
            triangles[i * 6 + 1] = i * 4 + 1;
            triangles[i * 6 + 2] = i * 4 + 2;
            triangles[i * 6 + 3] = i * 4 + 2;
            triangles[i * 6 + 4] = i * 4 + 3;
            triangles[i * 6 + 5] = i * 4;
        }

        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;

        shelfGO.GetComponent<MeshFilter>().mesh = mesh;

        return shelfGO;
    }
    #endregion

    public void Awake() 
    {
        _this = this;
    }
    
    public void OnDestroy() 
    {
        _this = null;
    }
    
    /// <summary>
    /// Does nothing if no PathClass exists in the scene.
    /// </summary>
    public static void Clear()
    {
        if ( _this == null )
            return;

        if ( _container != null )
        {
            // Destroy is deferred to the end of the frame, so the old container and the new one
            // from Generate exist together for that frame.
            Destroy( _container );
        }
    }

    /// <summary>
    /// Returns false when no PathClass instance exists. Shelf and Node lists are cleared before
    /// rebuilding so that Node.Analyze only sees the shelves of this level.
    /// </summary>
    public static bool Generate()
    {
        if ( _this == null )
            return false;

        Clear();

        _container = new GameObject( "Shelfs" );
        _container.transform.parent = _this.transform;

        // Shelf.Clear sets the list to null, so the next Add re-creates the fixed spawner shelves
        // and their nodes after Node.Clear has run.
        Shelf.Clear();
        Node.Clear();

        foreach ( ShelfPosition sh in GameLogic.shelfPositions )
        {
            _this.AddAndSetupShelf( sh.x, sh.y, sh.width );
        }

        Node.Analyze();

        return true;
    }

    public void Update() 
    {

    }

    #region функции для работы с позиционированием
    /// <summary>
    /// Перевод координат из координат сетки в Vector3, указывая центр объекта клетки
    /// </summary>
    /// <param name="node">Ссылка на Node</param>
    public static Vector3 NodeToCellCenter( Node node )
    {
        return new Vector3( XToCellCenterX( node.x ), YToCellCenterY( node.y ), 0 );
    }

    /// <summary>
    /// Перевод координат из координат сетки в Vector3, указывая середину нижней стороны объекта клетки
    /// </summary>
    /// <param name="node">Ссылка на Node</param>
    public static Vector3 NodeToCellBottom( Node node )
    {
        return new Vector3( XToCellCenterX( node.x ), YToCellBottomY( node.y ), 0 );
    }

    /// <summary>
    /// Перевод координат из координат сетки в Vector3, указывая центр объекта клетки
    /// </summary>
    public static Vector3 XYToCellCenter( float x, float y )
    {
        return new Vector3( XToCellCenterX( x ), YToCellCenterY( y ), 0 );
    }

    /// <summary>
    /// Перевод координат из координат сетки в Vector3, указывая середину нижней стороны объекта клетки
    /// </summary>
    public static Vector3 XYToCellBottom( float x, float y )
    {
        return new Vector3( XToCellCenterX( x ), YToCellBottomY( y ), 0 );
    }
    /// <summary>
    /// Перевод координат сетки в координату левого угла клетки
    /// </summary>
    public static float XToCellLeftX( float x )
    {
        return XToCellCenterX( x - 0.5f );
    }

    /// <summary>
    /// Перевод координат сетки в координату центра клетки
    /// </summary>
    public static float XToCellCenterX( float x )
    {
        // Grid column 5.5 maps to world x = 0, so the grid is centred horizontally on the origin.
        return ( x - 5.5f ) * CONST.CELL_SIZE.x;
    }

    /// <summary>
    /// Перевод координат сетки в координату правого угла клетки
    /// </summary>
    public static float XToCellRightX( float x )
    {
        return XToCellCenterX( x + 0.5f );
    }

    /// <summary>
    /// Перевод координат сетки в координату нижнего угла клетки
    /// </summary>
    public static float YToCellBottomY( float y )
    {
        return YToCellCenterY( y + 0.5f );
    }

    /// <summary>
    /// Перевод координат сетки в координату центра клетки, т.е. выход равен CONST.CELL_SIZE.y * (4 - y) - 20  ( -60, -20, 20, 60)
    /// </summary>
    public static float YToCellCenterY( float y )
    {
        // Grid y grows downward: row 3.5 maps to world y = 0, and larger y gives smaller world y.
        return ( 3.5f - y ) * CONST.CELL_SIZE.y;
    }

    /// <summary>
    /// Перевод координат сетки в координату верхнего угла клетки
    /// </summary>
    public static float YToCellTopY( float y )
    {
        return YToCellCenterY( y - 0.5f );
    }

    /// <summary>
    /// Перевод координаты в игровом мире в координату сетки X
    /// </summary>
    public static float CellCenterXToX( float x )
    {
        // Inverse of XToCellCenterX: world 0 gives 5.5.
        return 5.5f + x / CONST.CELL_SIZE.x;
    }

    /// <summary>
    /// Перевод координаты в игровом мире в координату сетки Y
    /// </summary>
    public static float CellCenterYToY( float y )
    {
        return 3.5f - y / CONST.CELL_SIZE.y;
    }
    /// <summary>
    /// Прсчитывает координату точки в определенный момент времени по закону параболы.
    /// </summary>
    public static Vector3 CalculatePositionParabola( Vector3 startPosition, Vector3 startVelocity, float time )
    {
        // p = p0 + v*t + 0.5*g*t^2, written as (v + 0.5*g*t)*t.
        Vector3 deltaVector = ( startVelocity + 0.5f * CONST.GRAVITY * time ) * time;

        return startPosition + deltaVector;
    }

    /// <summary>
    /// Просчитывает координату точки в определенный момент времени по закону линии.
    /// </summary>
    public static Vector3 CalculatePositionLine( Vector3 startPosition, Vector3 startVelocity, float time )
    {
        Vector3 deltaVector = startVelocity * time;

        return startPosition + deltaVector;
    }
    #endregion
}
