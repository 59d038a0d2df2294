/// <summary>
/// Callback with no arguments and no result, raised when settings change.
/// </summary>
public delegate void BWOnSettingsChanged();
