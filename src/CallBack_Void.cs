/// <summary>
/// Callback delegate types: one takes no arguments, the other a single bool.
/// </summary>
public delegate void CallBack_Void();
public delegate void CallBack_Void_B(bool b);
