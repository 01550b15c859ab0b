using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image's alpha down and up in steps of one, flipping direction at 255 and at 1.
/// </summary>
public class PulsateImage : MonoBehaviour {

    //transparency pulse
    bool countUp;
    Color c;

    /// <summary>
    /// FixedUpdate ties the pulse rate to the physics step rather than the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        c = GetComponent<Image>().color;
        if (countUp)
        {
            c.a = GetComponent<Image>().color.a + 1f;
        }
        if (!countUp)
        {
            c.a = GetComponent<Image>().color.a - 1f;
        }
        // The direction only flips on an exact match, so the alpha must land on exactly 255 or 1.
        if (GetComponent<Image>().color.a == 255f)
        {
            countUp = false;
        }
        if (GetComponent<Image>().color.a == 1f)
        {
            countUp = true;
        }
        GetComponent<Image>().color = c;
    }
}
