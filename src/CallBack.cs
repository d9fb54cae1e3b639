/// <summary>
/// Delegate shapes: one returns bool with no arguments, one takes an int.
/// </summary>
public delegate bool CallBack_Bool_V();
public delegate void CallBack_Void_I(int i);
