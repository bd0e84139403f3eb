using System;
using Microsoft.Xna.Framework;

namespace Rust0Engine.rendering
{
	/**
	* What an animation does when it steps past its last frame.
	*/
	public enum AnimationLoopMode
	{
		NONE = 0,
		FORWARD = 1,
		PING_PONG = 2
	}

	/**
	* How the frames lie on the sprite sheet.
	*/
	public enum AnimationFramesetDirection
	{
		HORIZONTAL = 0
	}

	/**
	* Whether Update steps through the frames.
	*/
	public enum AnimationDirection
	{
		NONE = 0,
		FORWARD = 1
	}

	/**
	* A strip of equally sized frames lying side by side on a sprite sheet, stepped by time.
	*/
	public class Animation
	{
		private readonly Rectangle firstFrame;
		private readonly int frames;
		private readonly float frameTime;
		private readonly AnimationLoopMode loopMode;
		private readonly AnimationDirection direction;

		private int currentFrame;
		private int step = 1;
		private float timer;
		private Vector2 origin;

		/**
		* Creates an animation of the given number of frames, the first at firstFrame and the
		* next ones to its right, each shown frameTime seconds.
		*/
		public Animation(Rectangle firstFrame, int frames, float frameTime, AnimationLoopMode loopMode, AnimationFramesetDirection framesetDirection, AnimationDirection direction)
		{
			// HORIZONTAL is the only frameset direction.
			this.firstFrame = firstFrame;
			this.frames = frames;
			this.frameTime = frameTime;
			this.loopMode = loopMode;
			this.direction = direction;
		}

		/**
		* The sprite origin: set as a fraction of the frame (0.5 = centre), read in texels.
		*/
		public Vector2 SpriteOrigin
		{
			get
			{
				return origin * new Vector2(firstFrame.Width, firstFrame.Height);
			}
			set
			{
				origin = value;
			}
		}

		/**
		* Shows frame i (kept within the frames) from its start.
		*/
		public void SetCurrentFrame(int i)
		{
			currentFrame = Math.Clamp(i, 0, frames - 1);
			timer = 0f;
		}

		/**
		* Advances the animation by the given seconds, one frame per frameTime.
		*/
		public void Update(float seconds)
		{
			if (direction == AnimationDirection.NONE || frames < 2 || frameTime <= 0f)
			{
				return;
			}
			timer += seconds;
			while (timer >= frameTime)
			{
				timer -= frameTime;
				switch (loopMode)
				{
					case AnimationLoopMode.NONE:
						currentFrame = Math.Min(currentFrame + 1, frames - 1);
						break;
					case AnimationLoopMode.FORWARD:
						currentFrame = (currentFrame + 1) % frames;
						break;
					case AnimationLoopMode.PING_PONG:
						if (currentFrame + step < 0 || currentFrame + step >= frames)
						{
							step = -step;
						}
						currentFrame += step;
						break;
				}
			}
		}

		/**
		* The source rectangle of the current frame.
		*/
		public Rectangle GetFrame()
		{
			return GetFrame(currentFrame);
		}

		/**
		* The source rectangle of frame i.
		*/
		public Rectangle GetFrame(int i)
		{
			return new Rectangle(firstFrame.X + i * firstFrame.Width, firstFrame.Y, firstFrame.Width, firstFrame.Height);
		}
	}
}
