/// <summary>
/// The projectile pool in use (Instance).
/// </summary>
public class ProjectilePoolManager
{
    public static ProjectilePoolManager Instance { get; set; }
}
