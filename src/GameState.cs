/*
 * Lists five game states, with Play at zero as the default value.
 */
using UnityEngine;

public enum GameState
{
	Play,
	Pause,
	Win,
	Lose,
    Tutorial,
}
