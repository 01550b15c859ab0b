using UnityEngine;

public class RotatePlatform : MonoBehaviour {

    [SerializeField]
    private float speed = 2.5f;
    [SerializeField]
    private bool rotateRight = true;

    //set at startup to configured setting in obj properties
    void Awake()
    {
        // The sign of speed sets the direction. It is flipped once here, so later edits to
        // rotateRight have no effect.
        if (rotateRight == false)
            speed = -speed;
    }

    //rotate obj x y value (0, 0, speed <- z)
    void FixedUpdate()
    {
        // Turns speed degrees about z each physics step, for example 2.5 times 50 steps gives 125
        // degrees a second at the default step.
        transform.Rotate(0, 0, (speed));
    }
}
