/// <summary>
/// Strategy contract with a single method that launches a given Projectile instance.
/// </summary>
public interface IProjectileStrategy
{
    void Launch(Projectile projectile);
}
