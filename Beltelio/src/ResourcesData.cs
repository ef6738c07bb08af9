/*
 * Serializable list of names; the parameterless constructor leaves names null, while the other
 * copies the given array into a new list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ResourcesData
{
    public List<string> names;  // 0x10

    public ResourcesData()
    {
    }

    public ResourcesData(string[] names)
    {
        this.names = new List<string>(names);
    }
}
