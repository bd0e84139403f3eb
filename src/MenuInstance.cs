using Rust0Engine.scenemanager;
using Rust0Engine.core;
using Rust0Engine.rendering;
using Rust0Engine.input;
using Rust0Engine.utils;
using Rust0Engine.effects;
using Rust0Engine.audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace HeliumPig
{
	/**
	* The menu scene of the game.
	*/
	public class MenuInstance : GameObject
	{
		/// <summary>
		/// Create and Destroy both use this scene name, so Destroy removes the scene that Create
		/// activated.
		/// </summary>
		private const string instanceName = "Menu";
		
		
		/**
		* Instanciates a new Menu.
		*/
		private MenuInstance()
		{
		}
		
		
		private static MenuInstance instance;
		
		/**
		* Activates the menu scene and creates a new instance of the menu
		*/
		public static void Create()
		{
			// The scene is made active before the menu object is built.
			Scene.SetActiveScene(instanceName);
			instance = new MenuInstance();
		}
		
		/**
		* Destroy Instance
		*/
		public static void Destroy()
		{
			// Only the scene is destroyed; the static instance keeps its reference.
			Scene.DestroyScene(instanceName);
		}
	}
}
