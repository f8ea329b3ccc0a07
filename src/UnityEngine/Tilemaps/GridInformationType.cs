/*
 * Serializable enum naming six value kinds, from Integer to Color.
 */
using System;
using UnityEngine;

namespace UnityEngine.Tilemaps
{
    [Serializable]
    internal enum GridInformationType { Integer, String, Float, Double, UnityObject, Color, }
}
