/// <summary>
/// One plane type's stats. Each skill has eight values indexed by its level; BulletSpeed,
/// MissileCoolTime and MoveSpeed are rates on StatData's base values.
/// </summary>
[System.Serializable]
public class FlightStat
{
    public int[] HPRegen = new int[8];              // 0 : 초당 체력 회복량
    public int[] MaxHP = new int[8];                // 1 : 최대 체력
    public int[] BodyDamage = new int[8];           // 2 : 바디 데미지
    public float[] BulletSpeed = new float[8];      // 3 : 미사일 속도 배율
    public int[] MissileDamage = new int[8];        // 4 : 미사일 데미지
    public float[] MissileCoolTime = new float[8];  // 5 : 미사일 쿨타임 배율
    public float[] MoveSpeed = new float[8];        // 6 : 이동속도 배율
    public float[] SpecialRegen = new float[8];     // 7 : 특수기 쿨타임

    public int Critical;                    // 크리티컬 퍼센트

    public int Special_HealAmount;          // 특수스킬 0 : 체력회복
    public float Special_LaserTime;         // 특수스킬 1 : 광선 지속 시간
    public float Special_DroneTime;         // 특수스킬 2 : 부하기 지속 시간
    public float Special_ShieldTime;        // 특수스킬 3 : 쉴드 지속 시간
    public float Special_DashTime;          // 특수스킬 4 : 대쉬 지속 시간
    public float Special_DashDamageRate;    // 특수스킬 4 : 대쉬 데미지 배율
    public float Special_BoomRange;         // 특수스킬 5 : 범위공격 범위
    public float Special_BoomDamageRate;    // 특수스킬 5 : 범위공격 배율
}
