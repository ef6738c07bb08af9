/*
 * Serializable wrapper that holds one list of resource file names.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ResourceFilesData
{
    public List<string> names;  // 0x10
}
