using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image's alpha down and up in steps of 1/255, flipping direction at 1 and at 1/255.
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
            c.a = GetComponent<Image>().color.a + 1f / 255f;
        }
        if (!countUp)
        {
            c.a = GetComponent<Image>().color.a - 1f / 255f;
        }
        // The direction flips once the alpha reaches either end, so any start alpha pulses.
        if (GetComponent<Image>().color.a >= 1f)
        {
            countUp = false;
        }
        if (GetComponent<Image>().color.a <= 1f / 255f)
        {
            countUp = true;
        }
        GetComponent<Image>().color = c;
    }
}
