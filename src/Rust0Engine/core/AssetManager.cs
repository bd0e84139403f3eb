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

		public static void Initialize(ContentManager contentManager, GraphicsDevice graphicsDevice)
		{
			// Content is loaded through the ContentManager alone; nothing needs the device here.
			content = contentManager;
		}

		public static T Get<T>(string name)
		{
			return content.Load<T>(name.Replace('\\', '/'));
		}
	}
}
