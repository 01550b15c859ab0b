/*
 * On Awake, collects every other linker in the scene that shares this ID, through the
 * SmartGroundManager on the GameManager object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmartGroundLinker : MonoBehaviour {

    public int ID;
    public SmartGroundLinker[] otherLinkers;

    private GameManager gm;
    private SmartGroundManager sgm;

    void Awake () {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        sgm = gm.GetComponent<SmartGroundManager>();

        otherLinkers = sgm.findLinkers(GetComponent<SmartGroundLinker>());
    }
}
