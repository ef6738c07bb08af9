/// <summary>
/// Pool of eruption projectiles; isFinished tells when every pillar of a cast is out.
/// </summary>
public class EruptionProjectilePool : ProjectilePoolManager
{
    public bool isFinished;
}
