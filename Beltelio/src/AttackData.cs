public class AttackData
{
    /// <summary>
    /// DateTime follows the system clock, not Unity's scaled game time.
    /// </summary>
    public System.DateTime startAt;         // 0x10
    public Character fromCharacter;         // 0x18
    public UnityEngine.Rigidbody fromHit;   // 0x20
    public Character toCharacter;           // 0x28
    public UnityEngine.Rigidbody toHit;     // 0x30
    public UnityEngine.Vector3 position;    // 0x38
    public SkillData skill;                 // 0x48
    public float damage;                    // 0x50
    /// <summary>
    /// Read by Player.CoDamage: an unreachable attack deals nothing, physicsDeal overrides the
    /// damage worked out from the body's speed.
    /// </summary>
    public bool isReachable = true;
    public float? physicsDeal;
}
