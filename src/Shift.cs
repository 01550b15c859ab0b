using UnityEngine;

/// <summary>
/// Moves the object toward points in turn, either looping or going back and forth.
/// </summary>
public class Shift : MonoBehaviour {

    [SerializeField] //shifting speed
    private float speed = 0.025f;

    //shift between gameObjects
    [SerializeField]
    private bool useGameObjects;
    //either cycle through platforms (true) or shift back and forth (false)
    [SerializeField]
    private bool cycle;

    //points to pathfind to
    [SerializeField]
    private Vector2[] points;
    //current point to move to
    private int currentPoint;
    //direction of point
    private int increment = 1;

    void Awake()
    {
    }

    void FixedUpdate()
    {
        //shifting solid position
        transform.localPosition = Vector2.MoveTowards(transform.localPosition, points[currentPoint], speed);

        for (int i = 0; i < points.Length; i++)
        {
            // Arrival is tested with Vector2 ==, which allows a small tolerance. MoveTowards lands
            // exactly on the target.
            if (new Vector2(transform.localPosition.x, transform.localPosition.y) == points[i])
            {
                switch (cycle)
                {
                    case false:

                        //increment points back and forth until end
                        if (currentPoint == points.Length - 1)
                        {
                            increment = -1;
                        }
                        if (currentPoint == 0)
                        {
                            increment = 1;
                        }

                        break;
                    // When looping, setting -1 plus the step of 1 wraps back to point 0.
                    case true:

                        //cycle through points

                        if (currentPoint == points.Length - 1)
                        {
                            currentPoint = -1;
                        }

                        break;
                }

                // The loop can match several points in one step if points repeat, advancing once
                // per match.
                currentPoint += increment;
            }
        }
    }
}
