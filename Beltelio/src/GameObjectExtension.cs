/*
 * Lets code move, rotate, scale and search a GameObject as if it were its Transform: every method
 * except the last two only passes its arguments to the member or extension of the same or a
 * shorter name on gameObject.transform and returns its result, so the real behavior lives on the
 * Transform side. Position has world and local groups, each with setters for all three axes, for
 * one axis and for pairs of axes, plus Add forms, while scale and rotation follow the same pattern
 * with fewer forms. The two recursive setters at the end do their own work, walking the child
 * hierarchy depth first and writing a tag or layer on each object. No state is kept between calls,
 * so they can come in any order.
 */
using System;
using UnityEngine;



/// <summary>
/// Extension methods that let callers position, rotate, scale and search a GameObject without
/// fetching its Transform first.
/// </summary>
public static class GameObjectExtension
{

    /// <summary>
    /// Extension methods accept a null receiver, so a null gameObject gets into this and every
    /// other method here and then fails on reading transform with a NullReferenceException; a
    /// destroyed GameObject fails at the same point with Unity's MissingReferenceException.
    /// </summary>
    public static bool HasComponent<T>( this GameObject gameObject )
    {
        return gameObject.transform.Has<T>();
    }


    /// <summary>
    /// The Component constraint keeps the generic forms to types Unity can attach.
    /// </summary>
    public static T AddComponent<T>( this GameObject gameObject ) where T : Component
    {
        return gameObject.transform.Add<T>();
    }


    public static T GetOrAddComponent<T>( this GameObject gameObject ) where T : Component
    {
        return gameObject.transform.GetOrAdd<T>();
    }

    public static void ForEach( this GameObject gameObject, Action<Transform> action )
    {
        // Passes Transform as the type argument, so this overload gives the same result as calling
        // ForEach<Transform> directly and the action receives Transforms.
        gameObject.transform.ForEach<Transform>( action );
    }


    public static void ForEach<T>( this GameObject gameObject, Action<T> action ) where T : Component
    {
        gameObject.transform.ForEach<T>( action );
    }


    public static Transform Find( this GameObject gameObject, string path )
    {
        // This is Unity's own Transform.Find, an instance method: the path is a slash-separated
        // chain of child names below this object, not a scene-wide search, inactive children are
        // found as well, and a path that matches nothing gives null.
        return gameObject.transform.Find( path );
    }


    /// <summary>
    /// Same constraint as AddComponent: only Component types can be looked up under a path.
    /// </summary>
    public static T Find<T>( this GameObject gameObject, string path ) where T : Component
    {
        return gameObject.transform.Find<T>( path );
    }


    public static void DestroyChildren( this GameObject gameObject )
    {
        gameObject.transform.DestroyChildren();
    }

    public static Vector3 GetPosition( this GameObject gameObject )
    {
        // Vector3 is a struct, so the caller gets a value: changing its fields does not move the
        // object, and the change must be written back with SetPosition.
        return gameObject.transform.GetPosition();
    }



    public static void ResetPosition( this GameObject gameObject )
    {
        gameObject.transform.ResetPosition();
    }


    public static void SetPosition( this GameObject gameObject, Vector3 xyz )
    {
        gameObject.transform.SetPosition( xyz );
    }


    public static void SetPosition( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.SetPosition( x, y, z );
    }


    /// <summary>
    /// The single-axis and two-axis setters take only the named coordinates as arguments; the
    /// Transform extension they call supplies the other axes.
    /// </summary>
    public static void SetPositionX( this GameObject gameObject, float x )
    {
        gameObject.transform.SetPositionX( x );
    }


    public static void SetPositionY( this GameObject gameObject, float y )
    {
        gameObject.transform.SetPositionY( y );
    }


    public static void SetPositionZ( this GameObject gameObject, float z )
    {
        gameObject.transform.SetPositionZ( z );
    }


    public static void SetPositionXY( this GameObject gameObject, float x, float y )
    {
        gameObject.transform.SetPositionXY( x, y );
    }


    public static void SetPositionXZ( this GameObject gameObject, float x, float z )
    {
        gameObject.transform.SetPositionXZ( x, z );
    }


    public static void SetPositionYZ( this GameObject gameObject, float y, float z )
    {
        gameObject.transform.SetPositionYZ( y, z );
    }


    /// <summary>
    /// Unlike the Set group, the Add group offers only the XY pair; an XZ or YZ change has to go
    /// through the three-value or Vector3 overload.
    /// </summary>
    public static void AddPosition( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.AddPosition( x, y, z );
    }


