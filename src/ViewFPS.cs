using UnityEngine;


/// <summary>
/// Counts frames in windows of roughly one second, timed from level load, and shows the last count
/// in a box centred at the bottom of the screen.
/// </summary>
public class ViewFPS : MonoBehaviour
{
    private float windowStart;

    private int fps;

    private int lastFPS;


    private void Start()
    {
        windowStart = Time.timeSinceLevelLoad;
    }

    private void Update()
    {
        if (Time.timeSinceLevelLoad - windowStart <= 1)
        {
            fps++;
            return;
        }
        // Counts the frame that closes the window too; e.g. 59 frames inside the window shows 60.
        lastFPS = fps + 1;
        windowStart = Time.timeSinceLevelLoad;
        fps = 0;
    }
	void OnGUI()
	{
		GUI.Box(new Rect(Screen.width / 2 - 50, Screen.height - 40, 100f, 30f), "FPS = " + lastFPS);
	}
}
