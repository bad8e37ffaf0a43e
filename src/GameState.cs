/*
 * Phases a game can be in, such as item selection, play, pause and FinalFlight.
 */
using UnityEngine;

public enum GameState
{
	SelectStartingItems,
	Ready,
	Play,
	Pause,
	FinalFlight,
	Stop
}
