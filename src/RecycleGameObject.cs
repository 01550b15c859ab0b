using UnityEngine;

/// <summary>
/// Turns a pooled object off and back on, so a level can restart without rebuilding its objects.
/// </summary>
public class RecycleGameObject : MonoBehaviour {

    public void Restart()
    {
        //set to true
        gameObject.SetActive(true);

        //reset rotation for targets
        gameObject.transform.rotation = Quaternion.identity;

        // Objects without a Rigidbody2D skip the velocity reset.
        Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            //reset velocity to make sure it doesn't carry into level restart
            rb.velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// Deactivates only. Rotation and velocity are reset in Restart.
    /// </summary>
    public void Shutdown()
    {
        gameObject.SetActive(false);
    }
}
