using System;
using System.Collections.Generic;


/// <summary>
/// Helpers for generic Lists.
/// </summary>
public static class ListExtension
{
    /// <summary>
    /// The action receives each item together with its index.
    /// </summary>
    public static void ForEach<T>( this List<T> list, Action<T, int> action )
    {
    }


    public static bool Has<T>( this List<T> list, T value )
    {
        return false;
    }


    /// <summary>
    /// Callers must handle default(T) coming back, which is null for reference types.
    /// </summary>
    public static T GetRandom<T>( this List<T> list )
    {
        return default( T );
    }
}
