// Stand-in for the Windows Phone GamePad (Microsoft.Xna.Framework.Input): the phone's Back button,
// which is the Escape key here. Returns MonoGame's own GamePadState.
namespace Microsoft.Xna.Framework.Input
{
	public static class GamePad
	{
		private static bool backSet;

		// For tests: holds the Back button down until called with false.
		public static void SetBack(bool pressed)
		{
			backSet = pressed;
		}

		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			bool back = backSet || Keyboard.GetState().IsKeyDown(Keys.Escape);
			return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(back ? Buttons.Back : 0), new GamePadDPad());
		}
	}
}
