using UnityEngine;


/// <summary>
/// Block the character can push; reports whether something sits against either side.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
public class Pushable : MonoBehaviour
{
    private Rigidbody2D m_Rigidbody2D;
    private BoxCollider2D m_BoxCollider2D;
    /// <summary>
    /// Gap in world units under which a neighbour counts as touching.
    /// </summary>
    private float distanceToWallToBeUnpushable = 0.1f;

	// Use this for initialization
	void Start ()
	{
		m_Rigidbody2D = GetComponent<Rigidbody2D>();
		m_BoxCollider2D = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public bool CanBePushedRight()
    {
        // Ray starts past the right edge at the block's bottom, so an obstacle only above the
        // bottom row is not seen.
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(m_BoxCollider2D.bounds.max.x + distanceToWallToBeUnpushable, m_BoxCollider2D.bounds.min.y), Vector2.right);

        // Pushable if nothing is hit or the hit lies beyond the ray start, itself 0.1 units past the
        // edge; a ray starting inside a collider hits it at distance 0.
        return !hit.collider || (hit.distance > 0f);
    }

    public bool CanBePushedLeft()
    {
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(m_BoxCollider2D.bounds.min.x - distanceToWallToBeUnpushable, m_BoxCollider2D.bounds.min.y), Vector2.left);
        return !hit.collider || (hit.distance > 0f);
    }
}
