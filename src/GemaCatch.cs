/*
 * Moves a spawned gem effect toward the screen's top-left corner while fading its gema child, and
 * destroys itself after transitionDuration seconds.
 */
using UnityEngine;

public class GemaCatch : MonoBehaviour
{
	private Renderer gemRenderer;
	public float zDistance = 10;
	public float transitionDuration = 0.5f;
	
	private Color fadeColor = new Color( 1, 1, 1, 1 );
	private float t;
	
	private Camera cam;
	
	void Start ()
	{
		cam = Camera.main;
		t=0f;
		gemRenderer = transform.Find("gema").renderer;
		
		Destroy(gameObject,transitionDuration);
	}
	
	void Update ()
	{
		t += Time.deltaTime / transitionDuration;
		// t grows by deltaTime/transitionDuration each frame, and each Lerp starts from the
		// current position, so the motion speeds up toward the corner.
		transform.position = Vector3.Lerp(transform.position,cam.ScreenToWorldPoint( new Vector3(0, cam.pixelHeight, cam.nearClipPlane + zDistance)),t);
		
		if (fadeColor.a > 0)
		{
			// Alpha drops by the growing t each frame; the next check clamps it at zero.
			fadeColor.a -= t;
			gemRenderer.material.color = fadeColor;
		}
		if (fadeColor.a < 0)
		{
			fadeColor.a = 0;
			gemRenderer.material.color = fadeColor;
		}
	}
}
