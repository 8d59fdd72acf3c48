/*
 * Holds the per-type stats and spawning for five kinds of score object, indexed 0 to 4. Awake
 * copies the stat arrays from StatData. Start then runs one spawn coroutine per type, and each
 * coroutine pulls that type's objects from ObjectPool at random points. Spawning calls
 * SpawnScoreObject, whose init calls back into GetStatData, so the arrays must already be filled.
 * Awake running before Start ensures this. Spawned objects are named by type and added to that
 * type's list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreObjectManager : Singleton<ScoreObjectManager>
{
    #region Stat Damage

    /// <summary>
    /// Like the other stat arrays here, this is indexed by object type 0 to 4.
    /// </summary>
    public int[] Object_MaxHP = new int[5]; // 점수 오브젝트 종류별 체력

    #endregion

    #region Stat Collision

    public int[] Object_BodyDamage = new int[5]; // 점수 오브젝트 종류별 바디데미지

    #endregion

    #region Stat Score

    public int[] Object_Exp = new int[5]; // 점수 오브젝트 종류별 경험치

    #endregion

    #region Stat Etc

    public int[] Object_Score = new int[5]; // 점수 오브젝트 종류별 획득 점수
    public float[] Object_MoveSpeed = new float[5]; // 점수 오브젝트 종류별 이동속도
    public int[] Object_MaxCount = new int[5]; // 점수 오브젝트 종류별 최대 유지숫자

    #endregion

    #region Score Object List

    /// <summary>
    /// One list per type, only ever added to here.
    /// </summary>
    public List<ScoreObjectControl> ScoreObjectList_0 = new List<ScoreObjectControl>();
    public List<ScoreObjectControl> ScoreObjectList_1 = new List<ScoreObjectControl>();
    public List<ScoreObjectControl> ScoreObjectList_2 = new List<ScoreObjectControl>();
    public List<ScoreObjectControl> ScoreObjectList_3 = new List<ScoreObjectControl>();
    public List<ScoreObjectControl> ScoreObjectList_4 = new List<ScoreObjectControl>();

    #endregion

    /// <summary>
    /// Reused for each call; RandomSpawnPoint returns a copy, since Vector2 is a struct.
    /// </summary>
    private Vector2 mSpawnVec; // 랜덤 스폰장소를 담은 벡터

    private ScoreObjectControl mSpawnSO;

    /// <summary>
    /// Shared by all five spawn coroutines.
    /// </summary>
    private WaitForSeconds mSpawnDelay = new WaitForSeconds(0.1f);

    private void Awake()
    {
        SetStatData();
    }

    private void Start()
    {
        FirstSpawn(); // 첫스폰은 다른 코루틴과 겹치는게 방지하기 위해 Start에서 가동
    }

    /// <summary> 점수오브젝트 스탯 할당 </summary>
    public void SetStatData()
    {
        // Fixed at five types, so every StatData array needs at least five entries.
        for (int i = 0; i < 5; i++)
        {
            Object_MaxHP[i] = Singleton<StatData>.instance.Object_MaxHP[i];
            Object_BodyDamage[i] = Singleton<StatData>.instance.Object_BodyDamage[i];
            Object_Exp[i] = Singleton<StatData>.instance.Object_Exp[i];
            Object_Score[i] = Singleton<StatData>.instance.Object_Score[i];
            Object_MoveSpeed[i] = Singleton<StatData>.instance.Object_MoveSpeed[i];
            Object_MaxCount[i] = Singleton<StatData>.instance.Object_MaxCount[i];
        }
    }

    // 스탯 불러오기
    public void GetStatData(ScoreObjectControl tScoreObject)
    {
        // The type must be 0 to 4, or these array reads throw.
        int i = tScoreObject.mObject_Type;

        tScoreObject.mMaxHP = Object_MaxHP[i];
        tScoreObject.mBodyDamage = Object_BodyDamage[i];
        tScoreObject.mObject_EXP = Object_Exp[i];
        tScoreObject.mObject_Score = Object_Score[i];
        tScoreObject.mMaxMoveSpeed = Object_MoveSpeed[i];

        // The sprite comes from CachedManager using the same type index.
        tScoreObject.mSprite.sprite = Singleton<CachedManager>.instance.mScoreObject_Sprite[i];
    }

    // 첫스폰
    public void FirstSpawn()
    {
        // The five coroutines run side by side. With a count of 10 per type, each type's last
        // spawn happens about 0.9 seconds in.
        StartCoroutine(SO_SpawnTimer(Object_MaxCount[0], 0, "@ScoreObject_0"));
        StartCoroutine(SO_SpawnTimer(Object_MaxCount[1], 1, "@ScoreObject_1"));
        StartCoroutine(SO_SpawnTimer(Object_MaxCount[2], 2, "@ScoreObject_2"));
        StartCoroutine(SO_SpawnTimer(Object_MaxCount[3], 3, "@ScoreObject_3"));
        StartCoroutine(SO_SpawnTimer(Object_MaxCount[4], 4, "@ScoreObject_4"));
    }

    // 스폰 타이머
    private IEnumerator SO_SpawnTimer(int tMaxCount, int tType, string tObjectName)
    {
        // Read once per coroutine; every object of that type is parented under it.
        Transform tInGameTrans = Singleton<GameSceneManager>.instance.mInGameSceneObject.transform; // 스폰 오브젝트 인게임 캔버스 아래로 할당

        for (int i = 0; i < tMaxCount; i++)
        {
            // The position is random, and SpawnScoreObject then sets the type and resets HP, size
            // and collider.
            var tScoreObject = ObjectPool.Spawn<ScoreObjectControl>(tObjectName, RandomSpawnPoint(), tInGameTrans);
            tScoreObject.SpawnScoreObject(tType);

            // A type outside 0 to 4 gets no nickname and joins no list.
            switch (tType)
            {
                case 0:
                    tScoreObject.mObject_NickName = "TRIANGLE";
                    ScoreObjectList_0.Add(tScoreObject);
                    break;

                case 1:
                    tScoreObject.mObject_NickName = "SQUARE";
                    ScoreObjectList_1.Add(tScoreObject);
                    break;

                case 2:
                    tScoreObject.mObject_NickName = "PENTAGON";
                    ScoreObjectList_2.Add(tScoreObject);
                    break;

                case 3:
                    tScoreObject.mObject_NickName = "HEXAGON";
                    ScoreObjectList_3.Add(tScoreObject);
                    break;

                case 4:
                    tScoreObject.mObject_NickName = "CIRCLE";
                    ScoreObjectList_4.Add(tScoreObject);
                    break;
            }

            yield return mSpawnDelay;
        }
    }

    // 랜덤 스폰장소
    public Vector2 RandomSpawnPoint()
    {
        // Example: with MapSize_X 300, x falls between -148.5 and 148.5.
        mSpawnVec.x = Random.Range(Singleton<StatData>.instance.MapSize_X * -0.495f, Singleton<StatData>.instance.MapSize_X * 0.495f);
        mSpawnVec.y = Random.Range(Singleton<StatData>.instance.MapSize_Y * -0.495f, Singleton<StatData>.instance.MapSize_Y * 0.495f);

        return mSpawnVec;
    }
}
