/*
 * On each left click or tap, casts a zero-length ray at the pointer's world position against the
 * Player layer and tells a hit DalyChalangePlayer to fire trash.
 */
using UnityEngine;

public class MouseHitPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 10, LayerMask.GetMask("Player"));
            if (hit.collider != null)
            {

                DalyChalangePlayer player = hit.collider.gameObject.transform.GetComponent<DalyChalangePlayer>();

                if (player)
                {

                    player.FireTrash();
                }
            }
        }

    }
}
