/// <summary>
/// Two-value enum, clovek and pc, in that declared order.
/// </summary>
public enum TypHraca {clovek, pc};
