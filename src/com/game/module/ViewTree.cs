/*
 * Publishes the GameObject it sits on through a static field, set in Awake.
 */
using UnityEngine;

namespace com.game.module
{
	[AddComponentMenu("NGUI/UI/ViewTree")]
	public class ViewTree : MonoBehaviour 
	{
		public static GameObject go;
		
		void Awake()
		{
			go = gameObject;
		}
	}
}
