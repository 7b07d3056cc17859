/*
 * Shows the frame rate in an on-screen box, recomputed from frames counted over each
 * updateInterval. On Android it also offers a button that toggles a memory readout: Update then
 * calls the current activity's getMemory every updateMemoryInterval seconds, and ReceiveMemory
 * shows the returned string.
 */
using UnityEngine;

namespace com.game.utils
{
	public class FPS : MonoBehaviour
	{
		private float time;
		private int frames;
		public int num;
		public static FPS instance;
		private float lastInterval;
		private float lastUpdateMemory;//上次内存最新记录
		private float fpsnum;
		private bool showMemory;
		private AndroidJavaClass jc;
		private AndroidJavaObject jo;
		public float updateInterval=0.5f;//刷新FPS频率
		public float updateMemoryInterval = 5f;//刷新内存频率
		public static string memory = "query mem";
		void Start () {
			lastInterval = Time.realtimeSinceStartup;
			frames = 0;
			instance = this;
			num = 2;
			if(Application.platform == RuntimePlatform.Android)
			{
				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				// The component disables itself here, which stops Update and OnGUI until it is
				// re-enabled.
				enabled = false;
			}
		}		
		void OnGUI() {
			GUI.backgroundColor = Color.white;
			GUI.contentColor = Color.white;
			GUI.Box(new Rect(5, 105, 100, 20), " FPS: " + fpsnum.ToString("f2"));
			if(jc != null)
			{
				if(GUI.Button(new Rect(5, 90, 100, 20), memory))
				{
					if(!showMemory)
					{
						showMemory = true;
					}
					else
					{
						showMemory = false;
						memory = "query mem";
					}
				}
			}
		}
		
		public void ReceiveMemory(string str)
		{
			// Results are ignored once the readout has been toggled off.
			if(showMemory)
			{
				memory = "mem:"+str;
			}
		}

		void Update () {
			frames++;
			float f = Time.realtimeSinceStartup;
			if(f > lastInterval + updateInterval)
			{
				// For example, 30 frames over 0.5 s gives 60.
				fpsnum=frames/(f-lastInterval);
				frames=0;
				lastInterval=f;
			}
			if(jc != null)
			{
				if(showMemory&&f > lastUpdateMemory + updateMemoryInterval)
				{
					jo.Call("getMemory");
					lastUpdateMemory = f;
				}
			}
		}
	}
}
