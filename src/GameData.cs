/*
 * Builds and holds the game's default tables: seven bullet presets and one preset per stage for 32
 * stages, along with the score, remaining-time and handedness fields that Unity's serializer picks
 * up because they are public. The constructor calls SetDefaultData, which reads Global.isThreeMin
 * once and fills the tables. It always fills BulletDataSet first, then one of two stage builders,
 * because each stage entry takes its player and enemy bullets from that array. The two stage
 * tables share the same tooth order, scenes and bullet choices. They differ in per-stage time, and
 * in the monster type for five stages.
 */
using System;
using UnityEngine;

/// <summary>
/// GameData:
/// 游戏数据，主要保存全局的游戏信息
/// </summary>
[System.Serializable]
public class GameData{

	
	// 游戏分数数据。
	public int score;
	// 游戏剩余时间
	public float stageTime;
	// 子弹数据
	public BulletData[] BulletDataSet;
	// 关卡数据
	public StageData[] StageDataSet;
	// 记录惯用手
	public bool isRightHanded = true;

    /// <summary>
    /// Global.isThreeMin is read only here, through SetDefaultData. Changing the mode later leaves
    /// the old stage table in place until SetDefaultData is called again.
    /// </summary>
    public GameData()
    {
        // After construction both arrays are populated. The score and stageTime fields keep their
        // default of 0, and isRightHanded keeps its initializer value of true, because
        // SetDefaultData does not touch them.
        SetDefaultData();
    }

    /// <summary>
    /// 设置游戏默认数据
    /// </summary>
    public void SetDefaultData()
    {
        // Each call allocates new arrays and assigns them over the old ones, so a second call
        // discards whatever entries the previous tables held, including any edits made to them at
        // run time. The flag only decides which stage builder runs. The bullet table is the same
        // in both branches.
        if (Global.isThreeMin)
        {
            // This must come before the stage builder. Every stage entry reads BulletDataSet[0]
            // and one of indices 1 to 3, so running the stage builder against an unfilled array
            // would fail.
            SetDefaultBulletData();
            // Only the stage times, and the monster types of stages 14 and 23 to 26, differ from
            // the table that SetDefaultStageData builds.
            SetDefaultStageDataThree();
        }
        else
        {
            // The bullet table built here is identical to the one in the other branch, so
            // switching modes only changes the stage table.
            SetDefaultBulletData();
            // This stage table has shorter per-stage times, which sum to 120 against 180 in
            // SetDefaultStageDataThree.
            SetDefaultStageData();
        }
    }

