/*
 * Tracks the level's falling objects and ends the level once all are gone. Each frame Update adds
 * new child transforms tagged Objects, apart from Teleporter and Water ones, to a static list, and
 * adds Spawner children to another. It then destroys objects that leave the view bounds and
 * records where the last remaining object crossed out of view. When none remain, it disables the
 * spawners, places a win effect at that spot and calls GameManager.OnGameEnd. CreateCube adds
 * spawned cubes to the same static list, which ClearObjects empties.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectManager : MonoBehaviour
{
    /// <summary>
    /// Static, so cubes from CreateCube and children found by any instance share one list, and
    /// entries outlive the instance until ClearObjects.
    /// </summary>
    static List<Transform> objects = new List<Transform>();
    static List<Transform> spawners = new List<Transform>();
    Transform lastObject = null;
    bool hasPassed = false;
    Vector3 lastObjectPosition = Vector3.zero; 

    void Update()
    {
        // The child scan repeats every Update, so objects placed under this transform are picked
        // up on the next frame; GetComponentsInChildren skips inactive ones.
        for (var i = 0; i < GetComponentsInChildren<Transform>().Length; i++)
        {
            if (!objects.Contains(GetComponentsInChildren<Transform>()[i]) &&
                GetComponentsInChildren<Transform>()[i].CompareTag("Objects") &&
                !GetComponentsInChildren<Transform>()[i].name.Contains("Teleporter") &&
                !GetComponentsInChildren<Transform>()[i].name.Contains("Water"))
                objects.Add(GetComponentsInChildren<Transform>()[i]);
            else if (!spawners.Contains(GetComponentsInChildren<Transform>()[i]) &&
                     GetComponentsInChildren<Transform>()[i].gameObject.name.Contains("Spawner"))
                spawners.Add(GetComponentsInChildren<Transform>()[i]);
        }

        // Only one bound is used: xLimit for horizontal panning, yLimit for vertical.
        // Without a PanCamera, the screen's bottom edge is the bound.
        float yLimit = 0f, xLimit = 0f;

        if (Camera.main.GetComponent<PanCamera>() != null)
        {
            var axis = Camera.main.GetComponent<PanCamera>().panVertically;
            if (!axis)
            {
                xLimit = Camera.main.GetComponent<PanCamera>().bottomLimit;
                yLimit = 0f;
            }
            else
            {
                yLimit = Camera.main.GetComponent<PanCamera>().bottomLimit;
                xLimit = 0f;
            }
        }
        else
        {
            yLimit = Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).y;
        }

        foreach (var obj in objects.ToArray())
        {
            // An object is removed when its horizontal distance from xLimit exceeds the absolute
            // value of the right screen edge's world x plus its half-width, or when it falls below
            // seven times (yLimit minus its half-height). Example: yLimit -5 and half-height 0.5
            // give a floor of -38.5.
            if (System.Math.Abs(obj.gameObject.transform.position.x - xLimit) > System.Math.Abs(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x + obj.GetComponent<SpriteRenderer>().bounds.extents.x)|| 
                obj.gameObject.transform.position.y < (yLimit - obj.GetComponent<SpriteRenderer>().bounds.extents.y) * 7)
            {
                objects.Remove(obj);
                GameObjectUtil.Destroy(obj.gameObject);
            }

            // When one object is left it becomes lastObject. Its position is recorded the first
            // time it crosses the plain screen bounds, and hasPassed keeps later crossings from
            // overwriting it.
            if (objects.Count == 1)
            {
                lastObject = objects[0];
            }
            
            if (lastObject != null)
            {
                if (System.Math.Abs(lastObject.transform.position.x - xLimit) > System.Math.Abs(Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0)).x) ||
                    lastObject.transform.position.y < yLimit)
                {
                    if (!hasPassed)
                    {
                        hasPassed = true;
                        lastObjectPosition = lastObject.position;
                    }
                }
            }

            // This check sits inside the loop, so the win runs on the pass that removes the final
            // object. The effect appears at the recorded position, which stays Vector3.zero if no
            // crossing was seen.
            if (objects.Count == 0)
            {
                lastObject = null;
                foreach (var spawner in spawners.ToArray())
                {
                    if (spawner != null)
                    {
                        spawners.Remove(spawner);
                        spawner.gameObject.SetActive(false);
                    }

                }
                GameObject winEffect = Instantiate(Resources.Load("Win_Effect")) as GameObject;
                winEffect.transform.position = lastObjectPosition;
                var gm = GameObject.Find("GameManager").GetComponent<GameManager>();
                gm.OnGameEnd();
            }
        }
    }

    public static void CreateCube(Vector2 pos)
    {
        objects.Add(GameObjectUtil.Instantiate(Resources.Load("Cube") as GameObject, pos).transform);
    }

    public static void ClearObjects()
    {
        objects.Clear();
    }
}
