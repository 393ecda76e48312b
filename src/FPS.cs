using UnityEngine;

/// <summary>
/// Shows a frame rate on screen, averaged over windows of at least updateInterval seconds of real
/// time.
/// </summary>
public class FPS : MonoBehaviour
{
	public int updateInterval = 1;

	private double lastInterval;
	private int frames = 0;
	private float fps;

	public void Start ()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void Update ()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if ( timeNow > lastInterval + updateInterval )
		{
			// For example, 61 frames over 1.02 s gives about 59.80. Until the first window ends,
			// the label shows 0.00.
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}

	public void OnGUI ()
	{
		GUI.Label(new Rect(5,5,100,20),fps.ToString("f2"));
	}
}
