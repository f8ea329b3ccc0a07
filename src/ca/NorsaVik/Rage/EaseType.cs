/*
 * Names easing curves: Linear, then In, Out and InOut variants of each standard family, plus
 * Spring. Values number from zero in declaration order, so inserting a member shifts every later
 * value.
 */
using UnityEngine;

namespace ca.NorsaVik.Rage
{
    public enum EaseType
    {
        Linear,
        SineIn, SineOut, SineInOut,
        QuadIn, QuadOut, QuadInOut,
        CubicIn, CubicOut, CubicInOut,
        QuartIn, QuartOut, QuartInOut,
        QuintIn, QuintOut, QuintInOut,
        ExpoIn, ExpoOut, ExpoInOut,
        CircIn, CircOut, CircInOut,
        BackIn, BackOut, BackInOut,
        ElasticIn, ElasticOut, ElasticInOut,
        BounceIn, BounceOut, BounceInOut,
        Spring
    }
}
