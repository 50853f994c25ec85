/*
 * Pairs a tip string with a Vector2 position.
 */
using UnityEngine;

public struct skillTipsMessage
{
    public string tips;
    public Vector2 pos;
}
