using UnityEngine;

/// <summary>
/// One hit's damage amount and where it came from, plus the damage steps shared by all hits.
/// </summary>
public class Damage
{
    /// <summary>
    /// Number of knockback steps; each step caps the damage at a value of DamageFibonacci.
    /// </summary>
    public static int knockback;

    /// <summary>
    /// Score of a skill whose hit lands.
    /// </summary>
    public static float maxPower = 1f;

    public float value;
    public Vector3 OriginPosition;

    public Damage(float value)
    {
        this.value = value;
    }

    public Damage(Data data, float value) : this(value)
    {
    }

    /// <summary>
    /// The Fibonacci sequence 1, 1, 2, 3, 5 ... at the given index.
    /// </summary>
    public static float DamageFibonacci(int index)
    {
        float a = 1f;
        float b = 1f;
        for (int i = 0; i < index; i++)
        {
            float next = a + b;
            a = b;
            b = next;
        }
        return a;
    }
}
