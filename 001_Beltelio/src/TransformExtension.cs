using UnityEngine;

/// <summary>
/// Transform helpers that Unity lacks.
/// </summary>
public static class TransformExtension
{
    /// <summary>
    /// Destroys every child of this transform; the transform itself stays.
    /// </summary>
    public static void DestroyChildren(this Transform transform)
    {
        foreach (Transform child in transform)
        {
            Object.Destroy(child.gameObject);
        }
    }
}
