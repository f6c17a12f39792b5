/*
 * Lists four texture entries valued zero to three, with play as the default.
 */
using UnityEngine;

public enum MyTextures
{
    play,
    t_share,
    f_share,
    b_share
}
