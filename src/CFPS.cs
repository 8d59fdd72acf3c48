/*
 * Shows a smoothed frame time and frame rate in white text at the top-left of the screen, sized to
 * two percent of screen height.
 */
using UnityEngine;

public class CFPS : MonoBehaviour
{
    float deltaTime = 0.0f;

    void Update()
    {
        // Moves the average 10% toward this frame's time, e.g. 0.020 and 0.010 give 0.019.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 3 / 100);

        style.alignment = TextAnchor.UpperLeft;

        style.fontSize = h * 2 / 100;

        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        float msec = deltaTime * 1000.0f;

        float fps = 1.0f / deltaTime;

        if (fps >= 60f)
        {
            fps = 60f;
        }


        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

        GUI.Label(rect, text, style);
    }
}
