/*
 * Serializable struct holding two strings, Ram and Vypln, for Unity serialization.
 */
using UnityEngine;

[System.Serializable]
public struct FarbaNadpisu {
	public string Ram;
	public string Vypln;
}
