/*
 * Expanding, fading sprite ring that destroys itself three seconds after being enabled; each
 * physics step multiplies its scale by a decaying factor until it reaches finalSize times the
 * level's ratioFactor.
 */
using UnityEngine;

public class BombEffect : MonoBehaviour
{
    Material effectMaterial;
    private float speed = 1.25f;
    private float finalSize = 3f;
    void OnEnable()
    {
         effectMaterial = transform.GetComponent<SpriteRenderer>().material;
         transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
         speed = 1.25f;
        Destroy(gameObject, 3f);
    }

    void FixedUpdate()
    {
       ResizeToScreen rts = GameObject.Find("Level").GetComponent<ResizeToScreen>();
        if (transform.localScale.x < finalSize * rts.ratioFactor)
        {
            transform.localScale *= speed;
            // Speed loses 5% per step but never drops below 1.01; first step: scale 0.9 times 1.25
            // = 1.125, alpha |3 - 1.125| / 3 = 0.625.
            speed = Mathf.Clamp(speed *= 0.95f, 1.01f, 99f);
            effectMaterial.color = new Color(effectMaterial.color.r, effectMaterial.color.g, effectMaterial.color.b, Mathf.Abs(finalSize - transform.localScale.x) / finalSize);
        }
    }
}
