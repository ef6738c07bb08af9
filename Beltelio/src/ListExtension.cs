/*
 * List helpers: a ForEach that also passes each index, a Contains wrapper and a random pick.
 */
using System;
using System.Collections.Generic;


public static class ListExtension
{
    public static void ForEach<T>( this List<T> list, Action<T, int> action )
    {
        for ( int i = 0; i < list.Count; i++ )
        {
            action( list[i], i );
        }
    }


    public static bool Has<T>( this List<T> list, T value )
    {
        return list.Contains( value );
    }


    public static T GetRandom<T>( this List<T> list )
    {
        if ( list.Count == 0 ) return default( T );
        // The int overload of Random.Range excludes its maximum, so the index stays within
        // 0..Count-1.
        return list[UnityEngine.Random.Range( 0, list.Count )];
    }
}
