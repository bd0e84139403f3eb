/*
 * The screens and phases the game moves between, compared against GameInstance.State.
 */
namespace HeliumPig.Game
{
    public enum GameState
    {
        MainMenu = 0,
        Playing = 1,
        GameOver = 2,
        ShowRanking = 3,
        InfoScreen = 4,
    }
}
