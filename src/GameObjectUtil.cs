/*
 * Routes spawning and removal through per-prefab object pools: prefabs carrying RecycleGameObject
 * get an ObjectPool that is looked up or created in the static pools dictionary, while other
 * prefabs are instantiated and destroyed normally. ClearObjectPools only forgets the dictionary
 * entries, so after GameManager clears it before a scene load, the next Instantiate builds fresh
 * pool containers.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectUtil
{
    public static Dictionary<RecycleGameObject, ObjectPool> pools = new Dictionary<RecycleGameObject, ObjectPool>();

    public static GameObject Instantiate(GameObject prefab, Vector3 pos)
    {
        GameObject returnObject = null;
        RecycleGameObject recycleGameObject = prefab.GetComponent<RecycleGameObject>();
        if (recycleGameObject != null)
        {
            ObjectPool pool = GetObjectPool(recycleGameObject);
            returnObject = pool.NextObject(pos).gameObject;
        }           
        else
        {

            returnObject = GameObject.Instantiate(prefab);
            returnObject.transform.position = pos;
        }         
        return returnObject;
    }

    public static void Destroy(GameObject gameObject)
    {
        RecycleGameObject recycleGameObject = gameObject.GetComponent<RecycleGameObject>();
        if (recycleGameObject != null)
        {
            recycleGameObject.Shutdown();
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    static ObjectPool GetObjectPool(RecycleGameObject reference)
    {
        ObjectPool pool = null;
        GameObject poolGO = null;
        if (pools.ContainsKey(reference))
        {
            pool = pools[reference];
        }
        else
        {
            
            // Cube instances share the scene's existing "Objects" container when there is one;
            // every other prefab gets a new container under "Level", named after the prefab plus
            // "s".
            if (reference.gameObject.name == "Cube" && GameObject.Find("Objects") != null)
            {
                poolGO = GameObject.Find("Objects");
            }
            else
            {                
                poolGO = new GameObject(reference.gameObject.name + "s");  
                poolGO.transform.SetParent(GameObject.Find("Level").transform, false);
            }

            pool = poolGO.AddComponent<ObjectPool>();

            // A container named "Bombs" also receives a BombManager.
            if (poolGO.name == "Bombs")
            {

                poolGO.AddComponent<BombManager>();
            }
            pool.prefab = reference;
            pools.Add(reference, pool);
        }
        return pool;
    }

    public static void ClearObjectPools()
    {
        pools.Clear();
    }
}
