/*
 * Extension methods on any Unity Component that reach through to its GameObject or Transform.
 * Callers can query and add components, find children by path, and change position, scale,
 * rotation, tag and layer without writing out .gameObject or .transform. Most single-axis and
 * two-axis setters read the current vector, overwrite or add to the chosen fields, and write the
 * whole vector back through the matching Set method, because Transform hands out Vector3 copies
 * that cannot be changed in place. The Vector3 overloads of those setters use only the components
 * named in the method and ignore the rest of the argument. None of the members keeps any state
 * between calls.
 */
using UnityEngine;

public static class ComponentExtension
{
    public static void SetActive(this Component component, bool active)
    {
        component.gameObject.SetActive(active);
    }

    /// <summary>
    /// T has no Component constraint, so an interface type can be tested as well. The lookup covers
    /// only this GameObject, not its children, unlike Get.
    /// </summary>
    public static bool Has<T>(this Component component)
    {
        return component.gameObject.GetComponent(typeof(T)) != null;
    }

    public static T Add<T>(this Component component) where T : Component
    {
        return component.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// GetComponentInChildren checks this GameObject first and then its descendants depth-first,
    /// returning the first match or null. With includeInactive false, matches on inactive children
    /// are skipped.
    /// </summary>
    public static T Get<T>(this Component component, bool includeInactive = false) where T : Component
    {
        return component.gameObject.GetComponentInChildren<T>(includeInactive);
    }

    /// <summary>
    /// Returns every T on this GameObject and all its descendants in the same depth-first order.
    /// When nothing is found the result is an empty array, not null.
    /// </summary>
    public static T[] Gets<T>(this Component component, bool includeInactive = false) where T : Component
    {
        return component.gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public static void ForEach<T>(this Component component, System.Action<T, int> action) where T : Component
    {
        // Inactive objects are always included here, so the count can exceed what Gets<T>()
        // returns with its default. i is the index into that depth-first array, so this object's
        // own T, if it has one, gets index 0.
        var comps = component.Gets<T>(true);
        for (int i = 0; i < comps.Length; i++)
        {
            action(comps[i], i);
        }
    }

    public static void ForEach<T>(this Component component, System.Action<T> action) where T : Component
    {
        // Index-free overload: the lambda drops i and walks the same list, inactive objects
        // included.
        component.ForEach<T>((x, i) => action(x));
    }

    public static T GetOrAdd<T>(this Component component) where T : Component
    {
        // Because the lookup goes through Get, a T on an active child counts as present and is
        // returned instead of adding one here. A T found only on an inactive child is not seen, so
        // a new one is added to this GameObject.
        T comp = component.Get<T>();
        if (comp == null)
        {
            comp = component.Add<T>();
        }
        return comp;
    }

    /// <summary>
    /// path is relative to this transform and may name nested children separated by '/', such as
    /// "Panel/Button". The result is null when no such child exists.
    /// </summary>
    public static Transform Find(this Component component, string path)
    {
        return component.transform.Find(path);
    }

    /// <summary>
    /// Returns null both when the path matches nothing and when the child that is found has no T.
    /// Only that child's own components are checked, not its descendants.
    /// </summary>
    public static T Find<T>(this Component component, string path) where T : Component
    {
        var tr = component.Find(path);
        if (tr != null) return tr.GetComponent<T>();

        return null;
    }

    /// <summary>
    /// Forwards to the Transform extension of the same name, which does the work on the children.
    /// </summary>
    public static void DestroyChildren(this Component component)
    {
        component.transform.DestroyChildren();
    }

    public static Vector3 GetPosition(this Component component)
    {
        return component.transform.position;
    }

    /// <summary>
    /// Moves the object to the world origin whatever its parent is; ResetLocalPosition is the
    /// parent-relative counterpart.
    /// </summary>
    public static void ResetPosition(this Component component)
    {
        component.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Same as SetPosition(Vector3): all three components are written.
    /// </summary>
    public static void SetPositionXYZ(this Component component, Vector3 xyz)
    {
        component.SetPosition(xyz);
    }

    public static void SetPosition(this Component component, Vector3 xyz)
    {
        component.transform.position = xyz;
    }

    public static void SetPosition(this Component component, float x, float y, float z)
    {
        component.transform.position = new Vector3(x, y, z);
    }

    /// <summary>
    /// Transform.position returns a copy, so assigning transform.position.x directly does not
    /// compile. Instead the whole vector is read, one field is changed, and it is written back.
    /// Only xyz.x is used here.
    /// </summary>
    public static void SetPositionX(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.x = xyz.x;
        component.SetPosition(pos);
    }

    public static void SetPositionX(this Component component, float x)
    {
        Vector3 pos = component.GetPosition();
        pos.x = x;
        component.SetPosition(pos);
    }

    public static void SetPositionY(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.y = xyz.y;
        component.SetPosition(pos);
    }

    /// <summary>
    /// From (1, 2, 3), SetPositionY(5) writes (1, 5, 3).
    /// </summary>
    public static void SetPositionY(this Component component, float y)
    {
        Vector3 pos = component.GetPosition();
        pos.y = y;
        component.SetPosition(pos);
    }

    public static void SetPositionZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.z = xyz.z;
        component.SetPosition(pos);
    }

    public static void SetPositionZ(this Component component, float z)
    {
        Vector3 pos = component.GetPosition();
        pos.z = z;
        component.SetPosition(pos);
    }

    /// <summary>
    /// Copies x and y from xyz and keeps the current z: from (1, 2, 3) with xyz (7, 8, 9), the
    /// result is (7, 8, 3).
    /// </summary>
    public static void SetPositionXY(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.x = xyz.x;
        pos.y = xyz.y;
        component.SetPosition(pos);
    }

    public static void SetPositionXY(this Component component, float x, float y)
    {
        Vector3 pos = component.GetPosition();
        pos.x = x;
        pos.y = y;
        component.SetPosition(pos);
    }

    public static void SetPositionXZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.x = xyz.x;
        pos.z = xyz.z;
        component.SetPosition(pos);
    }

    public static void SetPositionXZ(this Component component, float x, float z)
    {
        Vector3 pos = component.GetPosition();
        pos.x = x;
        pos.z = z;
        component.SetPosition(pos);
    }

    public static void SetPositionYZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.y = xyz.y;
        pos.z = xyz.z;
        component.SetPosition(pos);
    }