    public static void AddPosition( this GameObject gameObject, Vector3 xyz )
    {
        gameObject.transform.AddPosition( xyz );
    }


    public static void AddPositionX( this GameObject gameObject, float x )
    {
        gameObject.transform.AddPositionX( x );
    }


    public static void AddPositionY( this GameObject gameObject, float y )
    {
        gameObject.transform.AddPositionY( y );
    }


    public static void AddPositionZ( this GameObject gameObject, float z )
    {
        gameObject.transform.AddPositionZ( z );
    }


    public static void AddPositionXY( this GameObject gameObject, float x, float y )
    {
        gameObject.transform.AddPositionXY( x, y );
    }


    /// <summary>
    /// The Local variants work in the parent's space, and the world-space variants work in scene
    /// space. Mixing them on a nested object moves it by the parent's offset.
    /// </summary>
    public static Vector3 GetLocalPosition( this GameObject gameObject )
    {
        return gameObject.transform.GetLocalPosition();
    }


    public static void ResetLocalPosition( this GameObject gameObject )
    {
        gameObject.transform.ResetLocalPosition();
    }


    public static void SetLocalPosition( this GameObject gameObject, Vector3 xyz )
    {
        gameObject.transform.SetLocalPosition( xyz );
    }


    public static void SetLocalPosition( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.SetLocalPosition( x, y, z );
    }


    public static void SetLocalPositionX( this GameObject gameObject, float x )
    {
        gameObject.transform.SetLocalPositionX( x );
    }


    public static void SetLocalPositionY( this GameObject gameObject, float y )
    {
        gameObject.transform.SetLocalPositionY( y );
    }


    public static void SetLocalPositionZ( this GameObject gameObject, float z )
    {
        gameObject.transform.SetLocalPositionZ( z );
    }


    public static void SetLocalPositionXY( this GameObject gameObject, float x, float y )
    {
        gameObject.transform.SetLocalPositionXY( x, y );
    }


    public static void SetLocalPositionXZ( this GameObject gameObject, float x, float z )
    {
        gameObject.transform.SetLocalPositionXZ( x, z );
    }


    public static void SetLocalPositionYZ( this GameObject gameObject, float y, float z )
    {
        gameObject.transform.SetLocalPositionYZ( y, z );
    }


    public static void AddLocalPosition( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.AddLocalPosition( x, y, z );
    }


    public static void AddLocalPosition( this GameObject gameObject, Vector3 xyz )
    {
        gameObject.transform.AddLocalPosition( xyz );
    }


    public static void AddLocalPositionX( this GameObject gameObject, float x )
    {
        gameObject.transform.AddLocalPositionX( x );
    }


    public static void AddLocalPositionY( this GameObject gameObject, float y )
    {
        gameObject.transform.AddLocalPositionY( y );
    }


    public static void AddLocalPositionZ( this GameObject gameObject, float z )
    {
        gameObject.transform.AddLocalPositionZ( z );
    }


    public static void AddLocalPositionXY( this GameObject gameObject, float x, float y )
    {
        gameObject.transform.AddLocalPositionXY( x, y );
    }


    /// <summary>
    /// Scale comes only in local form here, with no world-scale getter or setter in this class;
    /// Unity's world scale, lossyScale, is read-only in any case.
    /// </summary>
    public static Vector3 GetLocalScale( this GameObject gameObject )
    {
        return gameObject.transform.GetLocalScale();
    }


    public static void ResetLocalScale( this GameObject gameObject )
    {
        gameObject.transform.ResetLocalScale();
    }


    public static void SetLocalScale( this GameObject gameObject, Vector3 xyz )
    {
        gameObject.transform.SetLocalScale( xyz );
    }


    /// <summary>
    /// A single value applies to all three axes, so the object keeps its proportions.
    /// </summary>
    public static void SetLocalScale( this GameObject gameObject, float xyz )
    {
        gameObject.transform.SetLocalScale( xyz );
    }


    public static void SetLocalScale( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.SetLocalScale( x, y, z );
    }


    public static void SetLocalScaleX( this GameObject gameObject, float x )
    {
        gameObject.transform.SetLocalScaleX( x );
    }


    public static void SetLocalScaleY( this GameObject gameObject, float y )
    {
        gameObject.transform.SetLocalScaleY( y );
    }


    public static void SetLocalScaleZ( this GameObject gameObject, float z )
    {
        gameObject.transform.SetLocalScaleZ( z );
    }


