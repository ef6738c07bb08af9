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

    /// <summary>
    /// Names from below root down to this transform, joined with '/', so root.Find(path) finds it
    /// again; without a root the path starts at the scene root.
    /// </summary>
    public static string GetPath(this Transform transform, Transform root = null)
    {
        string path = transform.name;
        for (Transform parent = transform.parent; parent != null && parent != root; parent = parent.parent)
        {
            path = parent.name + "/" + path;
        }
        return path;
    }
}