    /// <summary>
    /// 设置子弹数据
    /// </summary>
    private void SetDefaultBulletData()
    {
        // The size is fixed at 7 and indices 0 to 6 are each written exactly once below. Adding a
        // preset means raising this size as well, or the new write will throw
        // IndexOutOfRangeException.
        BulletDataSet = new BulletData[7];
        // One local is reused for all seven entries. A new BulletData is created before each one,
        // so no field value set for one preset carries over into the next.
        BulletData mBulletData;
        //设置主Player-普通子弹A
        mBulletData = new BulletData();
        // Across the table, id equals array index plus one, from id 1 at index 0 to id 7 at index
        // 6. Code that maps an id to a slot in this array depends on that pattern holding.
        mBulletData.id = 1;
        mBulletData.type = BulletType.NormalA;
        // The player's four presets differ only in type, count and delay: NormalA 4 and 0.8,
        // ShotGun 2 and 1.0, Missile 4 and 1.2, Laser 1 and 1.5.
        mBulletData.count = 4;
        mBulletData.delay = 0.8f;
        // Entries at indices 0, 4, 5 and 6 carry the PLAYER shooter. Every stage in both stage
        // tables uses index 0 as its playerBullet.
        mBulletData.shooter = CharacType.PLAYER;
        BulletDataSet[0] = mBulletData;

        //设置普通怪物1-小怪普通子弹B
        mBulletData = new BulletData();
        // Index 1 is the enemy bullet for most stages in both stage tables, whatever their
        // monsterType. The shooter value set below is not consulted when a stage picks it.
        mBulletData.id = 2;
        mBulletData.type = BulletType.NormalB;
        mBulletData.count = 1;
        mBulletData.delay = 0.5f;
        mBulletData.shooter = CharacType.MONSTER1;
        BulletDataSet[1] = mBulletData;
        //设置Boss-NormalC
        mBulletData = new BulletData();
        // Indices 2 and 3 both carry the BOSS shooter with different count and delay values, 4 and
        // 0.8 against 1 and 0.5. The stage tables use each of them as an enemyBullet on several
        // non-boss stages as well.
        mBulletData.id = 3;
        mBulletData.type = BulletType.NormalC;
        mBulletData.count = 4;
        mBulletData.delay = 0.8f;
        mBulletData.shooter = CharacType.BOSS;
        BulletDataSet[2] = mBulletData;

        //设置Boss-NormalD
        mBulletData = new BulletData();
        // Index 3 is the enemy bullet for stages 5, 9, 14, 19, 21, 23 and 28 in both stage tables.
        mBulletData.id = 4;
        mBulletData.type = BulletType.NormalD;
        mBulletData.count = 1;
        mBulletData.delay = 0.5f;
        mBulletData.shooter = CharacType.BOSS;
        BulletDataSet[3] = mBulletData;

        //设置主Player-ShotGun
        mBulletData = new BulletData();
        // Indices 4 to 6 hold further PLAYER presets: ShotGun, Missile and Laser, with ids 5, 6
        // and 7.
        mBulletData.id = 5;
        mBulletData.type = BulletType.ShotGun;
        mBulletData.count = 2;
        mBulletData.delay = 1.0f;
        mBulletData.shooter = CharacType.PLAYER;
        BulletDataSet[4] = mBulletData;

        //设置主Player-Missile
        mBulletData = new BulletData();
        mBulletData.id = 6;
        mBulletData.type = BulletType.Missile;
        mBulletData.count = 4;
        mBulletData.delay = 1.2f;
        mBulletData.shooter = CharacType.PLAYER;
        BulletDataSet[5] = mBulletData;

        //设置主Player-Laser
        mBulletData = new BulletData();
        mBulletData.id = 7;
        mBulletData.type = BulletType.Laser;
        mBulletData.count = 1;
        mBulletData.delay = 1.5f;
        mBulletData.shooter = CharacType.PLAYER;
        BulletDataSet[6] = mBulletData;

    }

