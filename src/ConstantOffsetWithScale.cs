/*
 * Scrolls the mesh's main texture vertically by speed every physics step, with tiling tied to the
 * object's world scale times scaleFactor so the pattern keeps its size as the object is scaled.
 */
using UnityEngine;

[RequireComponent (typeof (MeshRenderer))]
public class ConstantOffsetWithScale : MonoBehaviour 
{
	private float offsetY;
	[SerializeField] private float speed = -0.0001f;
	[SerializeField] private float scaleFactor = 1.344f;
    void FixedUpdate()
    {
        offsetY += speed;
        transform.GetComponent<MeshRenderer>().material.SetTextureScale("_MainTex", (transform.lossyScale * scaleFactor));
        transform.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(1, offsetY));
    }
}
