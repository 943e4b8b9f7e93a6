/*
 * Holds battle enums for avatar parts, game state and object layers, and an interface that reports
 * actors, by integer id, entering or leaving alert and attack ranges.
 */
using System;

public enum E_AVATAR_TYPE
{
    E_AVATAR_NONE = -1,
    E_AVATAR_HEAD = 1,
    E_AVATAR_BODY = 2,
    E_AVATAR_ARM_L = 3,
    E_AVATAR_ARM_R = 4,
    E_AVATAR_BALL = 5,
    E_AVATAR_LEG = 6,
    E_AVATAR_SHOES = 7,
    E_AVATAR_WING = 8,
}
public enum E_GAME_STATE
{
    E_NULL = -1,
    E_PAUSE = 1,
    E_PLAY = 2,
    E_GAMEOVER = 3,
}

public enum GameObjectLayerDefine
{
    /// <summary>
    /// The members after this one take 9, 10 and so on up to 28, so inserting a member shifts every
    /// later layer.
    /// </summary>
    TERRAIN = 8,
    BANKER,
    TRIGGER,
    BORNPLACE,
    EGGS,
    BREAKBUILDING,
    WARFOG,
    WAYPOINT,
    ENEMYBASE,
    SELFBASE,
    ENEMYBULLET,
    SELFBULLET,
    MAINBASE,
    TIMER,
    COUNTER,
    MAINCAMERA,
    SANDBOX,
    HIDE_LAYER,
    ALERT_LAYER,
    SELF_ATTACK_LAYER,
    ENEMY_ATTACK_LAYER
}

public interface IActorIdentify
{
    void EnterAlertRange(Int32 actorId);
    void EnterAttackRange(Int32 actorId);
    void ExitAlertRange(Int32 actorId);
    void ExitAttackRange(Int32 actorId);
}
