using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Rust0Engine.rendering;

namespace Rust0Engine.core
{
	/**
	* A game object with a place on the screen: Scale is its size in pixels (the collision diameter).
	*/
	public class Transform2D : GameObject
	{
		public Vector2 Position;
		public float Rotation;
		public Vector2 Scale = Vector2.One;

		protected List<Animation> animations = new List<Animation>();

		/**
		* Scale, then rotation, then translation.
		*/
		public Matrix Matrix
		{
			get
			{
				return Matrix.CreateScale(Scale.X, Scale.Y, 1f) * Matrix.CreateRotationZ(Rotation) * Matrix.CreateTranslation(Position.X, Position.Y, 0f);
			}
		}
	}
}
