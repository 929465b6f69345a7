using UnityEngine;

/// <summary>
/// Box tests on centred boxes (a centre and a full size), x and y only. Collider answers with one
/// of three values in rising order, so callers may also test "> OUT" for overlapping and "< OUT"
/// for apart.
/// </summary>
public class Pos
{
    // The boxes are apart.
    const int APART = 0;
    // The boxes only touch along an edge.
    public const int OUT = 1;
    // The boxes overlap.
    public const int COLLIDE = 2;

    /// <summary>
    /// True when the point lies inside the box or on its edge.
    /// </summary>
    public static bool Contains(Vector3 centre, Vector3 size, Vector3 point)
    {
        return Mathf.Abs(point.x - centre.x) <= size.x / 2 && Mathf.Abs(point.y - centre.y) <= size.y / 2;
    }

    public static int Collider(Vector3 centreA, Vector3 sizeA, Vector3 centreB, Vector3 sizeB)
    {
        return Compare(Mathf.Abs(centreA.x - centreB.x), (sizeA.x + sizeB.x) / 2,
                       Mathf.Abs(centreA.y - centreB.y), (sizeA.y + sizeB.y) / 2);
    }

    /// <summary>
    /// The beam is a sprite turned 90 degrees, so it lies flat and sweeps right along its row. Its
    /// longer side is taken as its length along x and its shorter side as its thickness along y,
    /// whichever way its bounds report the turn. A zombie is hit when its box overlaps that flat
    /// band; just touching does not count.
    /// </summary>
    public static int LightCollider(Vector3 beamCentre, Vector3 beamSize, Vector3 enemyCentre, Vector3 enemySize)
    {
        float length = System.Math.Max(beamSize.x, beamSize.y);
        float thickness = System.Math.Min(beamSize.x, beamSize.y);
        bool hit = Mathf.Abs(beamCentre.x - enemyCentre.x) < (length + enemySize.x) / 2
                && Mathf.Abs(beamCentre.y - enemyCentre.y) < (thickness + enemySize.y) / 2;
        return hit ? COLLIDE : APART;
    }

    // dx and dy are the distances between the centres, reachX and reachY the distances at which
    // the boxes start to touch.
    static int Compare(float dx, float reachX, float dy, float reachY)
    {
        if (dx > reachX || dy > reachY)
        {
            return APART;
        }
        if (dx == reachX || dy == reachY)
        {
            return OUT;
        }
        return COLLIDE;
    }
}
