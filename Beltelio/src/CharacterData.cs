/// <summary>
/// Settings shared by the characters (data.character): the spring and damper of the ragdoll joints,
/// and the top speed of a character's body.
/// </summary>
public class CharacterData
{
    public Torque torque = new Torque();

    /// <summary>
    /// Above the fastest step of Player.CoDamage's speed table (80), so every step stays reachable.
    /// </summary>
    public float maxVelocity = 100f;

    public class Torque
    {
        /// <summary>
        /// The base drive a standing body holds its pose with; a spring of 0 leaves it limp.
        /// </summary>
        public float spring = 1000f;
        public float damper = 50f;
    }
}
