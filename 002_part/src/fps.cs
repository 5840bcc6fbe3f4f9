/// <summary>
/// Shows the average frame rate in this object's GUIText, refreshed every updateInterval seconds.
/// If there is no GUIText, the script disables itself in Start.
/// </summary>
[System.Serializable]
public class fps : UnityEngine.MonoBehaviour
{
	public float updateInterval;
	private float accum = 0F;
	private int frames = 0;
	private float timeleft;
	public fps()
	{
		this.updateInterval = 0.5F;
	}
	public virtual void Start()
	{
		bool noGuiText = !this.guiText;
		if (noGuiText)
		{
			UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		this.timeleft = this.updateInterval;
	}
	public virtual void Update()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		// timeScale / deltaTime is this frame's rate. For example, 30 frames at 1/60 s sum to
		// 1800, and 1800 / 30 shows 60.00.
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		++frames;
		bool intervalElapsed = !(this.timeleft > 0);
		if (intervalElapsed)
		{
			guiText.text = "" + (this.accum / this.frames).ToString("f2");
			this.timeleft = this.updateInterval;
			this.accum = 0F;
			this.frames = 0;
		}
	}
}
