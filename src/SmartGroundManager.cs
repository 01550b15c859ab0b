/*
 * Finds, for a given linker, every other linker in the scene with the same ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmartGroundManager : MonoBehaviour {

    private SmartGroundLinker[] linkers;
    private List<SmartGroundLinker> linkersToReturn = new List<SmartGroundLinker>();

    void Awake () {
        linkers = FindObjectsOfType<SmartGroundLinker>();
    }

    public SmartGroundLinker[] findLinkers(SmartGroundLinker linker)
    {
        linkersToReturn.Clear();

        //refresh list for deleted objects
        linkers = FindObjectsOfType<SmartGroundLinker>();

        for (int i = 0; i < linkers.Length; i++)
        {
            if (linkers[i].ID == linker.ID && linkers[i] != linker)
            {
                linkersToReturn.Add(linkers[i]);
            }
        }

        // ToArray copies, so clearing the shared list on the next call leaves earlier results
        // intact.
        return linkersToReturn.ToArray();
    }
}
