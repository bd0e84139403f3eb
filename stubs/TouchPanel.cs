// Stand-in for the Windows Phone TouchPanel (Microsoft.Xna.Framework.Input.Touch): the left mouse
// button is the finger. Returns MonoGame's own TouchCollection and GestureSample.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input.Touch
{
	public static class TouchPanel
	{
		public static GestureType EnabledGestures { get; set; }

		private static readonly Queue<GestureSample> gestures = new Queue<GestureSample>();
		private static bool wasTouching;
		private static bool mouseWasDown;
		private static Vector2? testTouch;

		// For tests: adds a Tap at position to the gesture queue.
		public static void QueueTap(Vector2 position)
		{
			gestures.Enqueue(new GestureSample(GestureType.Tap, TimeSpan.Zero, position, Vector2.Zero, Vector2.Zero, Vector2.Zero));
		}

		// For tests: a finger held at position until called with null; it replaces the mouse.
		public static void SetTouch(Vector2? position)
		{
			testTouch = position;
		}

		public static TouchCollection GetState()
		{
			Vector2? position = testTouch;
			if (position == null)
			{
				MouseState mouse = Mouse.GetState();
				if (mouse.LeftButton == ButtonState.Pressed)
				{
					position = new Vector2(mouse.X, mouse.Y);
				}
			}

			bool touching = position != null;
			TouchLocationState state = wasTouching ? TouchLocationState.Moved : TouchLocationState.Pressed;
			wasTouching = touching;
			if (!touching)
			{
				return new TouchCollection(new TouchLocation[0]);
			}
			return new TouchCollection(new TouchLocation[] { new TouchLocation(1, state, position.Value) });
		}

		// Polls the mouse: a press followed by a release queues a Tap at the release position.
		public static bool IsGestureAvailable
		{
			get
			{
				MouseState mouse = Mouse.GetState();
				bool down = mouse.LeftButton == ButtonState.Pressed;
				if (mouseWasDown && !down && (EnabledGestures & GestureType.Tap) != 0)
				{
					QueueTap(new Vector2(mouse.X, mouse.Y));
				}
				mouseWasDown = down;
				return gestures.Count > 0;
			}
		}

		public static GestureSample ReadGesture()
		{
			return gestures.Dequeue();
		}
	}
}
