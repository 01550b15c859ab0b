/*
 * Keeps a static list of live bomb transforms: CreateBomb spawns through the pool and adds one to
 * GameManager's bomb count, and LateUpdate drops bombs that fall below or drift beside the visible
 * area. GameManager clears the list around scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class BombManager : MonoBehaviour {
	
	public static List<Transform> bombs = new List<Transform>();

    [SerializeField]
    GameManager gm;

	public void CreateBomb(Vector2 pos){
		bombs.Add(GameObjectUtil.Instantiate(Resources.Load("Bomb") as GameObject, pos).transform);
        gm.bombCount++;
	}

	void LateUpdate(){
		float yLimit = 0;
		bool isVerticalCamera = true;
        float xLimit = 0;

		if (Camera.main.GetComponent<PanCamera> () != null) {
			isVerticalCamera = Camera.main.GetComponent<PanCamera> ().panVertically;
			if (!isVerticalCamera) {
				// With horizontal panning, bottomLimit is read into xLimit and yLimit stays 0.
				xLimit = Camera.main.GetComponent<PanCamera> ().bottomLimit;
				yLimit = 0;
            } else {
				yLimit = Camera.main.GetComponent<PanCamera>().bottomLimit;
				xLimit = 0;
			}
		} else {
			// Without a PanCamera, the limit is the world y of the screen's bottom edge.
			yLimit = Camera.main.ScreenToWorldPoint (new Vector2 (0, 0)).y;
		
		}
		for (int i = 0; i < bombs.ToArray ().Length; i++) {
            
			Transform[] items = bombs.ToArray ();
			// The factor 7 scales the whole limit; e.g. yLimit -5 and a sprite half-height of 0.25
			// cull below -36.75.
			if (items [i].gameObject.transform.position.y < (yLimit - items [i].GetComponent<SpriteRenderer> ().bounds.extents.y) * 7f) {
				bombs.Remove (items [i]);
				GameObjectUtil.Destroy (items [i].gameObject);
			}

            if (Mathf.Abs(items[i].gameObject.transform.position.x) > Mathf.Abs(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x + items[i].GetComponent<SpriteRenderer>().bounds.extents.x))
            {
                bombs.Remove(items[i]);
                GameObjectUtil.Destroy(items[i].gameObject);
            }

            // Destroyed Unity objects compare equal to null, so this drops entries whose bombs
            // were destroyed elsewhere.
            bombs.RemoveAll(item => item == null);
		}
	}

    public static void ClearObjectPools()
    {
        bombs.Clear();
    }
}
