/*
 * Checks the rules the game rests on one by one: how Animation steps and clamps frames, the order
 * and pausing of Scene updates and drawing, FileSystem's handling of missing files and write
 * modes, LifeController's 150 s recharge capped at three lives, and how ToplistController places
 * scores. Static state such as DeltaTime is set by hand before each call that reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HeliumPig.Game;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Rust0Engine.core;
using Rust0Engine.rendering;
using Rust0Engine.scenemanager;
using Xunit;

namespace HeliumPig.Tests
{
	/**
	* The rules that the jobs rest on, in the engine and the game's controllers.
	*/
	public class RuleTests
	{
		public RuleTests()
		{
			TestGame.ClearFiles();
		}

		/// <summary>
		/// Returns the frame index after each update of a three-frame strip of 10-pixel frames
		/// starting at x 100. An update of 0.1001 s is just over frameTime, so each call makes one
		/// step, and the leftover never adds up to another step.
		/// </summary>
		private static int[] Steps(AnimationLoopMode loopMode, AnimationDirection direction, int count)
		{
			Animation animation = new Animation(new Rectangle(100, 0, 10, 10), 3, 0.1f, loopMode, AnimationFramesetDirection.HORIZONTAL, direction);
			int[] frames = new int[count];
			for (int i = 0; i < count; i++)
			{
				animation.Update(0.1001f);
				frames[i] = (animation.GetFrame().X - 100) / 10;
			}
			return frames;
		}

		[Fact]
		public void AnimationStepsByItsLoopModeAndKeepsWithinItsFrames()
		{
			Assert.Equal(new[] { 1, 2, 2, 2 }, Steps(AnimationLoopMode.NONE, AnimationDirection.FORWARD, 4));
			Assert.Equal(new[] { 1, 2, 0, 1 }, Steps(AnimationLoopMode.FORWARD, AnimationDirection.FORWARD, 4));
			// From 0 the frame goes to 1 and then 2. Frame 3 is past the end, so step turns to -1,
			// giving 1 and then 0. Frame -1 is before the start, so step turns back, giving 1.
			Assert.Equal(new[] { 1, 2, 1, 0, 1 }, Steps(AnimationLoopMode.PING_PONG, AnimationDirection.FORWARD, 5));
			Assert.Equal(new[] { 0, 0 }, Steps(AnimationLoopMode.FORWARD, AnimationDirection.NONE, 2));

			Animation animation = new Animation(new Rectangle(200, 0, 18, 19), 7, 1f, AnimationLoopMode.NONE, AnimationFramesetDirection.HORIZONTAL, AnimationDirection.FORWARD);
			// 7 is clamped to the last frame, 6, at x 200 + 6 * 18 = 308; an origin of 0.5 on an
			// 18 by 19 frame is 9 by 9.5 texels.
			animation.SetCurrentFrame(7);
			Assert.Equal(new Rectangle(308, 0, 18, 19), animation.GetFrame());
			animation.SpriteOrigin = new Vector2(0.5f);
			Assert.Equal(new Vector2(9f, 9.5f), animation.SpriteOrigin);
		}

		private class Recorder : GameObject
		{
			public static List<string> Calls = new List<string>();
			public string Name;
			public GameObject RemoveOnUpdate;

			protected override void update()
			{
				Calls.Add("update " + Name);
				if (RemoveOnUpdate != null)
					RemoveOnUpdate.RemoveFromGame();
			}

			protected override void beginDraw(params SpriteBatch[] spriteBatch)
			{
				Calls.Add("begin " + Name);
			}

			protected override void draw(params SpriteBatch[] spriteBatch)
			{
				Calls.Add("draw " + Name);
			}

			protected override void endDraw(params SpriteBatch[] spriteBatch)
			{
				Calls.Add("end " + Name);
			}
		}

		[Fact]
		public void SceneDrawsInThreePassesAndUpdatesOnlyWhileRunning()
		{
			Recorder.Calls.Clear();
			Scene.SetActiveScene("rules");
			Recorder first = new Recorder { Name = "1" };
			Recorder second = new Recorder { Name = "2" };
			GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.5));

			Scene.Render();
			Assert.Equal(new[] { "begin 1", "begin 2", "draw 1", "draw 2", "end 1", "end 2" }, Recorder.Calls);

			Recorder.Calls.Clear();
			Scene.Pause();
			// While the scene is paused no object updates, yet DeltaTime still takes the frame's
			// 0.5 s.
			Scene.Update(frame);
			Assert.Empty(Recorder.Calls);
			Assert.Equal(0.5f, GameObject.DeltaTime);

			Scene.Unpause();
			first.RemoveOnUpdate = second;
			// first removes second during its own update; the copied list still holds second, but
			// IsIn skips it.
			Scene.Update(frame);
			Assert.Equal(new[] { "update 1" }, Recorder.Calls);

			Scene.DestroyScene("rules");
			Assert.False(first.InGame);
		}

		[Fact]
		public void FileSystemReadsAMissingFileAsNoLinesAndWritesLines()
		{
			Assert.False(FileSystem.FileExists("trial.dat"));
			Assert.Empty(FileSystem.ReadFile("trial.dat"));
			FileSystem.WriteFile("trial.dat", new[] { "a", "b" }, FileMode.Create);
			FileSystem.WriteFile("trial.dat", new[] { "c" }, FileMode.Append);
			Assert.Equal(new[] { "a", "b", "c" }, FileSystem.ReadFile("trial.dat"));
		}

		[Fact]
		public void LivesRechargeOverTimeAndOnRestoreUpToThree()
		{
			LifeController.StartUp();
			Assert.Equal(3, LifeController.RemainingLives);
			GameObject.DeltaTime = 1f;
			LifeController.update();
			Assert.True(LifeController.CanStartGame());
			LifeController.update();
			// Two 1 s updates around CanStartGame show 2:29, so starting spent a life and only the
			// second update counted against the 150 s recharge; 149 s more restores the third
			// life.
			Assert.Equal("2:29", LifeController.TimeSTR);
			GameObject.DeltaTime = 149f;
			LifeController.update();
			Assert.Equal(3, LifeController.RemainingLives);

			// Saved 100 s before a life and 350 s away: 400 s since the period began give two
			// lives, with 100 s of the next 150 s gone.
			FileSystem.WriteFile("trial.dat", new[] { DateTime.UtcNow.AddSeconds(-350).ToString(), "0", "100" }, FileMode.Create);
			LifeController.StartUp();
			Assert.Equal(2, LifeController.RemainingLives);
			Assert.InRange(LifeController.TimeToNextLife.TotalSeconds, 49, 50);

			// A file saved 1000 s ago with one life would give more than three lives, but the
			// count stops at three.
			FileSystem.WriteFile("trial.dat", new[] { DateTime.UtcNow.AddSeconds(-1000).ToString(), "1", "0" }, FileMode.Create);
			LifeController.StartUp();
			Assert.Equal(3, LifeController.RemainingLives);
		}

		private static void Submit(int score, string answer)
		{
			// Feeds answer as console input to the name prompt and discards the prompt's output.
			Console.SetIn(new StringReader(answer));
			Console.SetOut(new StringWriter());
			ToplistController.CompareScores(score);
		}

		[Fact]
		public void TopTenPlacesByScoreAheadOfTiesOncePerValidatedRun()
		{
			ToplistController.LoadScores();

			ToplistController.Validate();
			Submit(0, "Tie\n");
			Assert.Equal(0, ToplistController.LastUpdatedEntry);
			Assert.Equal(new[] { "Tie", "0" }, ToplistController.GetEntry(0));

			// Without a new Validate, this score is not placed.
			Submit(50, "Ignored\n");
			Assert.Equal("Tie", ToplistController.GetEntry(0)[0]);

			ToplistController.Validate();
			// An empty name is saved as Nameless, and 50 ranks ahead of Tie's 0.
			Submit(50, "\n");
			Assert.Equal(new[] { "Nameless", "50" }, ToplistController.GetEntry(0));
			Assert.Equal("Tie", ToplistController.GetEntry(1)[0]);

			ToplistController.Validate();
			// No input at all places nothing and leaves the scene unpaused. The validation is not
			// used up, so the next score of 20 is placed between 50 and 0 without another
			// Validate.
			Submit(20, "");
			Assert.False(Scene.Paused);
			Assert.Equal("Tie", ToplistController.GetEntry(1)[0]);
			Assert.True(ToplistController.LastUpdatedEntry == -1);

			Submit(20, "Low\n");
			Assert.Equal(new[] { "Low", "20" }, ToplistController.GetEntry(1));
			Assert.Equal(new[] { "Tie", "0" }, ToplistController.GetEntry(2));
			Assert.Contains("Low|20", FileSystem.ReadFile("scores.lol"));
		}
	}
}
