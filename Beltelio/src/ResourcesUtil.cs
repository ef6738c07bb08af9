/*
 * Wraps Resources loading and instantiation, and writes and reads an XML index of the files under
 * a folder. SaveFileLists walks the folder on disk and saves _fileLists.xml into it through
 * XmlUtil. LoadFileLists reads that index back with Resources.Load, so its argument is a
 * Resources-relative path, and the index must sit under a Resources folder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ResourcesUtil
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    /// <summary>
    /// Each Instantiate overload loads the asset by path and clones it under parent; the GameObject
    /// and Component forms pass parent.transform.
    /// </summary>
    public static GameObject Instantiate(string path, Transform parent)
    {
        var resource = Resources.Load<GameObject>(path);
        return Object.Instantiate(resource, parent);
    }

    public static GameObject Instantiate(string path, GameObject parent)
    {
        var resource = Resources.Load<GameObject>(path);
        return Object.Instantiate(resource, parent.transform);
    }

    public static GameObject Instantiate(string path, Component parent)
    {
        var resource = Resources.Load<GameObject>(path);
        return Object.Instantiate(resource, parent.transform);
    }

    public static T Instantiate<T>(string path, Transform parent) where T : Object
    {
        var resource = Resources.Load<T>(path);
        return Object.Instantiate(resource, parent);
    }

    public static T Instantiate<T>(string path, GameObject parent) where T : Object
    {
        var resource = Resources.Load<T>(path);
        return Object.Instantiate(resource, parent.transform);
    }

    public static T Instantiate<T>(string path, Component parent) where T : Object
    {
        var resource = Resources.Load<T>(path);
        return Object.Instantiate(resource, parent.transform);
    }

    public static void SaveFileLists(string directoryPath)
    {
        var path = directoryPath + "/_fileLists.xml";

        var root = new DirectoryInfo(directoryPath);
        var files = new List<string>();
        foreach (var file in Directory.GetFiles(directoryPath, "*.*", SearchOption.AllDirectories))
        {
            // Unity .meta sidecar files are skipped, matched without regard to case.
            if (file.ToLower().EndsWith(".meta")) continue;
            var index = file.IndexOf(root.Name);
            // The relative path starts one separator past the first occurrence of the root
            // folder's name: root Data and file .../Data/a/b.json gives a/b.
            var relativePath = file.Substring(index + root.Name.Length + 1);
            // Only .json is stripped; other extensions stay in the entry.
            relativePath = relativePath.Replace(".json", "");
            files.Add(relativePath);
        }
        XmlUtil.Save(path, new ResourcesData(files.ToArray()));
    }

    public static ResourcesData LoadFileLists(string directoryPath)
    {
        var textAsset = Resources.Load<TextAsset>(directoryPath + "/_fileLists");
        return XmlUtil.Parse<ResourcesData>(textAsset.text);
    }
}
