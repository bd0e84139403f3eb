namespace HeliumPig
{
	public static class Program
	{
		public static void Main()
		{
			using (GameMain game = new GameMain())
				game.Run();
		}
	}
}
