/*
 * Turns the first touch on screen into game input. Starting a touch adds one to a saved touch
 * count, and dragging pans the main camera. Releasing a touch above the drop bar, and not on a
 * UI-tagged collider, spawns a bomb effect and a bomb at that point.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour {
	private Vector3 lastPosition;
	public PanCamera mc;

	private bool firstTouch;

	[SerializeField]
	private BombManager bm;

	[SerializeField]
	private GameUIManager guim;
	// Use this for initialization
	void Start () {
		lastPosition = Input.mousePosition;
		mc = GameObject.Find ("Main Camera").GetComponent<PanCamera> ();
		guim = GetComponent<GameUIManager> ();
		firstTouch = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			// A 2D raycast with zero direction works as a point test and returns the collider
			// under the touch, if there is one.
			RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);
			switch(Input.GetTouch(0).phase) {
			case TouchPhase.Began:
				OnTouchBegan (hit, pos);
				break;
			case TouchPhase.Ended:
				OnTouchEnded (hit, pos);
				break;
			case TouchPhase.Moved:
				OnTouchMoved (Input.GetTouch (0).deltaPosition);
				break;
			default:
				break;
			}
		}
	}

	void OnTouchBegan (RaycastHit2D hit, Vector2 pos) {
		PlayerPrefs.SetFloat ("Screen Touches", PlayerPrefs.GetFloat ("Screen Touches") + 1);
	}

	void OnTouchEnded (RaycastHit2D hit, Vector2 pos) {
		// Every touch release destroys GameUIManager's UI canvas, and this happens before the bomb
		// check.
		Destroy (guim.gameUICanvas);
		if (pos.y > GameObject.Find("Drop Bar").transform.position.y) {
			if (hit.transform == null || hit.transform.tag != "UI"){
				if(bm != null) {
					GameObject effect = Instantiate(Resources.Load("Bomb_Effect")) as GameObject;
					effect.transform.position = pos;
					bm.CreateBomb(pos);
				}
			}
		}
	}

	void OnTouchMoved(Vector2 deltaMovement) 
	{
		// Looked up again on every move because ThemeManager can destroy the main camera and
		// replace it.
		mc = Camera.main.GetComponent<PanCamera> ();
		if (mc != null) {
			mc.MoveCamera (deltaMovement);
		}
	}
}