    /// <summary>
    /// Sets only the x and y axes to the one value and leaves z as it is, which suits flat sprites
    /// and UI.
    /// </summary>
    public static void SetLocalScaleXY( this GameObject gameObject, float xy )
    {
        gameObject.transform.SetLocalScaleXY( xy );
    }


    public static void SetLocalScaleXY( this GameObject gameObject, float x, float y )
    {
        gameObject.transform.SetLocalScaleXY( x, y );
    }


    /// <summary>
    /// Quaternion is a struct too, so the returned rotation is a value, and editing it has no
    /// effect until it is passed back to SetRotation.
    /// </summary>
    public static Quaternion GetRotation( this GameObject gameObject )
    {
        return gameObject.transform.GetRotation();
    }


    public static void ResetRotation( this GameObject gameObject )
    {
        gameObject.transform.ResetRotation();
    }


    public static void SetRotation( this GameObject gameObject, Quaternion rotation )
    {
        gameObject.transform.SetRotation( rotation );
    }


    /// <summary>
    /// Takes a forward direction, not an Euler angle. A zero vector gives no usable direction.
    /// </summary>
    public static void SetLookRotation( this GameObject gameObject, Vector3 forward )
    {
        gameObject.transform.SetLookRotation( forward );
    }


    /// <summary>
    /// Euler overloads take degrees, as Unity's Transform does.
    /// </summary>
    public static void SetRotationEuler( this GameObject gameObject, Vector3 rotation )
    {
        gameObject.transform.SetRotationEuler( rotation );
    }


    public static void SetRotationEuler( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.SetRotationEuler( x, y, z );
    }


    public static void SetRotationEulerX( this GameObject gameObject, float x )
    {
        gameObject.transform.SetRotationEulerX( x );
    }


    public static void SetRotationEulerY( this GameObject gameObject, float y )
    {
        gameObject.transform.SetRotationEulerY( y );
    }


    public static void SetRotationEulerZ( this GameObject gameObject, float z )
    {
        gameObject.transform.SetRotationEulerZ( z );
    }


    public static Quaternion GetLocalRotation( this GameObject gameObject )
    {
        return gameObject.transform.GetLocalRotation();
    }


    public static void ResetLocalRotation( this GameObject gameObject )
    {
        gameObject.transform.ResetLocalRotation();
    }


    public static void SetLocalRotation( this GameObject gameObject, Quaternion rotation )
    {
        gameObject.transform.SetLocalRotation( rotation );
    }


    /// <summary>
    /// The local rotation group has no Vector3 Euler overload and no look-rotation form, so a
    /// Vector3 of angles must be split into its three components here.
    /// </summary>
    public static void SetLocalRotationEuler( this GameObject gameObject, float x, float y, float z )
    {
        gameObject.transform.SetLocalRotationEuler( x, y, z );
    }


    public static void SetLocalRotationEulerX( this GameObject gameObject, float x )
    {
        gameObject.transform.SetLocalRotationEulerX( x );
    }


    public static void SetLocalRotationEulerY( this GameObject gameObject, float y )
    {
        gameObject.transform.SetLocalRotationEulerY( y );
    }


    public static void SetLocalRotationEulerZ( this GameObject gameObject, float z )
    {
        gameObject.transform.SetLocalRotationEulerZ( z );
    }

    /// <summary>
    /// Sets the tag on this GameObject and on every child below it, inactive ones included.
    /// </summary>
    public static void SetTagRecursive( this GameObject gameObject, string tag )
    {
        // The tag is written before any child is visited, so a tag name that is not defined in the
        // project's tag list makes Unity throw on this object before any child has changed.
        gameObject.tag = tag;
        // Enumerating a Transform yields only its direct children, active or not, and the
        // recursive call covers every deeper level, so the recursion goes as deep as the
        // hierarchy.
        foreach ( Transform child in gameObject.transform )
        {
            // For a root with children A and C, where A has child B, the order of writes is root,
            // A, B, then C.
            child.gameObject.SetTagRecursive( tag );
        }
    }


    public static void SetLayerRecursive( this GameObject gameObject, int layer )
    {
        // Takes a layer index, which Unity accepts only from 0 to 31, not a LayerMask bit value;
        // layer 8 is 8 here, not 1 << 8, and LayerMask.NameToLayer gives the index for a name.
        gameObject.layer = layer;
        // Same depth-first walk as SetTagRecursive, so every descendant, inactive ones included,
        // ends up on the same layer as this object.
        foreach ( Transform child in gameObject.transform )
        {
            child.gameObject.SetLayerRecursive( layer );
        }
    }
}
