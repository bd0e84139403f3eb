using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.core;

namespace Rust0Engine.scenemanager
{
	/**
	* A named set of game objects; the active scene is the one updated and rendered.
	*/
	public class Scene
	{
		private static Dictionary<string, Scene> scenes = new Dictionary<string, Scene>();

		internal static Scene Active { get; private set; }

		public static bool Paused { get; private set; }

		/**
		* Objects in creation order, which is the order they are updated and drawn in.
		*/
		internal List<GameObject> objects = new List<GameObject>();

		/**
		* Makes the named scene active, creating it if it is new.
		*/
		public static void SetActiveScene(string name)
		{
			Scene scene;
			if (!scenes.TryGetValue(name, out scene))
			{
				scene = new Scene();
				scenes.Add(name, scene);
			}
			Active = scene;
		}

		public static void DestroyScene(string name)
		{
			Scene scene;
			if (scenes.TryGetValue(name, out scene))
			{
				scenes.Remove(name);
				foreach (GameObject gameObject in scene.objects.ToArray())
					gameObject.RemoveFromGame();
				if (Active == scene)
					Active = null;
			}
		}

		public static void Pause()
		{
			Paused = true;
		}

		public static void Unpause()
		{
			Paused = false;
		}

		/**
		* Updates the active scene's objects unless paused. Updates create and remove objects, so it
		* runs over a copy and skips those removed meanwhile.
		*/
		public static void Update(GameTime gameTime)
		{
			GameObject.DeltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
			Scene scene = Active;
			if (Paused || scene == null)
				return;

			foreach (GameObject gameObject in scene.objects.ToArray())
			{
				if (gameObject.IsIn(scene))
					gameObject.Update();
			}
		}

		/**
		* Draws in three passes, beginDraw of all, then draw of all, then endDraw of all.
		*/
		public static void Render(params SpriteBatch[] spriteBatch)
		{
			if (Active == null)
				return;

			GameObject[] gameObjects = Active.objects.ToArray();
			foreach (GameObject gameObject in gameObjects)
				gameObject.BeginDraw(spriteBatch);
			foreach (GameObject gameObject in gameObjects)
				gameObject.Draw(spriteBatch);
			foreach (GameObject gameObject in gameObjects)
				gameObject.EndDraw(spriteBatch);
		}
	}
}
