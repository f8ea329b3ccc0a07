/*
 * Serializable per-level settings with no behaviour; GameManager holds a list of them in
 * levelParam.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelParameter
{
    public GameObject MapPrefab;
    public int numberBG;
    public int numberBG2;
    public int level;
    public int time;
    public int scoreStar1;
    public int scoreStar2;
    public int scoreStar3;
    public bool checkBoss;
}
