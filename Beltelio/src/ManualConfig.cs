/// <summary>
/// Where the game's assets are loaded from.
/// </summary>
public static class ManualConfig
{
    public static class Path
    {
        /// <summary>
        /// The folder of the enemy prefabs under Resources.
        /// </summary>
        public const string AddressableEnemy = "Enemies/";
    }
}
