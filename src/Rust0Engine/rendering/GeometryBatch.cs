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

		public bool EnableLighting;

		private GeometryBatch(bool enableLighting)
		{
			EnableLighting = enableLighting;
		}

		/**
		* Creates a batch on the device and registers it under name.
		*/
		public static GeometryBatch CreateBatch(string name, GraphicsDevice graphicsDevice, bool enableLighting)
		{
			GeometryBatch batch = new GeometryBatch(enableLighting);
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
