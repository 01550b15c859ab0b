/*
 * Toggles every other linker that carries a SmartGround and shares this object's linker ID. The
 * new state is broadcast through changeEvent, which Start wires to each ground's Change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmartButton : MonoBehaviour {

    public delegate void ChangeEvent(bool activate);
    public event ChangeEvent changeEvent;

    private SmartGroundLinker[] otherlinkers;

    public void Pushed()
    {
        // The first linker's state decides the result: all are set to its opposite, so grounds
        // that were out of step end up matching. At least one such linker is needed.
        bool target = (otherlinkers[0]).GetComponent<SmartGround>().activated;

        //change other elements
        for (int i = 0; i < otherlinkers.Length; i++)
        {
            (otherlinkers[i]).GetComponent<SmartGround>().activated = !target;
        }

        if (changeEvent != null)
            changeEvent(!target);
    }

    void Start()
    {
        // Other linkers with a SmartGround; another button with the same ID has none.
        otherlinkers = System.Array.FindAll(GetComponent<SmartGroundLinker>().otherLinkers, l => l.GetComponent<SmartGround>() != null);
        for (int i = 0; i < otherlinkers.Length; i++)
        {
            changeEvent += otherlinkers[i].GetComponent<SmartGround>().Change;
        }
    }
}
