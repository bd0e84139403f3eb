using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Rust0Engine.core
{
	/**
	* Loads the game's content by name, e.g. "textures\\heliumpig1".
	*/
	public static class AssetManager
	{
		private static ContentManager content;

		public static GraphicsDevice GraphicsDevice { get; private set; }

		public static void Initialize(ContentManager contentManager, GraphicsDevice graphicsDevice)
		{
			content = contentManager;
			GraphicsDevice = graphicsDevice;
		}

		public static T Get<T>(string name)
		{
			return content.Load<T>(name.Replace('\\', '/'));
		}
	}
}
