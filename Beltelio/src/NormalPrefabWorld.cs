using UnityEngine;

/// <summary>
/// The scene's prefabs for the player's skill buttons and the hit effects, reached through
/// instance.
/// </summary>
public class NormalPrefabWorld : MonoBehaviour
{
    public static NormalPrefabWorld instance { get; private set; }

    public PlayerSkillUi playerSkillUi;
    public PlayerSkillUis playerSkillUis;

    public Transform[] explodeVfxSplashes;
    public Transform[] splashVfxSplashes;
    public Transform powerExplosionParticle;
    public Transform attackEffectLightning;
    public Transform attackEffectStar;
    public Transform attackEffectMonster;
    public Transform attackEffectFire;
    public Transform goldStarParticle;
    public Transform pumpVfxStarParticle;
    public Transform explosionStarParticle;

    private void Awake()
    {
        instance = this;
    }
}
