/*
 * A pooled bomb: ordinary collisions play a random impact sound, while touching anything tagged
 * "Objects" makes it explode. Awake stores the prefab scale, and each OnEnable, including reuse
 * from a pool, rescales it by the "Level" object's scale. Exploding pushes nearby Rigidbody2D
 * bodies, plays the hit clip through a shared "sfx" object, then hands the bomb to
 * GameObjectUtil.Destroy.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour
{
	public LayerMask mask;
	public CircleCollider2D collider2d;
    [SerializeField] float explosionArea = 3;
    [SerializeField] float explosionForce = 7;

    AudioSource sfx_hit;
	Vector2 startScale;

    void OnEnable()
    {
        // Scaling from startScale rather than the current scale keeps pool reuse from compounding;
        // e.g. startScale 0.4 with Level scale 1.5 gives 0.6.
        transform.localScale = new Vector2(startScale.x * GameObject.Find("Level").transform.localScale.x, startScale.y * GameObject.Find("Level").transform.localScale.y);
    }

    void Awake()
    {
        startScale = transform.localScale;
    }

    void OnCollisionEnter2D(Collision2D coll2D)
    {
        if (!coll2D.gameObject.CompareTag("Objects"))
        {
            // Random.Range with int bounds excludes its upper bound, so any AudioSource on the
            // bomb can be chosen; the pick is kept in sfx_hit and reused as the explosion clip.
            sfx_hit = GetComponents<AudioSource>()[Random.Range(0, GetComponents<AudioSource>().Length)];
            sfx_hit.Play();
        }                
        if (coll2D.gameObject.CompareTag("Objects"))
            OnExplode();
    }

    /// <summary>
    /// Counts the colliders in goList that obj touches and whose name contains "Ground".
    /// </summary>
    int GroundsTouching(Collider2D obj, Collider2D[] goList)
    {
        int i = 0;
        for (int n = 0; n < goList.Length; n++)
        {
            if (obj.IsTouching(goList[n]))
            {
                if (goList[n].name.Contains("Ground"))
                {
                    i++;
                }
            }
        }
        return i;
    }

	void OnExplode ()
	{
        ResizeToScreen rts = GameObject.Find("Level").GetComponent<ResizeToScreen>();

        float explosionRadius = explosionArea * rts.ratioFactor;
        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, explosionRadius);
        foreach (Collider2D col in cols)
        {                        
            if (col.GetComponent<Rigidbody2D>() != null)
            {
                Vector2 explosionVector;
                // Both axes get radius minus distance, signed by which side the body lies on, so
                // the push is diagonal and fades with distance; e.g. radius 3 and a body 1 away up
                // and to the left give (-2, 2), times force 7 = impulse (-14, 14).
                if (col.transform.position.x > transform.position.x)
                    explosionVector.x = explosionRadius - Vector2.Distance(transform.position, col.transform.position);
                else
                    explosionVector.x = -(explosionRadius - Vector2.Distance(transform.position, col.transform.position));
                if (col.transform.position.y > transform.position.y)
                    explosionVector.y = explosionRadius - Vector2.Distance(transform.position, col.transform.position);
                else
                    explosionVector.y = -(explosionRadius - Vector2.Distance(transform.position, col.transform.position));
                col.GetComponent<Rigidbody2D>().AddForce(explosionVector * explosionForce, ForceMode2D.Impulse);
            }
        }

        // A bomb that never made a sound collision picks its clip here.
        if (sfx_hit == null)        
            sfx_hit = GetComponents<AudioSource>()[Random.Range(0, GetComponents<AudioSource>().Length)];

        GameObject go = GameObject.Find("sfx");
        if (go != null)
        {
            go.GetComponent<AudioSource>().clip = sfx_hit.clip;
            go.GetComponent<AudioSource>().Play();
        }
        else
        {
            go = new GameObject("sfx");
            go.transform.position = transform.position;
            go.transform.parent = transform.parent;
            go.AddComponent<AudioSource>();
            go.GetComponent<AudioSource>().clip = sfx_hit.clip;
            go.GetComponent<AudioSource>().Play();
            StartCoroutine(WaitForClipToDestroy(go.GetComponent<AudioSource>(), go));
        }
        GameObjectUtil.Destroy(transform.gameObject);
    }

    /// <summary>
    /// Waits frame by frame until the clip stops, then destroys toDestroy; a null source skips the
    /// wait.
    /// </summary>
    IEnumerator WaitForClipToDestroy(AudioSource source, GameObject toDestroy)
    {
        if(source != null)
            while (source.isPlaying)
            {
                yield return null;
            }
        Destroy(toDestroy);
    }
}
