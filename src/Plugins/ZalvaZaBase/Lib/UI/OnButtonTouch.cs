/// <summary>
/// Handler given the touched CGButton, returning a bool to its caller.
/// </summary>
public delegate bool OnButtonTouch(CGButton AButton);
