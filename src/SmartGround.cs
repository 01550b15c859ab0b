using UnityEngine;

/// <summary>
/// SmartGround needs a linker so a SmartButton with the same ID can reach it.
/// </summary>
[RequireComponent(typeof(SmartGroundLinker))]
public class SmartGround : MonoBehaviour {

    [SerializeField]
    private Material material;

    public bool activated;

    /// <summary>
    /// Applies the inspector's activated value so the look and collider match it from the start.
    /// </summary>
    void Start()
    {
        Change(activated);
    }

    /// <summary>
    /// Sets the look and collision for the given state. It does not write activated.
    /// </summary>
    public void Change(bool activate)
    {
        const bool defaultValue = true;

        switch (activate)
        {
            case false:
                Deactivate();
                break;

            case defaultValue:
                Activate();
                break;
        }
    }
    
    void Activate()
    {
        // Active grounds show the full panel texture, collide and keep their alpha.
        GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("CornerPanelRadius_0px_Stroke_20px_Full") as Texture;
        GetComponent<Collider2D>().enabled = true;
        GetComponent<Renderer>().materials[0].color = ChangeOpacity(GetComponent<Renderer>().materials[0].color, 1f);

    }

    void Deactivate()
    {
        // Inactive grounds show the outline texture, let objects pass and drop to a quarter of the
        // current alpha.
        GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("CornerPanelRadius_0px_Stroke_20px") as Texture;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Renderer>().materials[0].color = ChangeOpacity(GetComponent<Renderer>().materials[0].color, 0.25f);
    }

    /// <summary>
    /// Multiplies the alpha, so the results build up. For example, deactivating twice gives 1 *
    /// 0.25 * 0.25 = 0.0625.
    /// </summary>
    Color ChangeOpacity(Color color, float percentage)
    {
        Color newC = new Color(color.r, color.g, color.b, color.a * percentage);
        return newC;
    }
}
