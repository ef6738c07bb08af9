public class EnemyAttackMaster
{
    public string name;                 // 0x10
    public string[] skillTriggerNames;  // 0x18
    public int damageCount;             // 0x20
    public int attackCount;             // 0x24
    /// <summary>
    /// Each min/max pair bounds one duration range; keep min no greater than max.
    /// </summary>
    public float idleMinTime;           // 0x28
    public float idleMaxTime;           // 0x2C
    public float damageMinTime;         // 0x30
    public float damageMaxTime;         // 0x34
}
