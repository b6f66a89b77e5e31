/*
 * Two delegate types: one parameterless, one taking a bool named zratat.
 */
using UnityEngine;

public delegate void KartaDelegat();
public delegate void kartaDosla(bool zratat);
