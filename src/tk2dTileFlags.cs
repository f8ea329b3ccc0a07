/*
 * Tile flip and rotation flags sit in bits 24 to 26, so they can be combined.
 */
using System;
using UnityEngine;

[Flags]
public enum tk2dTileFlags
{
    None  = 0,
    FlipX = 0x01000000,
    FlipY = 0x02000000,
    Rot90 = 0x04000000,
}
