using System;
using Microsoft.Xna.Framework;

namespace Rust0Engine.utils
{
	public static class Calculator
	{
		public static readonly Random Random = new Random();

		/**
		* A random number from 0 to 1.
		*/
		public static float RandomFloat
		{
			get { return (float)Random.NextDouble(); }
		}

		/**
		* A random number from -1 to 1.
		*/
		public static float RandomFloatNP
		{
			get { return RandomFloat * 2f - 1f; }
		}

		/**
		* The unit vector pointing at the angle.
		*/
		public static Vector2 RadToV2(float radians)
		{
			return new Vector2((float)Math.Cos(radians), (float)Math.Sin(radians));
		}

		public static bool RectContainsVector(Rectangle rectangle, Vector2 vector)
		{
			return rectangle.Contains(vector);
		}
	}
}
