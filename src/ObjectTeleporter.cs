/*
 * Moves cubes and bombs between paired teleporters. On entering a trigger, an object is sent to
 * the first other object named Teleporter under the nearest ancestor whose name contains Group. It
 * is then logged in a static ignore list, so the destination's trigger does not send it back. The
 * entry is dropped when the object leaves a teleporter other than its origin, or when it becomes
 * inactive.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class ObjectTeleporter : MonoBehaviour
{
    [SerializeField] private GameManager gm;
    /// <summary>
    /// Shared by all teleporters and cleared in each one's Start.
    /// </summary>
    static List<TeleportedObject> ignoreList = new List<TeleportedObject>();
    GameObject otherTeleporter;
    [HideInInspector] public bool teleporterSource = false;

    public class TeleportedObject
    {
        public GameObject obj;
        public ObjectTeleporter origin;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Transform parent = transform.parent;
        // Climbs to the first ancestor whose name contains Group; the pair's teleporters are found
        // under it.
        while (!parent.name.Contains("Group"))
        {
            parent = parent.parent;
            if (parent == null)
                break;
        }

        foreach (var child in parent.GetComponentsInChildren<Transform>())
        {
            if (child != transform && child.name.Contains("Teleporter") && !child.name.Contains("Group"))
            {
                otherTeleporter = child.gameObject;
                SendObject(other.gameObject);
            }
        }
    }

    void Start()
    {
        ignoreList.Clear();
    }

    void SendObject(GameObject obj)
    {
        if (ignoreList.Find(x => x.obj == obj) == null)
        {
            if (obj.name.Contains("Cube") || obj.name.Contains("Bomb"))
            {
                obj.transform.position = otherTeleporter.transform.position;
                TeleportedObject teleportedObject = new TeleportedObject();
                teleportedObject.obj = obj;
                teleportedObject.origin = GetComponent<ObjectTeleporter>();
                ignoreList.Add(teleportedObject);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        TeleportedObject teleportedObject = ignoreList.Find(x => x.obj == other.gameObject);
        if (teleportedObject != null)
        {
            // Leaving the origin keeps the entry. Leaving the destination ends the guard, so the
            // object can teleport again.
            if (teleportedObject.origin != GetComponent<ObjectTeleporter>())
            {
                ignoreList.Remove(teleportedObject);
            }
        }
    }

    void Update()
    {
        foreach (var i in ignoreList.ToArray())
        {
            if (!i.obj.activeSelf)
                ignoreList.Remove(i);
        }
    }
}
