/*
 * Reuses instances of one RecycleGameObject prefab: NextObject takes an inactive instance or
 * creates a new one parented under the pool, then calls Restart on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public RecycleGameObject prefab;
    public List<RecycleGameObject> poolInstances = new List<RecycleGameObject>();

    private RecycleGameObject CreateInstance(Vector3 pos)
    {
        RecycleGameObject clone = Instantiate(prefab);
        // Parented first, keeping its local transform, so pos is its world position as for a reused
        // instance.
        clone.transform.SetParent(transform, false);
        clone.transform.position = pos;
        poolInstances.Add(clone);
        return clone;
    }

    /// <summary>
    /// Clears every pool's list without destroying the instances it held.
    /// </summary>
    public static void ClearAllPoolInstances()
    {
        ObjectPool[] pools = FindObjectsOfType(typeof(ObjectPool)) as ObjectPool[];
        foreach (ObjectPool p in pools)
        {
            p.poolInstances.Clear();
        }
    }

    public RecycleGameObject NextObject(Vector3 pos)
    {
        RecycleGameObject instance = null;
        // The loop does not stop at a match, so the last inactive instance in list order is the
        // one used.
        foreach (RecycleGameObject i in poolInstances)
        {
            if (!i.gameObject.activeSelf)
            {
                instance = i;
                instance.transform.position = pos;
            }
        }

        if (instance == null)
        {
            instance = CreateInstance(pos);
        }

        instance.Restart();
        return instance;
    }
} 
