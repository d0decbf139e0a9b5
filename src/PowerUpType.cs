/// <summary>
/// Reward kinds; the example casts tag indexes 0 to 3 into these.
/// </summary>
public enum PowerUpType { doubleBullet, threeBullet, bomb, wipeOut }
