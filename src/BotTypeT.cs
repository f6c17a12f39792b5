/*
 * Lists three bot kinds, valued zero to two, with Ground as the default.
 */
using UnityEngine;


public enum BotTypeT
{
    Ground,
    Bird,
    Fish,
}
