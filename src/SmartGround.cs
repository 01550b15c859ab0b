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
        switch (activate)
        {
            case false:
                Deactivate();
                break;

            case true:
                Activate();
                break;
        }
    }
    
    void Activate()
    {
        // Active grounds show the full panel texture, collide and are fully opaque.
        GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("CornerPanelRadius_0px_Stroke_20px_Full") as Texture;
        GetComponent<Collider2D>().enabled = true;
        GetComponent<Renderer>().materials[0].color = ChangeOpacity(GetComponent<Renderer>().materials[0].color, 1f);

    }

    void Deactivate()
    {
        // Inactive grounds show the outline texture, let objects pass and keep a quarter of full
        // opacity.
        GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("CornerPanelRadius_0px_Stroke_20px") as Texture;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Renderer>().materials[0].color = ChangeOpacity(GetComponent<Renderer>().materials[0].color, 0.25f);
    }

    /// <summary>
    /// Sets the alpha to that fraction of full opacity, so switching back and forth does not
    /// build up.
    /// </summary>
    Color ChangeOpacity(Color color, float percentage)
    {
        return new Color(color.r, color.g, color.b, percentage);
    }
}
