/// <summary>
/// Preference keys; the tests read the bomb and wipe-out counts under these names.
/// </summary>
public enum prefKeys { noBomb, noWipeOut }
