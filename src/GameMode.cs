/*
 * Defines two game modes numbered from one, so zero matches neither mode.
 */
using UnityEngine;

public enum GameMode
{
    Missions = 1,
    Survival = 2
}
