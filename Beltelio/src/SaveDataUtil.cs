/*
 * Reads, writes and deletes text files under Application.persistentDataPath, joining each relative
 * path to that base with Path.Combine. The generic Save and Load wrap the text methods with
 * JsonUtility, so a missing or empty file loads as null.
 */
using System.IO;
using UnityEngine;
using Il2CppDummyDll;
/// <summary>
/// File helpers keyed by path. Callers such as UserData give relative paths.
/// </summary>
[Token(Token = "0x2000047")]
public static class SaveDataUtil
{
	/// <summary>
	/// A static property, so every path helper shares the same base directory.
	/// </summary>
	[Token(Token = "0x17000027")]
	public static string dataPath
	{
		[Token(Token = "0x600011D")]
		[Address(RVA = "0xC9A550", Offset = "0xC9A550", VA = "0xC9A550")]
		get
		{
			return Application.persistentDataPath;
		}
	}

	[Token(Token = "0x600011E")]
	[Address(RVA = "0xC9A558", Offset = "0xC9A558", VA = "0xC9A558")]
	public static bool Exists(string path)
	{
		return File.Exists(Path.Combine(dataPath, path));
	}

	[Token(Token = "0x600011F")]
	[Address(RVA = "0xC9A5D8", Offset = "0xC9A5D8", VA = "0xC9A5D8")]
	public static void Save(string path, string text)
	{
		string fullPath = Path.Combine(dataPath, path);
		Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
		File.WriteAllText(fullPath, text);
	}

	[Address(RVA = "0xC9A8A4", Offset = "0xC9A8A4", VA = "0xC9A8A4")]
	[Token(Token = "0x6000120")]
	public static string Load(string path)
	{
		if (!Exists(path))
		{
			// A missing file gives null instead of an exception, and Load<T> relies on this.
			return null;
		}
		return File.ReadAllText(Path.Combine(dataPath, path));
	}

	[Token(Token = "0x6000121")]
	public static void Save<T>(string path, T data) where T : class
	{
		Save(path, JsonUtility.ToJson(data));
	}

	[Token(Token = "0x6000122")]
	public static T Load<T>(string path) where T : class
	{
		string text = Load(path);
		// Both a missing file (null) and an empty file stop here, so FromJson never gets empty
		// text.
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		return JsonUtility.FromJson<T>(text);
	}

	[Address(RVA = "0xC9AADC", Offset = "0xC9AADC", VA = "0xC9AADC")]
	[Token(Token = "0x6000123")]
	public static void Delete(string path)
	{
		// A path with no file is skipped.
		if (Exists(path))
		{
			File.Delete(Path.Combine(dataPath, path));
		}
	}
}
