using UnityEngine;

//resize UI to fit screen

public class ResizeToScreen : MonoBehaviour {

    public float ratioFactor;

    /// <summary>
    /// Runs every frame, so the scale follows rotation and resolution changes.
    /// </summary>
    void Update()
    { 
        Resize();
    }

    private void Resize()
    {
        //starting resolution
        Vector2 startRes = new Vector2(480f, 800f);

        //current screen
        float width = Screen.width;
        float height = Screen.height;
        // Width over height. For example, 1080x1920 gives 0.5625.
        float value = width / height;

        float targetFactor = 1;

        // In portrait the scale is the screen ratio over 480/800 = 0.6, so a 0.5625 screen scales
        // to 0.9375. LandscapeLeft and LandscapeRight keep a scale of 1.
        if (Screen.orientation != ScreenOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeRight)
            targetFactor = value / (startRes.x / startRes.y);

        //resize transform
        transform.localScale = new Vector2(targetFactor, targetFactor);
        ratioFactor = targetFactor;
    }
}