    /// <summary>
    /// 设置关卡数据0-代表第一关
    /// </summary>
    private void SetDefaultStageData()
    {
        // The size comes from Global.StageCount, but the code below writes fixed indices 0 to 31.
        // A count below 32 throws IndexOutOfRangeException at the first write past the end. Any
        // slots above 31 keep their default value.
        StageDataSet = new StageData[Global.StageCount];
        // As with the bullet table, one local is reused and renewed before each stage, and id
        // equals index plus one for all 32 entries.
        StageData mStageData;
        mStageData = new StageData();
        mStageData.id = 1;
        // The toothType order sweeps the lower outer faces from DL through Down to DR (stages 1 to
        // 7), then the lower inner faces back from DR to DL (8 to 14). The upper arch follows the
        // same pattern (15 to 28), and the four occlusion faces UL, DL, DR and UR come last (29 to
        // 32).
        mStageData.toothType = ToothFaceType.TM_DL_Molar_Out;
        mStageData.teethGroupName = "左下后磨牙外侧";
        // Per-stage times in this table range from 3.0 to 6.0, and all 32 add up to 120. The inner
        // molar stages 8, 14, 22 and 28 get the longest value, 6.0.
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        // Every stage in this table is DAY except stages 15 and 21, which are the two BOSS stages
        // and use NIGHT.
        mStageData.sceneType = SceneType.DAY;
        // Bullet entries are taken from BulletDataSet, so SetDefaultBulletData must have run first.
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[0] = mStageData;

        mStageData = new StageData();
        mStageData.id = 2;
        mStageData.toothType = ToothFaceType.TM_DL_Cannine_Out;
        mStageData.teethGroupName = "左下前磨牙外侧";
        // Stage 2 is 3.0 here against 6.0 in the three-minute table. Most stages gain 1.0 to 2.0
        // between the two tables.
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[1] = mStageData;

        mStageData = new StageData();
        mStageData.id = 3;
        mStageData.toothType = ToothFaceType.TM_DL_Incisor_Out;
        mStageData.teethGroupName = "左下尖牙外侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[2] = mStageData;

        mStageData = new StageData();
        mStageData.id = 4;
        mStageData.toothType = ToothFaceType.TM_Down_Out;
        mStageData.teethGroupName = "下侧切牙外侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[3] = mStageData;

        mStageData = new StageData();
        mStageData.id = 5;
        mStageData.toothType = ToothFaceType.TM_DR_Incisor_Out;
        mStageData.teethGroupName = "右下尖牙外侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        // Stage 5 switches the enemy to the index-3 entry: count 1, delay 0.5, in place of the
        // usual index 1.
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[4] = mStageData;

        mStageData = new StageData();
        mStageData.id = 6;
        mStageData.toothType = ToothFaceType.TM_DR_Cannine_Out;
        mStageData.teethGroupName = "右下前磨牙外侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[5] = mStageData;

        mStageData = new StageData();
        mStageData.id = 7;
        mStageData.toothType = ToothFaceType.TM_DR_Molar_Out;
        mStageData.teethGroupName = "右下后磨牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[6] = mStageData;

        mStageData = new StageData();
        mStageData.id = 8;
        mStageData.toothType = ToothFaceType.TM_DR_Molar_In;
        mStageData.teethGroupName = "右下后磨牙内侧";
        // Stage 8 is the first inner molar stage and gets 6.0, the longest time in this table.
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[7] = mStageData;

        mStageData = new StageData();
        mStageData.id = 9;
        mStageData.toothType = ToothFaceType.TM_DR_Cannine_In;
        mStageData.teethGroupName = "右下前磨牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[8] = mStageData;

        mStageData = new StageData();
        mStageData.id = 10;
        mStageData.toothType = ToothFaceType.TM_DR_Incisor_In;
        mStageData.teethGroupName = "右下尖牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[9] = mStageData;

        mStageData = new StageData();
        mStageData.id = 11;
        mStageData.toothType = ToothFaceType.TM_Down_In;
        mStageData.teethGroupName = "下侧切牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[10] = mStageData;

        mStageData = new StageData();
        mStageData.id = 12;
        mStageData.toothType = ToothFaceType.TM_DL_Incisor_In;
        mStageData.teethGroupName = "左下尖牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[11] = mStageData;

        mStageData = new StageData();
        mStageData.id = 13;
        mStageData.toothType = ToothFaceType.TM_DL_Cannine_In;
        mStageData.teethGroupName = "左下前磨牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[12] = mStageData;

        mStageData = new StageData();
        mStageData.id = 14;
        mStageData.toothType = ToothFaceType.TM_DL_Molar_In;
        mStageData.teethGroupName = "左下后磨牙内侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        // Stage 14 here pairs MONSTER2 with the index-3 bullet. The three-minute table keeps the
        // bullet but uses MONSTER1.
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[13] = mStageData;

        mStageData = new StageData();
        mStageData.id = 15;
        mStageData.toothType = ToothFaceType.TM_UL_Molar_Out;
        mStageData.teethGroupName = "左上后磨牙外侧";
        mStageData.stageTime = 4.0f;
        // Stage 15 is the first of two BOSS stages, at the start of the upper arch. It uses a
        // NIGHT scene and the index-2 boss bullet.
        mStageData.monsterType = CharacType.BOSS;
        mStageData.sceneType = SceneType.NIGHT;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[14] = mStageData;

        mStageData = new StageData();
        mStageData.id = 16;
        mStageData.toothType = ToothFaceType.TM_UL_Cannine_Out;
        mStageData.teethGroupName = "左上前磨牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[15] = mStageData;

        mStageData = new StageData();
        mStageData.id = 17;
        mStageData.toothType = ToothFaceType.TM_UL_Incisor_Out;
        mStageData.teethGroupName = "左上尖牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[16] = mStageData;

        mStageData = new StageData();
        mStageData.id = 18;
        mStageData.toothType = ToothFaceType.TM_UP_Out;
        mStageData.teethGroupName = "上侧切牙外侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[17] = mStageData;

        mStageData = new StageData();
        mStageData.id = 19;
        mStageData.toothType = ToothFaceType.TM_UR_Incisor_Out;
        mStageData.teethGroupName = "右上尖牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[18] = mStageData;

        mStageData = new StageData();
        mStageData.id = 20;
        mStageData.toothType = ToothFaceType.TM_UR_Cannine_Out;
        mStageData.teethGroupName = "右上前磨牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[19] = mStageData;

        mStageData = new StageData();
        mStageData.id = 21;
        mStageData.toothType = ToothFaceType.TM_UR_Molar_Out;
        mStageData.teethGroupName = "右上后磨牙外侧";
        mStageData.stageTime = 4.0f;
        // Stage 21, the second BOSS stage, uses the index-3 boss bullet rather than index 2. The
        // count and delay therefore differ from stage 15: 1 and 0.5 against 4 and 0.8.
        mStageData.monsterType = CharacType.BOSS;
        mStageData.sceneType = SceneType.NIGHT;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[20] = mStageData;

        mStageData = new StageData();
        mStageData.id = 22;
        mStageData.toothType = ToothFaceType.TM_UR_Molar_In;
        mStageData.teethGroupName = "右上后磨牙内侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[21] = mStageData;

        mStageData = new StageData();
        mStageData.id = 23;
        mStageData.toothType = ToothFaceType.TM_UR_Cannine_In;
        // Stages 23 to 26 have different monster types in the two tables. Here they are MONSTER2,
        // MONSTER3, MONSTER2 and MONSTER1.
        mStageData.teethGroupName = "右上前磨牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[22] = mStageData;

        mStageData = new StageData();
        mStageData.id = 24;
        mStageData.toothType = ToothFaceType.TM_UR_Incisor_In;
        mStageData.teethGroupName = "右上尖牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[23] = mStageData;

        mStageData = new StageData();
        mStageData.id = 25;
        mStageData.toothType = ToothFaceType.TM_UP_In;
        mStageData.teethGroupName = "上侧切牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[24] = mStageData;

        mStageData = new StageData();
        mStageData.id = 26;
        mStageData.toothType = ToothFaceType.TM_UL_Incisor_In;
        mStageData.teethGroupName = "左上尖牙内侧";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[25] = mStageData;

        mStageData = new StageData();
        mStageData.id = 27;
        mStageData.toothType = ToothFaceType.TM_UL_Cannine_In;
        mStageData.teethGroupName = "左上前磨牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[26] = mStageData;

        mStageData = new StageData();
        mStageData.id = 28;
        mStageData.toothType = ToothFaceType.TM_UL_Molar_In;
        mStageData.teethGroupName = "左上后磨牙内侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[27] = mStageData;

        mStageData = new StageData();
        mStageData.id = 29;
        // Stages 29 to 32 cover the occlusion faces. Stages 29 and 32 pair MONSTER1 with the
        // index-2 bullet, while stages 30 and 31 use index 1.
        mStageData.toothType = ToothFaceType.TM_UL_Occlusion;
        mStageData.teethGroupName = "左侧靠上咬合面";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[28] = mStageData;

        mStageData = new StageData();
        mStageData.id = 30;
        mStageData.toothType = ToothFaceType.TM_DL_Occlusion;
        mStageData.teethGroupName = "左侧靠下咬合面";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[29] = mStageData;

        mStageData = new StageData();
        mStageData.id = 31;
        mStageData.toothType = ToothFaceType.TM_DR_Occlusion;
        mStageData.teethGroupName = "右侧靠下咬合面";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[30] = mStageData;

        mStageData = new StageData();
        mStageData.id = 32;
        mStageData.toothType = ToothFaceType.TM_UR_Occlusion;
        mStageData.teethGroupName = "右侧靠上咬合面";
        mStageData.stageTime = 3.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        // The last entry fills index 31, the highest index either stage builder writes, which is
        // why Global.StageCount must be at least 32.
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[31] = mStageData;
    }