    public static void SetPositionYZ(this Component component, float y, float z)
    {
        Vector3 pos = component.GetPosition();
        pos.y = y;
        pos.z = z;
        component.SetPosition(pos);
    }

    /// <summary>
    /// Offsets the object in world space: from (1, 2, 3), AddPosition((0.5, 0, -1)) gives (1.5, 2,
    /// 2).
    /// </summary>
    public static void AddPosition(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos += xyz;
        component.SetPosition(pos);
    }

    public static void AddPosition(this Component component, float x, float y, float z)
    {
        Vector3 pos = component.GetPosition();
        pos.x += x;
        pos.y += y;
        pos.z += z;
        component.SetPosition(pos);
    }

    /// <summary>
    /// Only xyz.x is added; the y and z of the argument are ignored.
    /// </summary>
    public static void AddPositionX(this Component component, Vector3 xyz)
    {
        component.AddPositionX(xyz.x);
    }

    public static void AddPositionX(this Component component, float x)
    {
        Vector3 pos = component.GetPosition();
        pos.x += x;
        component.SetPosition(pos);
    }

    public static void AddPositionY(this Component component, Vector3 xyz)
    {
        component.AddPositionY(xyz.y);
    }

    public static void AddPositionY(this Component component, float y)
    {
        Vector3 pos = component.GetPosition();
        pos.y += y;
        component.SetPosition(pos);
    }

    public static void AddPositionZ(this Component component, Vector3 xyz)
    {
        component.AddPositionZ(xyz.z);
    }

    public static void AddPositionZ(this Component component, float z)
    {
        Vector3 pos = component.GetPosition();
        pos.z += z;
        component.SetPosition(pos);
    }

    /// <summary>
    /// Adds only xyz.x and xyz.y, so z stays as it was.
    /// </summary>
    public static void AddPositionXY(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetPosition();
        pos.x += xyz.x;
        pos.y += xyz.y;
        component.SetPosition(pos);
    }

    public static void AddPositionXY(this Component component, float x, float y)
    {
        Vector3 pos = component.GetPosition();
        pos.x += x;
        pos.y += y;
        component.SetPosition(pos);
    }

    /// <summary>
    /// The Local members work on localPosition, which is relative to the parent. For an object with
    /// no parent it equals the world position.
    /// </summary>
    public static Vector3 GetLocalPosition(this Component component)
    {
        return component.transform.localPosition;
    }

