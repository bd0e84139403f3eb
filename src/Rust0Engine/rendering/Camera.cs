using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Rust0Engine.rendering
{
	/**
	* A camera with a view and a projection matrix; every camera created is kept in a list.
	*/
	public class Camera
	{
		private static readonly List<Camera> cameras = new List<Camera>();

		public Vector3 Position;

		public Matrix View { get; private set; } = Matrix.Identity;

		public Matrix Projection { get; private set; } = Matrix.Identity;

		/**
		* Creates a camera at position looking at target and registers it.
		*/
		public Camera(Vector3 position, Vector3 target)
		{
			Position = position;
			LookAt(target);
			cameras.Add(this);
		}

		/**
		* The i-th camera created.
		*/
		public static Camera Get(int i)
		{
			return cameras[i];
		}

		/**
		* Sets an orthographic projection of the given view size and depth range.
		*/
		public void setOrthographic(float width, float height, float near, float far)
		{
			Projection = Matrix.CreateOrthographic(width, height, near, far);
		}

		/**
		* Points the camera from its Position at target.
		*/
		public void LookAt(Vector3 target)
		{
			View = Matrix.CreateLookAt(Position, target, Vector3.Up);
		}
	}
}
