using System.Collections.Generic;
using Microsoft.Xna.Framework.Input.Touch;

namespace Rust0Engine.input
{
	/**
	* The touch panel's gestures, read once per frame.
	*/
	public static class Gesture
	{
		/**
		* Enables the given gestures on the touch panel.
		*/
		public static void Initialize(GestureType gestures)
		{
			TouchPanel.EnabledGestures = gestures;
		}

		/**
		* Reads all gestures available this frame.
		*/
		public static List<GestureSample> GetState()
		{
			List<GestureSample> gestures = new List<GestureSample>();
			while (TouchPanel.IsGestureAvailable)
			{
				gestures.Add(TouchPanel.ReadGesture());
			}
			return gestures;
		}
	}
}
