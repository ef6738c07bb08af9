/// <summary>
/// Settings shared by the characters (data.character): the spring and damper of the ragdoll joints.
/// </summary>
public class CharacterData
{
    public Torque torque = new Torque();

    public class Torque
    {
        public float spring;
        public float damper;
    }
}