    public static void ResetLocalPosition(this Component component)
    {
        // Puts the object on its parent's origin, not the world origin.
        component.transform.localPosition = Vector3.zero;
    }

    public static void SetLocalPosition(this Component component, Vector3 xyz)
    {
        component.transform.localPosition = xyz;
    }

    public static void SetLocalPosition(this Component component, float x, float y, float z)
    {
        component.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Uses the same read, change one field, write back pattern as the world-space setters, on
    /// localPosition. Only xyz.x is used.
    /// </summary>
    public static void SetLocalPositionX(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = xyz.x;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionX(this Component component, float x)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = x;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionY(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.y = xyz.y;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionY(this Component component, float y)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.y = y;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.z = xyz.z;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionZ(this Component component, float z)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.z = z;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionXY(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = xyz.x;
        pos.y = xyz.y;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionXY(this Component component, float x, float y)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = x;
        pos.y = y;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionXZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = xyz.x;
        pos.z = xyz.z;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionXZ(this Component component, float x, float z)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x = x;
        pos.z = z;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionYZ(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.y = xyz.y;
        pos.z = xyz.z;
        component.SetLocalPosition(pos);
    }

    public static void SetLocalPositionYZ(this Component component, float y, float z)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.y = y;
        pos.z = z;
        component.SetLocalPosition(pos);
    }

    /// <summary>
    /// Adds componentwise in parent space: (1, 1, 1) plus (0, 2, -1) gives (1, 3, 0).
    /// </summary>
    public static void AddLocalPosition(this Component component, float x, float y, float z)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x += x;
        pos.y += y;
        pos.z += z;
        component.SetLocalPosition(pos);
    }

    public static void AddLocalPosition(this Component component, Vector3 xyz)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x += xyz.x;
        pos.y += xyz.y;
        pos.z += xyz.z;
        component.SetLocalPosition(pos);
    }

    public static void AddLocalPositionX(this Component component, float x)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x += x;
        component.SetLocalPosition(pos);
    }

