using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Writes and reads objects as XML, as ResourcesUtil's file lists are kept.
/// </summary>
public static class XmlUtil
{
    public static void Save<T>(string path, T data)
    {
        var serializer = new XmlSerializer(typeof(T));
        using (var writer = new StreamWriter(path))
        {
            serializer.Serialize(writer, data);
        }
    }

    public static T Parse<T>(string text)
    {
        var serializer = new XmlSerializer(typeof(T));
        using (var reader = new StringReader(text))
        {
            return (T)serializer.Deserialize(reader);
        }
    }
}