    /// <summary>
    /// 设置3分钟关卡数据0-代表第一关
    /// </summary>
    private void SetDefaultStageDataThree()
    {
        // This table has the same size rule, tooth order, scenes, player bullet and enemy bullet
        // choices as SetDefaultStageData. It differs in stageTime, and in monsterType for stages
        // 14 and 23 to 26.
        StageDataSet = new StageData[Global.StageCount];
        StageData mStageData;
        mStageData = new StageData();
        mStageData.id = 1;
        mStageData.toothType = ToothFaceType.TM_DL_Molar_Out;
        mStageData.teethGroupName = "左下后磨牙外侧";
        // Times in this table range from 4.0 to 8.0 and all 32 add up to 180, against 120 in the
        // other table. Stage 1, for example, is 6.0 here and 4.0 there. Changing any one value
        // moves that total.
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[0] = mStageData;

        mStageData = new StageData();
        mStageData.id = 2;
        mStageData.toothType = ToothFaceType.TM_DL_Cannine_Out;
        mStageData.teethGroupName = "左下前磨牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[1] = mStageData;

        mStageData = new StageData();
        mStageData.id = 3;
        mStageData.toothType = ToothFaceType.TM_DL_Incisor_Out;
        mStageData.teethGroupName = "左下尖牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[2] = mStageData;

        mStageData = new StageData();
        mStageData.id = 4;
        mStageData.toothType = ToothFaceType.TM_Down_Out;
        mStageData.teethGroupName = "下侧切牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[3] = mStageData;

        mStageData = new StageData();
        mStageData.id = 5;
        mStageData.toothType = ToothFaceType.TM_DR_Incisor_Out;
        mStageData.teethGroupName = "右下尖牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[4] = mStageData;

        mStageData = new StageData();
        mStageData.id = 6;
        mStageData.toothType = ToothFaceType.TM_DR_Cannine_Out;
        mStageData.teethGroupName = "右下前磨牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[5] = mStageData;

        mStageData = new StageData();
        mStageData.id = 7;
        mStageData.toothType = ToothFaceType.TM_DR_Molar_Out;
        mStageData.teethGroupName = "右下后磨牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[6] = mStageData;

        mStageData = new StageData();
        mStageData.id = 8;
        mStageData.toothType = ToothFaceType.TM_DR_Molar_In;
        mStageData.teethGroupName = "右下后磨牙内侧";
        // The inner molar and inner premolar stages 8, 9, 13 and 14 all get 8.0 here, the longest
        // value in this table.
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[7] = mStageData;

        mStageData = new StageData();
        mStageData.id = 9;
        mStageData.toothType = ToothFaceType.TM_DR_Cannine_In;
        mStageData.teethGroupName = "右下前磨牙内侧";
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[8] = mStageData;

        mStageData = new StageData();
        mStageData.id = 10;
        mStageData.toothType = ToothFaceType.TM_DR_Incisor_In;
        mStageData.teethGroupName = "右下尖牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[9] = mStageData;

        mStageData = new StageData();
        mStageData.id = 11;
        mStageData.toothType = ToothFaceType.TM_Down_In;
        mStageData.teethGroupName = "下侧切牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[10] = mStageData;

        mStageData = new StageData();
        mStageData.id = 12;
        mStageData.toothType = ToothFaceType.TM_DL_Incisor_In;
        mStageData.teethGroupName = "左下尖牙内侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[11] = mStageData;

        mStageData = new StageData();
        mStageData.id = 13;
        mStageData.toothType = ToothFaceType.TM_DL_Cannine_In;
        mStageData.teethGroupName = "左下前磨牙内侧";
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[12] = mStageData;

        mStageData = new StageData();
        mStageData.id = 14;
        mStageData.toothType = ToothFaceType.TM_DL_Molar_In;
        mStageData.teethGroupName = "左下后磨牙内侧";
        mStageData.stageTime = 8.0f;
        // This is the first monster difference from the other table: stage 14 uses MONSTER1 here
        // and MONSTER2 there, with the same index-3 bullet in both.
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[13] = mStageData;

        mStageData = new StageData();
        mStageData.id = 15;
        mStageData.toothType = ToothFaceType.TM_UL_Molar_Out;
        mStageData.teethGroupName = "左上后磨牙外侧";
        // The BOSS stages 15 and 21 keep their NIGHT scene and bullets, with their time raised
        // from 4.0 to 8.0.
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.BOSS;
        mStageData.sceneType = SceneType.NIGHT;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[14] = mStageData;

        mStageData = new StageData();
        mStageData.id = 16;
        mStageData.toothType = ToothFaceType.TM_UL_Cannine_Out;
        mStageData.teethGroupName = "左上前磨牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[15] = mStageData;

        mStageData = new StageData();
        mStageData.id = 17;
        mStageData.toothType = ToothFaceType.TM_UL_Incisor_Out;
        mStageData.teethGroupName = "左上尖牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[16] = mStageData;

        mStageData = new StageData();
        mStageData.id = 18;
        mStageData.toothType = ToothFaceType.TM_UP_Out;
        mStageData.teethGroupName = "上侧切牙外侧";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[17] = mStageData;

        mStageData = new StageData();
        mStageData.id = 19;
        mStageData.toothType = ToothFaceType.TM_UR_Incisor_Out;
        mStageData.teethGroupName = "右上尖牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[18] = mStageData;

        mStageData = new StageData();
        mStageData.id = 20;
        mStageData.toothType = ToothFaceType.TM_UR_Cannine_Out;
        mStageData.teethGroupName = "右上前磨牙外侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[19] = mStageData;

        mStageData = new StageData();
        mStageData.id = 21;
        mStageData.toothType = ToothFaceType.TM_UR_Molar_Out;
        mStageData.teethGroupName = "右上后磨牙外侧";
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.BOSS;
        mStageData.sceneType = SceneType.NIGHT;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[20] = mStageData;

        mStageData = new StageData();
        mStageData.id = 22;
        mStageData.toothType = ToothFaceType.TM_UR_Molar_In;
        mStageData.teethGroupName = "右上后磨牙内侧";
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[21] = mStageData;

        mStageData = new StageData();
        mStageData.id = 23;
        mStageData.toothType = ToothFaceType.TM_UR_Cannine_In;
        mStageData.teethGroupName = "右上前磨牙内侧";
        mStageData.stageTime = 6.0f;
        // Stage 23 uses MONSTER3 here and MONSTER2 in the other table, with the same index-3 enemy
        // bullet in both.
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[22] = mStageData;

        mStageData = new StageData();
        mStageData.id = 24;
        mStageData.toothType = ToothFaceType.TM_UR_Incisor_In;
        mStageData.teethGroupName = "右上尖牙内侧";
        mStageData.stageTime = 4.0f;
        // Stage 24 uses MONSTER2 here and MONSTER3 in the other table.
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[23] = mStageData;

        mStageData = new StageData();
        mStageData.id = 25;
        mStageData.toothType = ToothFaceType.TM_UP_In;
        mStageData.teethGroupName = "上侧切牙内侧";
        mStageData.stageTime = 4.0f;
        // Stage 25 uses MONSTER1 here and MONSTER2 in the other table.
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[24] = mStageData;

        mStageData = new StageData();
        mStageData.id = 26;
        mStageData.toothType = ToothFaceType.TM_UL_Incisor_In;
        mStageData.teethGroupName = "左上尖牙内侧";
        mStageData.stageTime = 4.0f;
        // Stage 26 uses MONSTER2 here and MONSTER1 in the other table. From stage 27 on, the
        // monster types match again.
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[25] = mStageData;

        mStageData = new StageData();
        mStageData.id = 27;
        mStageData.toothType = ToothFaceType.TM_UL_Cannine_In;
        mStageData.teethGroupName = "左上前磨牙内侧";
        mStageData.stageTime = 6.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[26] = mStageData;

        mStageData = new StageData();
        mStageData.id = 28;
        mStageData.toothType = ToothFaceType.TM_UL_Molar_In;
        mStageData.teethGroupName = "左上后磨牙内侧";
        mStageData.stageTime = 8.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[3];
        StageDataSet[27] = mStageData;

        mStageData = new StageData();
        mStageData.id = 29;
        mStageData.toothType = ToothFaceType.TM_UL_Occlusion;
        mStageData.teethGroupName = "左侧靠上咬合面";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[28] = mStageData;

        mStageData = new StageData();
        mStageData.id = 30;
        mStageData.toothType = ToothFaceType.TM_DL_Occlusion;
        mStageData.teethGroupName = "左侧靠下咬合面";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER3;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[29] = mStageData;

        mStageData = new StageData();
        mStageData.id = 31;
        mStageData.toothType = ToothFaceType.TM_DR_Occlusion;
        mStageData.teethGroupName = "右侧靠下咬合面";
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER2;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[1];
        StageDataSet[30] = mStageData;

        mStageData = new StageData();
        mStageData.id = 32;
        mStageData.toothType = ToothFaceType.TM_UR_Occlusion;
        mStageData.teethGroupName = "右侧靠上咬合面";
        // The final occlusion stage gets 4.0, which brings the table's total to 180. It keeps the
        // MONSTER1 and index-2 pairing used for stage 32 in the other table.
        mStageData.stageTime = 4.0f;
        mStageData.monsterType = CharacType.MONSTER1;
        mStageData.sceneType = SceneType.DAY;
        mStageData.playerBullet = BulletDataSet[0];
        mStageData.enemyBullet = BulletDataSet[2];
        StageDataSet[31] = mStageData;
    }
}
