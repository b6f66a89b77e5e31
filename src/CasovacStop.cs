/// <summary>
/// Delegate type for methods that take no arguments and return nothing.
/// </summary>
public delegate void CasovacStop ();
