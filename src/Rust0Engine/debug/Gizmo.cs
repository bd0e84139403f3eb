using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.utils;

namespace Rust0Engine.debug
{
	/**
	* Debug lines queued in screen space during a frame and drawn at once by Render.
	*/
	public static class Gizmo
	{
		private static GraphicsDevice device;
		private static BasicEffect effect;
		private static VertexPositionColor[] vertices;
		private static int count;

		/**
		* Prepares the line queue, which holds at most capacity vertices.
		*/
		public static void Initialize(GraphicsDevice graphicsDevice, int capacity)
		{
			device = graphicsDevice;
			effect = new BasicEffect(graphicsDevice);
			effect.VertexColorEnabled = true;
			vertices = new VertexPositionColor[capacity];
			count = 0;
		}

		/**
		* Queues a circle of diameter 1 around the origin, transformed by world, as segments
		* lines; lines beyond the capacity are dropped.
		*/
		public static void DrawCircle(Color color, int segments, Matrix world)
		{
			if (vertices == null)
			{
				return;
			}
			for (int i = 0; i < segments && count + 2 <= vertices.Length; i++)
			{
				vertices[count++] = new VertexPositionColor(Vector3.Transform(circlePoint(i, segments), world), color);
				vertices[count++] = new VertexPositionColor(Vector3.Transform(circlePoint(i + 1, segments), world), color);
			}
		}

		/**
		* Draws the queued lines in screen pixels and empties the queue.
		*/
		public static void Render()
		{
			if (count == 0)
			{
				return;
			}
			Viewport viewport = device.Viewport;
			effect.World = Matrix.Identity;
			effect.View = Matrix.Identity;
			effect.Projection = Matrix.CreateOrthographicOffCenter(0f, viewport.Width, viewport.Height, 0f, 0f, 1f);
			device.DepthStencilState = DepthStencilState.None;
			foreach (EffectPass pass in effect.CurrentTechnique.Passes)
			{
				pass.Apply();
				device.DrawUserPrimitives(PrimitiveType.LineList, vertices, 0, count / 2);
			}
			count = 0;
		}

		private static Vector3 circlePoint(int i, int segments)
		{
			return new Vector3(Calculator.RadToV2(MathHelper.TwoPi * i / segments) * 0.5f, 0f);
		}
	}
}
