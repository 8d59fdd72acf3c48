using UnityEngine;

public class StatData : Singleton<StatData>
{
    [Header("[MAP SIZE]")]public float MapSize_X;
    public float MapSize_Y;

    [Space(10f)]
    [Header("[INGAME BASIC DATA]")]
    public int Continue_Contain_EXPRate;//이어하기 경험치 통게율
    public float BulletSpeed;//총알 속도
    public float FlightTurnSpeed;//비행체 회전속도
    public float Flight_BaseAttackCoolTime;//비행체 기본 공격속도 쿨타임
    public float Flight_BaseMoveSpeed;//비행체 기본 이동속도 쿨타임

    [Space(10f)]
    [Header("[FLIGHT_STAT]")]
    public FlightStat[] FlightStats = new FlightStat[6];/*기본 비행기 스텟*/

    [Space(10f)]
    [Header("[SCORE OBJECT]")]
    public int[] Object_MaxHP = new int[5];//점수 오브젝트가 가지는 체력
    public int[] Object_BodyDamage = new int[5];//점수 오브젝트와 충돌하면 입는 데미지 
    public int[] Object_Exp = new int[5];//점수 오브젝트 파괴시 획득하는 경험치
    public int[] Object_Score = new int[5];//점수 오브젝트 파괴시 획득하는 점수
    public float[] Object_MoveSpeed = new float[5];//점수 오브젝트 이동 속도 (발사체 파괴로만 획득 가능한 오브젝트에는 이동속도가 없음)
    public int[] Object_MaxCount = new int[5];//화면에 존재할수 있는 오브젝트 제한 갯수

    [Space(10f)]
    [Header("[LEVEL UP EXP]")]
    public int[] LevelUp_EXP = new int[45];
}
