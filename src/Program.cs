namespace HeliumPig
{
	public static class Program
	{
		public static void Main()
		{
			using (GameMain game = new GameMain())
			{
				game.Run();
				// The phone deactivates a game as it closes, which saves the trial lives; the
				// desktop window does not, so they are saved here.
				HeliumPig.Game.LifeController.ShutDown();
			}
		}
	}
}
