/// <summary>
/// Delegate type for handlers that take one boolean and return nothing.
/// </summary>
public delegate void ButtonClicked(bool okClick);
