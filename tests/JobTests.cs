/*
 * Drives the started game through each job a player can do, such as tapping menu spots, holding a
 * finger, pressing Back, crashing, and switching the app away and back, then checks GameInstance,
 * the saved files and the console output. The extern alias names the game's own GamePad, Guide and
 * TouchPanel apart from MonoGame's types of the same names. The menu spots used are Play at
 * 400,300, Info at 200,400, Rate at 400,400, Sound at 600,400 and feedback at 50,50.
 */
extern alias game;
using System;
using System.Reflection;
using HeliumPig.Game;
using Microsoft.Xna.Framework;
using Rust0Engine.audio;
using Rust0Engine.core;
using Rust0Engine.scenemanager;
using Xunit;
using GamePad = game::Microsoft.Xna.Framework.Input.GamePad;
using Guide = game::Microsoft.Xna.Framework.GamerServices.Guide;
using TouchPanel = game::Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace HeliumPig.Tests
{
	/**
	* One test for each job of the game, through the started game.
	*/
	public class JobTests
	{
		public JobTests()
		{
			// Each test starts with no saved files, so lives or scores written by an earlier test
			// cannot change its asserts.
			TestGame.ClearFiles();
		}

		[Fact]
		public void StartOpensTheMainMenu()
		{
			using (TestGame game = new TestGame())
			{
				game.Frames(2);
				Assert.Equal(GameState.MainMenu, GameInstance.State);
				Assert.Equal(512, GameInstance.SpriteSheet.Width);
				Assert.NotNull(GameInstance.Font_UI_Big);
				Assert.Equal(3, LifeController.RemainingLives);
			}
		}

		[Fact]
		public void TapOnPlayStartsARunWhereTouchLiftsAndBalloonsPop()
		{
			using (TestGame game = new TestGame())
			{
				game.Tap(400, 300);
				Assert.Equal(GameState.Playing, GameInstance.State);
				// Starting a run spends one of the three lives.
				Assert.Equal(2, LifeController.RemainingLives);

				game.Frames(60);
				// Full helium lets the held touch lift the pig; screen Y grows downward, so a rise
				// shows as Position.Y falling by more than 20.
				GameInstance.Pig.HeliumAmount = 1f;
				float height = GameInstance.Pig.Position.Y;
				TouchPanel.SetTouch(new Vector2(400, 240));
				game.Frames(10);
				TouchPanel.SetTouch(null);
				Assert.True(GameInstance.Pig.Position.Y < height - 20);

				GameInstance.Pig.HeliumAmount = 0f;
				// With helium at 0, a pop shows as a refill to 1: one frame with the balloon on
				// the pig pops it, takes it out of the game and frees its treat.
				Balloon balloon = Balloon.Create();
				balloon.Position = GameInstance.Pig.Position;
				Treat treat = balloon.Treat;
				game.Frames(1);
				Assert.Equal(1f, GameInstance.Pig.HeliumAmount);
				Assert.False(balloon.InGame);
				Assert.Null(treat.Balloon);
			}
		}

		[Fact]
		public void ACrashEndsTheRunAndTheScrollStops()
		{
			using (TestGame game = new TestGame())
			{
				game.Crash();
				Assert.Equal(GameState.GameOver, GameInstance.State);
				// After the crash the scroll slows over many frames; the loop stops once Speed
				// reaches 0, or after 600 frames.
				for (int i = 0; i < 600 && GameInstance.Speed > 0; i++)
					game.Frames(1);
				Assert.Equal(0f, GameInstance.Speed);
			}
		}

		[Fact]
		public void ATopTenScoreIsNamedSavedAndReadBack()
		{
			using (TestGame game = new TestGame("Porky\n"))
			{
				game.Crash();
				GameInstance.CollectedTreats = 2;
				game.Back();
				Assert.Equal(GameState.ShowRanking, GameInstance.State);
				string[] entry = ToplistController.GetEntry(ToplistController.LastUpdatedEntry);
				Assert.Equal("Porky", entry[0]);
				Assert.True(int.Parse(entry[1]) > 0);
				// Scores are saved as name|score lines, and the second start reads Porky back as
				// the top entry.
				Assert.Contains("Porky|" + entry[1], FileSystem.ReadFile("scores.lol"));
				game.Tap(400, 240);
				Assert.Equal(GameState.MainMenu, GameInstance.State);
			}
			using (TestGame game = new TestGame())
				Assert.Equal("Porky", ToplistController.GetEntry(0)[0]);
		}

		[Fact]
		public void BackDuringARunPausesThenContinuesOrExitsToTheMenu()
		{
			// The answers go to the two Back prompts: 1 resumes the run and leaves the scene
			// unpaused, while 0 returns to the menu and takes the pig out of the scene.
			using (TestGame game = new TestGame("1\n0\n"))
			{
				game.Tap(400, 300);
				game.Back();
				Assert.Contains("Paused", game.Output.ToString());
				Assert.Equal(GameState.Playing, GameInstance.State);
				Assert.False(Scene.Paused);

				game.Back();
				Assert.Equal(GameState.MainMenu, GameInstance.State);
				Assert.False(GameInstance.Pig.InGame);
			}
		}

		[Fact]
		public void InfoShowsTheCreditsUntilATapOrBack()
		{
			using (TestGame game = new TestGame())
			{
				game.Tap(200, 400);
				Assert.Equal(GameState.InfoScreen, GameInstance.State);
				game.Tap(10, 10);
				Assert.Equal(GameState.MainMenu, GameInstance.State);
				game.Tap(200, 400);
				game.Back();
				Assert.Equal(GameState.MainMenu, GameInstance.State);
			}
		}

		[Fact]
		public void TheSoundSettingIsSavedAndReadAtTheNextStart()
		{
			using (TestGame game = new TestGame())
			{
				game.Tap(600, 400);
				Assert.False(SoundClipCollection.SOUND_ENABLED);
				Assert.Equal(new[] { "False" }, FileSystem.ReadFile("settings.dat"));
			}
			// SOUND_ENABLED is static, so it is set back to true before the second start; this
			// shows that settings.dat turns the sound off again. It is reset once more afterwards
			// for the tests that follow.
			SoundClipCollection.SOUND_ENABLED = true;
			using (TestGame game = new TestGame())
				Assert.False(SoundClipCollection.SOUND_ENABLED);
			SoundClipCollection.SOUND_ENABLED = true;
		}

		[Fact]
		public void RateOpensTheMarketplaceReview()
		{
			using (TestGame game = new TestGame())
			{
				game.Tap(400, 400);
				Assert.Contains("marketplace review", game.Output.ToString());
			}
		}

		[Fact]
		public void TheFeedbackIconOpensTheEmailToTheAuthor()
		{
			using (TestGame game = new TestGame())
			{
				game.Tap(50, 50);
				Assert.Contains("to gardador@gmail.com, subject Piggy treats 1.0 feedback", game.Output.ToString());
				Assert.True(Scene.Paused);
			}
		}

		[Fact]
		public void TrialLivesAreSpentSavedRestoredAndNoneLeftStartsNothing()
		{
			// Each 0 answers the Back prompt of one of three runs and leads to the menu. The final
			// 1 answers the trial prompt raised by a fourth Play with no lives left, and with the
			// store unreachable the menu stays.
			using (TestGame game = new TestGame("0\n0\n0\n1\n"))
			{
				for (int run = 0; run < 3; run++)
				{
					game.Tap(400, 300);
					game.Back();
				}
				Assert.Equal(0, LifeController.RemainingLives);

				game.Tap(400, 300);
				Assert.Contains("Trial version", game.Output.ToString());
				Assert.Contains("store is not reachable", game.Output.ToString());
				Assert.Equal(GameState.MainMenu, GameInstance.State);
				Assert.True(Guide.IsTrialMode);

				game.Deactivate();
				string[] saved = FileSystem.ReadFile("trial.dat");
				// The saved countdown has run out and a whole recharge more.
				saved[0] = DateTime.UtcNow.AddSeconds(-LifeController.LifeRechargeTime - Convert.ToSingle(saved[2]) - 2).ToString();
				FileSystem.WriteFile("trial.dat", saved, System.IO.FileMode.Create);
				// Activate reads the file back: saved[2] seconds bring the first life and
				// LifeRechargeTime more bring the second, so 0 lives become 2.
				game.Activate();
				Assert.Equal(2, LifeController.RemainingLives);
			}
		}

		[Fact]
		public void BackOnTheMainMenuClosesTheGame()
		{
			using (TestGame game = new TestGame())
			{
				GamePad.SetBack(true);
				game.Frames(1);
				// Back stays held until it is cleared, so otherwise it would reach later frames
				// and later tests.
				GamePad.SetBack(false);
				// Game.Exit asks MonoGame's platform to leave its run loop.
				object platform = typeof(Microsoft.Xna.Framework.Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
				Assert.Equal(1, platform.GetType().GetField("_isExiting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platform));
			}
		}
	}
}
