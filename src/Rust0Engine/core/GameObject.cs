using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.scenemanager;

namespace Rust0Engine.core
{
	/**
	* Base of everything that lives in a scene: it is updated and drawn every frame while it is in the game.
	*/
	public class GameObject
	{
		/**
		* Seconds of the last frame.
		*/
		public static float DeltaTime;

		private Scene scene;

		/**
		* Creates the object in the active scene.
		*/
		public GameObject()
		{
			AddToGame();
		}

		/**
		* True while the object is in a scene.
		*/
		public bool InGame
		{
			get { return scene != null; }
		}

		/**
		* Joins the active scene's updates and drawing, as pooled objects do when they are reused.
		*/
		public void AddToGame()
		{
			if (scene == null)
			{
				scene = Scene.Active;
				scene.objects.Add(this);
			}
		}

		/**
		* Leaves the updates and drawing of its scene.
		*/
		public void RemoveFromGame()
		{
			if (scene != null)
			{
				scene.objects.Remove(this);
				scene = null;
			}
		}

		/**
		* Removes the object for good.
		*/
		public void Delete()
		{
			RemoveFromGame();
		}

		internal bool IsIn(Scene owner)
		{
			return scene == owner;
		}

		internal void Update()
		{
			update();
		}

		internal void BeginDraw(SpriteBatch[] spriteBatch)
		{
			beginDraw(spriteBatch);
		}

		internal void Draw(SpriteBatch[] spriteBatch)
		{
			draw(spriteBatch);
		}

		internal void EndDraw(SpriteBatch[] spriteBatch)
		{
			endDraw(spriteBatch);
		}

		protected virtual void update()
		{
		}

		protected virtual void beginDraw(params SpriteBatch[] spriteBatch)
		{
		}

		protected virtual void draw(params SpriteBatch[] spriteBatch)
		{
		}

		protected virtual void endDraw(params SpriteBatch[] spriteBatch)
		{
		}
	}
}
