/*
 * Shared enums and plain data structs for the game: bullet kinds, day or night scenes, character
 * roles, tooth surfaces, and records for stages, bullets, brushing specs, users, timed edge
 * positions and device readings. The file only holds data and has no behaviour.
 */
using UnityEngine;

public enum BulletType
{
    NormalA,
    NormalB,
    NormalC,
    NormalD,

    ShotGun,
    Missile,
    Laser
}

public enum SceneType
{
    DAY,
    NIGHT
}

public enum CharacType
{
    PLAYER,
    MONSTER1,
    MONSTER2,
    MONSTER3,
    BOSS
}

/// <summary>
/// Values follow declaration order: 0–13 are the outer surfaces, 14–27 the inner ones and 28–31 the
/// occlusal ones. Reordering or inserting members changes the integer behind every later member.
/// </summary>
public enum ToothFaceType
{
    TM_UL_Molar_Out,
    TM_UL_Cannine_Out,
    TM_UL_Incisor_Out,
    TM_UP_Out,
    TM_UR_Incisor_Out,
    TM_UR_Cannine_Out,
    TM_UR_Molar_Out,
    TM_DL_Molar_Out,
    TM_DL_Cannine_Out,
    TM_DL_Incisor_Out,
    TM_Down_Out,
    TM_DR_Incisor_Out,
    TM_DR_Cannine_Out,
    TM_DR_Molar_Out,

    TM_UL_Molar_In,
    TM_UL_Cannine_In,
    TM_UL_Incisor_In,
    TM_UP_In,
    TM_UR_Incisor_In,
    TM_UR_Cannine_In,
    TM_UR_Molar_In,
    TM_DL_Molar_In,
    TM_DL_Cannine_In,
    TM_DL_Incisor_In,
    TM_Down_In,
    TM_DR_Incisor_In,
    TM_DR_Cannine_In,
    TM_DR_Molar_In,

    TM_DL_Occlusion,
    TM_DR_Occlusion,

    TM_UL_Occlusion,
    TM_UR_Occlusion
}

/// <summary>
/// The two BulletData fields are structs held by value, so copying a StageData also copies its
/// bullet settings.
/// </summary>
public struct StageData
{
    public int id;
    public ToothFaceType toothType;
    public string teethGroupName;
    public float stageTime;
    public CharacType monsterType;
    public SceneType sceneType;
    public BulletData playerBullet;
    public BulletData enemyBullet;
}

public struct BulletData
{
    public int id;
    public BulletType type;
    public int count;
    public float delay;
    public CharacType shooter;
}

public struct BrushingSpec
{
    public float speed;
    public float wide;
}

public struct User
{
    public string user_name;
    public string id;
}

public struct EdgePosition
{
    public Vector2 position;
    public float time;
}

/// <summary>
/// Pairs a main and a current tooth face with brushing measurements.
/// </summary>
public struct DeviceData
{
    public ToothFaceType mainToothFaceID;
    public ToothFaceType currentToothFaceID;
    public float brushingSpeed;
    public float brushingWide;
    public float brushingTime;
    public float brushingIntensity;
}