    public static void AddLocalPositionY(this Component component, float y)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.y += y;
        component.SetLocalPosition(pos);
    }

    public static void AddLocalPositionZ(this Component component, float z)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.z += z;
        component.SetLocalPosition(pos);
    }

    public static void AddLocalPositionXY(this Component component, float x, float y)
    {
        Vector3 pos = component.GetLocalPosition();
        pos.x += x;
        pos.y += y;
        component.SetLocalPosition(pos);
    }

    public static Vector3 GetLocalScale(this Component component)
    {
        return component.transform.localScale;
    }

    /// <summary>
    /// Resets to Vector3.one, the unscaled size, whereas the position resets use zero.
    /// </summary>
    public static void ResetLocalScale(this Component component)
    {
        component.transform.localScale = Vector3.one;
    }

    public static void SetLocalScale(this Component component, Vector3 xyz)
    {
        component.transform.localScale = xyz;
    }

    /// <summary>
    /// Scales uniformly: SetLocalScale(2) writes (2, 2, 2).
    /// </summary>
    public static void SetLocalScale(this Component component, float xyz)
    {
        component.SetLocalScale(xyz, xyz, xyz);
    }

    public static void SetLocalScale(this Component component, float x, float y, float z)
    {
        component.transform.localScale = new Vector3(x, y, z);
    }

    public static void SetLocalScaleX(this Component component, float x)
    {
        Vector3 scale = component.GetLocalScale();
        scale.x = x;
        component.SetLocalScale(scale);
    }

    public static void SetLocalScaleY(this Component component, float y)
    {
        Vector3 scale = component.GetLocalScale();
        scale.y = y;
        component.SetLocalScale(scale);
    }

    public static void SetLocalScaleZ(this Component component, float z)
    {
        Vector3 scale = component.GetLocalScale();
        scale.z = z;
        component.SetLocalScale(scale);
    }

    /// <summary>
    /// Sets x and y to the same value and keeps z: from (1, 1, 4), SetLocalScaleXY(3) gives (3, 3,
    /// 4).
    /// </summary>
    public static void SetLocalScaleXY(this Component component, float xy)
    {
        component.SetLocalScaleXY(xy, xy);
    }

    public static void SetLocalScaleXY(this Component component, float x, float y)
    {
        Vector3 scale = component.GetLocalScale();
        scale.x = x;
        scale.y = y;
        component.SetLocalScale(scale);
    }

    public static Quaternion GetRotation(this Component component)
    {
        return component.transform.rotation;
    }

    public static void ResetRotation(this Component component)
    {
        component.transform.rotation = Quaternion.identity;
    }

    public static void SetRotation(this Component component, Quaternion rotation)
    {
        component.transform.rotation = rotation;
    }

    /// <summary>
    /// Quaternion.LookRotation uses world up as the up hint, so the object's forward axis ends up
    /// pointing along forward.
    /// </summary>
    public static void SetLookRotation(this Component component, Vector3 forward)
    {
        component.transform.rotation = Quaternion.LookRotation(forward);
    }

    /// <summary>
    /// Euler angles are in degrees and are applied by Unity in Z, X, Y order.
    /// </summary>
    public static void SetRotationEuler(this Component component, Vector3 rotation)
    {
        component.transform.eulerAngles = rotation;
    }

    public static void SetRotationEuler(this Component component, float x, float y, float z)
    {
        component.transform.eulerAngles = new Vector3(x, y, z);
    }

    /// <summary>
    /// The untouched axes are read back from the quaternion, so they come normalized to 0 through
    /// 360 and may form a different but equivalent triple from the one last set. For example, an
    /// axis set to -10 reads back as 350.
    /// </summary>
    public static void SetRotationEulerX(this Component component, float x)
    {
        Vector3 eulerAngles = component.GetRotation().eulerAngles;
        eulerAngles.x = x;
        component.SetRotationEuler(eulerAngles);
    }

    public static void SetRotationEulerY(this Component component, float y)
    {
        Vector3 eulerAngles = component.GetRotation().eulerAngles;
        eulerAngles.y = y;
        component.SetRotationEuler(eulerAngles);
    }

    public static void SetRotationEulerZ(this Component component, float z)
    {
        Vector3 eulerAngles = component.GetRotation().eulerAngles;
        eulerAngles.z = z;
        component.SetRotationEuler(eulerAngles);
    }

    /// <summary>
    /// The local rotation is relative to the parent and equals the world rotation when there is no
    /// parent.
    /// </summary>
    public static Quaternion GetLocalRotation(this Component component)
    {
        return component.transform.localRotation;
    }

    public static void ResetLocalRotation(this Component component)
    {
        component.transform.localRotation = Quaternion.identity;
    }

    public static void SetLocalRotation(this Component component, Quaternion rotation)
    {
        component.transform.localRotation = rotation;
    }

    public static void SetLocalRotationEuler(this Component component, float x, float y, float z)
    {
        component.transform.localEulerAngles = new Vector3(x, y, z);
    }

    public static void SetLocalRotationEulerX(this Component component, float x)
    {
        // There is no Vector3 overload of SetLocalRotationEuler here, so the three components are
        // passed separately. The unchanged axes have the same read-back normalization as
        // SetRotationEulerX.
        Vector3 eulerAngles = component.GetLocalRotation().eulerAngles;
        eulerAngles.x = x;
        component.SetLocalRotationEuler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
    }

    public static void SetLocalRotationEulerY(this Component component, float y)
    {
        Vector3 eulerAngles = component.GetLocalRotation().eulerAngles;
        eulerAngles.y = y;
        component.SetLocalRotationEuler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
    }

    public static void SetLocalRotationEulerZ(this Component component, float z)
    {
        Vector3 eulerAngles = component.GetLocalRotation().eulerAngles;
        eulerAngles.z = z;
        component.SetLocalRotationEuler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
    }

    /// <summary>
    /// Forwards to the GameObject extension of the same name, with this object's GameObject as the
    /// starting point.
    /// </summary>
    public static void SetTagRecursive(this Component component, string tag)
    {
        component.gameObject.SetTagRecursive(tag);
    }

    /// <summary>
    /// Changes only this GameObject's layer, so its children keep theirs, unlike SetLayerRecursive.
    /// Unity layers are indices from 0 to 31.
    /// </summary>
    public static void SetLayer(this Component component, int layer)
    {
        component.gameObject.layer = layer;
    }

    public static void SetLayerRecursive(this Component component, int layer)
    {
        component.gameObject.SetLayerRecursive(layer);
    }
}
