/*
 * Shows a debug frame-rate readout. Update counts frames and unscaled time, and a repeating call
 * every 0.05 s turns these into an average and resets them. OnGUI draws the latest value in a
 * small box near the top-left corner.
 */
using UnityEngine;

namespace IXBERO.Core
{
	/**
	* The basic FPS counter for debugging purposes.
	*/
	public class FPSCounter : MonoBehaviour
	{
		private static FPSCounter _instance = null;

		protected float _deltaTime = 0.0f;
		protected int _frameCount = 0;
		protected float _fps = 0;

		protected GUIStyle _style;

		public static void Create()
		{
			if (_instance == null)
				_instance = new GameObject("FPSCounter").AddComponent<FPSCounter>();
		}

		/**
		* Note: Only gets called if the object is enabled in the first
		* place!
		*/
		protected virtual void Start()
		{
			_style = new GUIStyle(GUIStyle.none);
			_style.fontSize = 20;
			_style.normal.textColor = Color.white;

			InvokeRepeating("CalculateFramerate", 0.0f, 0.05f);
		}

		protected virtual void OnGUI()
		{
			GUI.backgroundColor = Color.blue;

			GUI.BeginGroup(Rect.MinMaxRect(10, 10, 100, 40));
			{
				GUI.Box(Rect.MinMaxRect(0, 0, 90, 30), string.Empty);
				GUI.Label(Rect.MinMaxRect(10, 0, 80, 20), string.Format("{0:0.000}", _fps), _style);
			}
			GUI.EndGroup();
		}

		protected virtual void Update()
		{
			_deltaTime += Time.unscaledDeltaTime;
			_frameCount += 1;
		}

		private void CalculateFramerate()
		{
			// Skips the update when no frames or no time have passed, which would divide by zero
			// or report 0. For example, 3 frames over 0.05 s gives 60.
			if ((_frameCount == 0.0f) || (_deltaTime == 0.0f))
				return;

			_fps = _frameCount / _deltaTime;
			_frameCount = 0;
			_deltaTime = 0.0f;
		}
	}
}
