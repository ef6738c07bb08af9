/*
 * Extension helpers for arrays: first match by a predicate as element or index, a random element
 * from Unity's generator, and ForEach with or without the index; each walks the array from index 0
 * and keeps no state.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 配列に拡張メソッドを追加します。
/// </summary>
public static class ArrayExtension
{
    /// <summary>
    /// ある配列から条件に一致する最初の要素
    /// </summary>
    public static T Find<T>(this T[] array, Func<T, bool> predicate) where T : class
    {
        // A null array gives null, as no match does; null elements still reach the predicate.
        if (array == null) return null;
        foreach (var e in array)
        {
            if (predicate(e))
            {
                return e;
            }
        }
        return null;
    }

    /// <summary>
    /// ある配列から条件に一致する最初のインデックス
    /// </summary>
    public static int IndexOf<T>(this T[] array, Func<T, bool> predicate) where T : UnityEngine.Object
    {
        // -1 stands for a null array or no match.
        if (array == null) return -1;
        for (int i = 0; i < array.Length; i++)
        {
            // A null element is skipped, so a match after it is still found.
            if (array[i] == null) continue;
            if (predicate(array[i])) return i;
        }

        return -1;
    }

    /// <summary>
    /// ランダムに要素を取り出します。
    /// </summary>
    public static T GetRandom<T>(this T[] array)
    {
        // The integer Range excludes its max, so a 3-long array gives index 0, 1 or 2.
        return array[Random.Range(0, array.Length)];
    }

    public static void ForEach<T>(this T[] array, Action<T> action)
    {
        foreach (var t in array)
        {
            action(t);
        }
    }
    
    public static void ForEach<T>(this T[] array, Action<T, int> action)
    {
        for (int i = 0; i < array.Length; i++)
        {
            action(array[i], i);
        }
    }
}
