/*
 * Lists five slots numbered one to five, so zero matches no slot.
 */
using UnityEngine;

public enum Slot
{
    head = 1,
    body,
    lags,
    hand,
    steps,   
}
