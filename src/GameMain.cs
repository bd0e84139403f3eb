using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using Rust0Engine.core;
using Rust0Engine.rendering;
using Rust0Engine.scenemanager;
using Rust0Engine.audio;
using Rust0Engine.debug;
using Rust0Engine.input;
using HeliumPig.Game;

namespace HeliumPig
{
	/**
	* The main class of the entire game that is overriden to initiate the game.
	*/
	public class GameMain : Microsoft.Xna.Framework.Game
	{
		public const string VERSION = "1.0";
		
		private GraphicsDeviceManager graphics;
		private SpriteBatch spriteBatch;
		
		private static GameMain instance;
		/**
		* Properly shuts down the game
		*/
		public static void ShutDown(){
			instance.Exit();
		}
		
		/**
		* The GraphicsDevice of the game.
		*/
		public static GraphicsDevice Graphicsdevice{
			get{
				return instance.GraphicsDevice;
			}
		}
		
		/**
		* Inititates the game
		*/
		public GameMain()
		{
			instance = this;
			graphics = new GraphicsDeviceManager(this);
			graphics.IsFullScreen = true;
			Guide.IsScreenSaverEnabled = false;
			
			Content.RootDirectory = "Content";
			
			InactiveSleepTime = System.TimeSpan.FromSeconds(1.0);
		}
		
		/**
		* Initializes the game
		*/
		protected override void Initialize()
		{
			AssetManager.Initialize(Content, GraphicsDevice);
			Gizmo.Initialize(GraphicsDevice, 2048);
			Gesture.Initialize(GestureType.Tap);
			
			new Camera(new Vector3(0f,0f,10f), new Vector3(0f));
			
			GeometryBatch.CreateBatch("__batch_main",GraphicsDevice, true);
			
			base.Initialize();
			
			string[] lines = FileSystem.ReadFile("settings.dat");
			if(lines.Length > 0){
				SoundClipCollection.SOUND_ENABLED = System.Convert.ToBoolean(lines[0]);
			}
			
			GameInstance.Create();
		}
		
		protected override void OnActivated(object sender, System.EventArgs args)
		{
			LifeController.StartUp();
			
			ToplistController.LoadScores();
			
			if(Scene.Paused) {
				Scene.Unpause();
			}
			
			base.OnActivated(sender, args);
		}
		
		protected override void OnDeactivated(object sender, System.EventArgs args)
		{
			Scene.Pause();
			LifeController.ShutDown();
			base.OnDeactivated(sender, args);
		}
		
		/**
		* LoadContent will be called once per game and is the place to load
		* all of your content.
		*/
		protected override void LoadContent()
		{
			spriteBatch = new SpriteBatch(GraphicsDevice);
		}

		/**
		* UnloadContent will be called once per game and is the place to unload
		* all content.
		*/
		protected override void UnloadContent()
		{
		}

		/**
		* Allows the game to run logic such as updating the world,
		* checking for collisions, gathering input, and playing audio.
		* This method will be called each frame of the game.
		*/
		protected override void Update(GameTime gameTime)
		{
			Scene.Update(gameTime);

			base.Update(gameTime);
			
			LifeController.update();
		}

		/**
		* Called when the view should be rendered.
		*/
		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(new Color(60,80,100));

			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, SamplerState.PointWrap, DepthStencilState.Default, RasterizerState.CullNone);
			
			Scene.Render(spriteBatch);
			
			spriteBatch.End();
			
			#if DEBUG
			Gizmo.Render();
			#endif
			
			base.Draw(gameTime);
		}
	}
}
