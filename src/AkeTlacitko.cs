/// <summary>
/// Three-value enum, passed as the argument of zmenaTlacitka delegates.
/// </summary>
public enum AkeTlacitko {dvaKrat, split, insurance};
public delegate void zmenaTlacitka(AkeTlacitko tlacitko);
