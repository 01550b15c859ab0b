/*
 * Spawns a cube at this position through ObjectManager every spawnSpeed seconds of level time, the
 * first after 2 seconds.
 */
using UnityEngine;

public class ObjectSpawner : MonoBehaviour
{
    [SerializeField] private GameManager gm;
    float timeLimit;
    [SerializeField] private float spawnSpeed = 2f;

    void Awake()
    {
        timeLimit = 2f;
    }

    void Update()
    {
        // While paused and not yet due, the deadline moves forward by each frame's time.
        if (Time.timeSinceLevelLoad > timeLimit)
        {
            timeLimit += spawnSpeed;
            ObjectManager.CreateCube(transform.position);
        }
        else if (gm != null && gm.paused)
            timeLimit += Time.deltaTime;
    }
}
