/// <summary>
/// Panel names; ingamePanel's text names the example's in-game panel.
/// </summary>
public enum UIPanelsName { ingamePanel }
