/*
 * Pans the camera along one axis by a drag delta and clamps it between limits scaled to the
 * screen.
 */
using UnityEngine;

public class PanCamera : MonoBehaviour
{
    public float speed = 0.5F;
    public bool panVertically = true;
    public float topLimit = 1f, bottomLimit = -3f;

    void Awake()
    {
        // Replaces the serialized speed, so the inspector value has no effect.
        speed = 1.3f;
    }

    public void MoveCamera(Vector2 deltaMovement)
    {
        float top, bottom;
        ResizeToScreen rs = GameObject.Find("Level").GetComponent<ResizeToScreen>();
        if (rs != null)
        {
            // Limits are scaled by the Level object's ResizeToScreen.ratioFactor. Example:
            // bottomLimit -3 with factor 1.5 gives -4.5.
            top = topLimit * rs.ratioFactor;
            bottom = bottomLimit * rs.ratioFactor;
        }
        else
        {
            top = topLimit;
            bottom = bottomLimit;
        }
        
        if (panVertically)
        {
            // The delta is negated, so the camera moves against the drag, and scaled by frame time
            // before clamping.
            transform.Translate(0, -deltaMovement.y * speed * Time.deltaTime, 0);
            transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, bottom, top), transform.position.z);
        }
        else
        {
            transform.Translate(-deltaMovement.x * speed * Time.deltaTime, 0, 0);
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, bottom, top), transform.position.y, transform.position.z);
        }

    }
}
