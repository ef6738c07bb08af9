using System;
using UnityEngine;



/// <summary>
/// Extension methods that let callers position, rotate, scale and search a GameObject without
/// fetching its Transform first.
/// </summary>
public static class GameObjectExtension
{

    public static bool HasComponent<T>( this GameObject gameObject )
    {
        return false;
    }


    /// <summary>
    /// The Component constraint keeps the generic forms to types Unity can attach.
    /// </summary>
    public static T AddComponent<T>( this GameObject gameObject ) where T : Component
    {
        return null;
    }


    public static T GetOrAddComponent<T>( this GameObject gameObject ) where T : Component
    {
        return null;
    }

    public static void ForEach( this GameObject gameObject, Action<Transform> action )
    {
    }


    public static void ForEach<T>( this GameObject gameObject, Action<T> action ) where T : Component
    {
    }


    public static Transform Find( this GameObject gameObject, string path )
    {
        return null;
    }


    /// <summary>
    /// Same constraint as AddComponent: only Component types can be looked up under a path.
    /// </summary>
    public static T Find<T>( this GameObject gameObject, string path ) where T : Component
    {
        return null;
    }


    public static void DestroyChildren( this GameObject gameObject )
    {
    }

    public static Vector3 GetPosition( this GameObject gameObject )
    {
        return Vector3.zero;
    }



    public static void ResetPosition( this GameObject gameObject )
    {
    }


    public static void SetPosition( this GameObject gameObject, Vector3 xyz )
    {
    }


    public static void SetPosition( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void SetPositionX( this GameObject gameObject, float x )
    {
    }


    public static void SetPositionY( this GameObject gameObject, float y )
    {
    }


    public static void SetPositionZ( this GameObject gameObject, float z )
    {
    }


    public static void SetPositionXY( this GameObject gameObject, float x, float y )
    {
    }


    public static void SetPositionXZ( this GameObject gameObject, float x, float z )
    {
    }


    public static void SetPositionYZ( this GameObject gameObject, float y, float z )
    {
    }


    public static void AddPosition( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void AddPosition( this GameObject gameObject, Vector3 xyz )
    {
    }


    public static void AddPositionX( this GameObject gameObject, float x )
    {
    }


    public static void AddPositionY( this GameObject gameObject, float y )
    {
    }


    public static void AddPositionZ( this GameObject gameObject, float z )
    {
    }


    public static void AddPositionXY( this GameObject gameObject, float x, float y )
    {
    }


    /// <summary>
    /// The Local variants work in the parent's space, and the world-space variants work in scene
    /// space. Mixing them on a nested object moves it by the parent's offset.
    /// </summary>
    public static Vector3 GetLocalPosition( this GameObject gameObject )
    {
        return Vector3.zero;
    }


    public static void ResetLocalPosition( this GameObject gameObject )
    {
    }


    public static void SetLocalPosition( this GameObject gameObject, Vector3 xyz )
    {
    }


    public static void SetLocalPosition( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void SetLocalPositionX( this GameObject gameObject, float x )
    {
    }


    public static void SetLocalPositionY( this GameObject gameObject, float y )
    {
    }


    public static void SetLocalPositionZ( this GameObject gameObject, float z )
    {
    }


    public static void SetLocalPositionXY( this GameObject gameObject, float x, float y )
    {
    }


    public static void SetLocalPositionXZ( this GameObject gameObject, float x, float z )
    {
    }


    public static void SetLocalPositionYZ( this GameObject gameObject, float y, float z )
    {
    }


    public static void AddLocalPosition( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void AddLocalPosition( this GameObject gameObject, Vector3 xyz )
    {
    }


    public static void AddLocalPositionX( this GameObject gameObject, float x )
    {
    }


    public static void AddLocalPositionY( this GameObject gameObject, float y )
    {
    }


    public static void AddLocalPositionZ( this GameObject gameObject, float z )
    {
    }


    public static void AddLocalPositionXY( this GameObject gameObject, float x, float y )
    {
    }


    public static Vector3 GetLocalScale( this GameObject gameObject )
    {
        return Vector3.zero;
    }


    public static void ResetLocalScale( this GameObject gameObject )
    {
    }


    public static void SetLocalScale( this GameObject gameObject, Vector3 xyz )
    {
    }


    /// <summary>
    /// A single value applies to all three axes, so the object keeps its proportions.
    /// </summary>
    public static void SetLocalScale( this GameObject gameObject, float xyz )
    {
    }


    public static void SetLocalScale( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void SetLocalScaleX( this GameObject gameObject, float x )
    {
    }


    public static void SetLocalScaleY( this GameObject gameObject, float y )
    {
    }


    public static void SetLocalScaleZ( this GameObject gameObject, float z )
    {
    }


    /// <summary>
    /// Sets only the x and y axes to the one value and leaves z as it is, which suits flat sprites
    /// and UI.
    /// </summary>
    public static void SetLocalScaleXY( this GameObject gameObject, float xy )
    {
    }


    public static void SetLocalScaleXY( this GameObject gameObject, float x, float y )
    {
    }


    public static Quaternion GetRotation( this GameObject gameObject )
    {
        return Quaternion.identity;
    }


    public static void ResetRotation( this GameObject gameObject )
    {
    }


    public static void SetRotation( this GameObject gameObject, Quaternion rotation )
    {
    }


    /// <summary>
    /// Takes a forward direction, not an Euler angle. A zero vector gives no usable direction.
    /// </summary>
    public static void SetLookRotation( this GameObject gameObject, Vector3 forward )
    {
    }


    /// <summary>
    /// Euler overloads take degrees, as Unity's Transform does.
    /// </summary>
    public static void SetRotationEuler( this GameObject gameObject, Vector3 rotation )
    {
    }


    public static void SetRotationEuler( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void SetRotationEulerX( this GameObject gameObject, float x )
    {
    }


    public static void SetRotationEulerY( this GameObject gameObject, float y )
    {
    }


    public static void SetRotationEulerZ( this GameObject gameObject, float z )
    {
    }


    public static Quaternion GetLocalRotation( this GameObject gameObject )
    {
        return Quaternion.identity;
    }


    public static void ResetLocalRotation( this GameObject gameObject )
    {
    }


    public static void SetLocalRotation( this GameObject gameObject, Quaternion rotation )
    {
    }


    public static void SetLocalRotationEuler( this GameObject gameObject, float x, float y, float z )
    {
    }


    public static void SetLocalRotationEulerX( this GameObject gameObject, float x )
    {
    }


    public static void SetLocalRotationEulerY( this GameObject gameObject, float y )
    {
    }


    public static void SetLocalRotationEulerZ( this GameObject gameObject, float z )
    {
    }
}
