/*
 * Models a horizontal platform that covers width grid cells starting at (x, y), with a
 * line-segment collider along its bottom edge in world coordinates taken from PathClass. Shelves
 * are registered in the static list all through Add. The first Add after a Clear also seeds fixed
 * spawner shelves and records their nodes in Node.endNodes and Node.startNodes. The three-argument
 * constructor creates one Node per covered cell.
 */
using System.Collections;
using TorreNor;
using UnityEngine;

public class Shelf
{
    private Segment _collider;

    public int x;
    public int y;
    public int width;

    /// <summary>
    /// Null until the first Add and again after Clear; holds Shelf objects in insertion order.
    /// </summary>
    public static ArrayList all = null;

    public Shelf( int x, int y, int width, bool mustGenerateNodes )
    {
        this.x = x;
        this.y = y;
        this.width = width;

        if ( mustGenerateNodes )
        {
            for ( int i = 0; i < width; i++ )
                Node.Add( new Node( x + i, y, this ) );
        }

        // Runs from the left edge of cell x to the left edge of cell x + width, which is the right
        // edge of the last cell; x 3, width 2 covers cells 3 and 4.
        _collider = new Segment( new Vector2( PathClass.XToCellLeftX( this.x ), PathClass.YToCellBottomY( this.y ) ), new Vector2( PathClass.XToCellLeftX( this.x + this.width ), PathClass.YToCellBottomY( this.y ) ) );
    }
    
    public Shelf( int x, int y, int width ) : this( x, y, width, true ) { }
    
    public override string ToString()
    {
        return "Shelf(x = " + x + ", y = " + y + ", width = " + width + ")";
    }

    public IntersectResult IsCollision( Circle circle )
    {
        IntersectResult intersect = IntersectResult.noExist;


        // Only circles centered at or above the segment's height are tested; lower ones report
        // noExist without a check.
        if ( circle.center.y >= _collider.center.y )
            intersect = CollisionClass.GetIntersect( circle, _collider );

        return intersect;
    }
    public IntersectResult IsCollision( Segment segment )
    {
        return CollisionClass.GetIntersect( segment, _collider );
    }

    public static Shelf Add( Shelf shelf )
    {
        // The nested Add calls find all already non-null, so seeding runs once and the fixed
        // shelves come before the caller's shelf in the list.
        if ( all == null )
        {
            all = new ArrayList();

            // Спаунер чужих
            Shelf tempShelf = Shelf.Add( new Shelf( 2, 4, 1, false ) );
            Node.endNodes[0] = Node.Add( new Node( 2, 4, tempShelf ) );
            tempShelf = Shelf.Add( new Shelf( 2, 6, 1, false ) );
            Node.endNodes[1] = Node.Add( new Node( 2, 6, tempShelf ) );


            // Спаунер своих
            tempShelf = Shelf.Add( new Shelf( 11, 2, 2, false ) );
            Node.Add( new Node( 11, 2, tempShelf ) );
            Node.startNodes[0] = Node.Add( new Node( 12, 2, tempShelf ) );
            tempShelf = Shelf.Add( new Shelf( 11, 4, 2, false ) );
            Node.Add( new Node( 11, 4, tempShelf ) );
            Node.startNodes[1] = Node.Add( new Node( 12, 4, tempShelf ) );
            tempShelf = Shelf.Add( new Shelf( 11, 6, 2, false ) );
            Node.Add( new Node( 11, 6, tempShelf ) );
            Node.startNodes[2] = Node.Add( new Node( 12, 6, tempShelf ) );
        }

        all.Add( shelf );

        return shelf;
    }

    /// <summary>
    /// Leaving all as null makes the next Add seed the spawner shelves again.
    /// </summary>
    public static void Clear()
    {
        if ( all != null )
        {
            for ( int i = 0; i < all.Count; i++ )
                all[i] = null;

            all = null;
        }
    }
}
