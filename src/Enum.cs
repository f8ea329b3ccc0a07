/*
 * Declares the game's shared enums for game, enemy, player and item states, enemy species, effects
 * and wood movement. None sets explicit values, so each numbers from zero in declaration order and
 * reordering changes them.
 */
using UnityEngine;
public enum GameState
{
    Playing,
    Pause,
    Win,
    GameOver,
    Revival
}
public enum ItemType
{
    Lives,
    Armor,
    Bullet
}
public enum SpeciesEffect
{
    EffectBoom,
    EffectBoomWall,
    EffectCoin,
    EffectBreakYellow,
    EffectBreakBlu
}
public enum SpeciesEnemy
{
    Mushroom,
    Snail,
    Frog,
    Rose,
    Spider,
    Bee,
    Ghost,
    BossSpider,
}
public enum StateEnemy
{
    Movement,
    Sleep,
    Die,
    Fall
}
public enum StateItemPlayer
{
    Start,
    Normal,
    Lives,
    EndLives,
    Armor,
}
public enum StatePlayer
{
    Idle,
    Jump,
    Move,
    Die,
    Sit
}
public enum WoodType
{
    UpDown,
    LeftRight
}
