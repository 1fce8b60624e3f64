using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the frame rate averaged over each window of frequency seconds.
/// </summary>
public class FPSCounter : MonoBehaviour
{
	private GUIStyle style;

	/// <summary>
    /// FPS accumulation and update frequency (in seconds)
    /// </summary>
    public float frequency = 0.5f;
    
	/// <summary>
    /// The FPS (Frames Per Second)
    /// </summary>
    public int FramesPerSec { get; protected set; }
    
	void Start()
    {
		style = new GUIStyle();
		style.normal.textColor = Color.black;
		StartCoroutine(FPS());
    }
    
	private IEnumerator FPS()
    {
        // Infinite loop executed every "frequency" secondes.
        while (true)
        {
            // Update the FPS
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            // The actual elapsed real time is used because the wait can run past frequency.
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // For example, 30 frames over 0.5 s gives 60 fps.
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
        }
    }
    
	void OnGUI()
	{
		// The label is anchored 70 px in from the right edge of the screen.
		GUILayout.BeginArea(new Rect((Screen.width - 70), 0, 150, 50));
		GUILayout.BeginVertical();
		GUILayout.Label(FramesPerSec.ToString() + " fps", style);
        GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
