extern alias game;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using HeliumPig;
using HeliumPig.Game;
using Microsoft.Xna.Framework;
using Xunit;
using GamePad = game::Microsoft.Xna.Framework.Input.GamePad;
using TouchPanel = game::Microsoft.Xna.Framework.Input.Touch.TouchPanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HeliumPig.Tests
{
	/**
	* The real game, started afresh for each test, driven a frame at a time with the phone's input.
	*/
	public class TestGame : GameMain
	{
		public readonly StringWriter Output = new StringWriter();

		// Kept from the collector, whose finalizers would release windows still in use.
		private static readonly List<TestGame> games = new List<TestGame>();

		public TestGame(string answers = "")
		{
			games.Add(this);
			Console.SetIn(new StringReader(answers));
			Console.SetOut(Output);
			RunOneFrame();
			OnActivated(this, EventArgs.Empty);
			RunOneFrame();
		}

		public static void ClearFiles()
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
				foreach (string name in store.GetFileNames())
					store.DeleteFile(name);
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				RunOneFrame();
		}

		public void Tap(float x, float y)
		{
			TouchPanel.QueueTap(new Vector2(x, y));
			RunOneFrame();
		}

		public void Back()
		{
			GamePad.SetBack(true);
			RunOneFrame();
			GamePad.SetBack(false);
			RunOneFrame();
		}

		public void Activate()
		{
			OnActivated(this, EventArgs.Empty);
		}

		public void Deactivate()
		{
			OnDeactivated(this, EventArgs.Empty);
		}

		/**
		* Starts a run with a tap on PLAY and after half a second ends it on an obstacle put on the pig.
		*/
		public void Crash()
		{
			Tap(400, 300);
			Frames(30);
			Obstacle obstacle = Obstacle.Create();
			obstacle.Position = GameInstance.Pig.Position;
			RunOneFrame();
		}

		/**
		* Only the game's scene goes: MonoGame's audio does not start again in a process whose game
		* was disposed, so the window stays open until the tests end.
		*/
		protected override void Dispose(bool disposing)
		{
			GameInstance.Destroy();
		}
	}
}
