using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Rust0Engine.rendering
{
	/**
	* A named batch for 3D geometry on a graphics device.
	*/
	public class GeometryBatch
	{
		private static readonly Dictionary<string, GeometryBatch> batches = new Dictionary<string, GeometryBatch>();

		public GraphicsDevice GraphicsDevice { get; }

		public bool EnableLighting;

		private GeometryBatch(GraphicsDevice graphicsDevice, bool enableLighting)
		{
			GraphicsDevice = graphicsDevice;
			EnableLighting = enableLighting;
		}

		/**
		* Creates a batch on the device and registers it under name.
		*/
		public static GeometryBatch CreateBatch(string name, GraphicsDevice graphicsDevice, bool enableLighting)
		{
			GeometryBatch batch = new GeometryBatch(graphicsDevice, enableLighting);
			batches[name] = batch;
			return batch;
		}

		/**
		* The batch registered under name.
		*/
		public static GeometryBatch Get(string name)
		{
			return batches[name];
		}
	}
}
