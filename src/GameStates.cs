/// <summary>
/// The game's two phases; the controller starts in waitingToStart.
/// </summary>
public enum GameStates { waitingToStart, inGame }
