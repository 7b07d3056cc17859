/*
 * Publishes the GameObject it sits on through a static field, set in Awake.
 */
using UnityEngine;

namespace com.game.module
{
	[AddComponentMenu("NGUI/UI/Viewport")]
	public class Viewport : MonoBehaviour 
	{
		public static GameObject go;
		
		void Awake()
		{
			go = gameObject;
		}
	}
}
