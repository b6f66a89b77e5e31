/*
 * Eight-value enum of screens, Menu and Game first, Backgrounds last.
 */
using UnityEngine;

public enum ScreenType {
	Menu,
	Game,
	PausaMenu,
	Instructions,
	Settings,
	About,
	Languages,
	Backgrounds
}
