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
			return null;
		}
	}

	[Token(Token = "0x600011E")]
	[Address(RVA = "0xC9A558", Offset = "0xC9A558", VA = "0xC9A558")]
	public static bool Exists(string path)
	{
		return default(bool);
	}

	[Token(Token = "0x600011F")]
	[Address(RVA = "0xC9A5D8", Offset = "0xC9A5D8", VA = "0xC9A5D8")]
	public static void Save(string path, string text)
	{
	}

	[Address(RVA = "0xC9A8A4", Offset = "0xC9A8A4", VA = "0xC9A8A4")]
	[Token(Token = "0x6000120")]
	public static string Load(string path)
	{
		return null;
	}

	[Token(Token = "0x6000121")]
	public static void Save<T>(string path, T data) where T : class
	{
	}

	[Token(Token = "0x6000122")]
	public static T Load<T>(string path) where T : class
	{
		return default(T);
	}

	[Address(RVA = "0xC9AADC", Offset = "0xC9AADC", VA = "0xC9AADC")]
	[Token(Token = "0x6000123")]
	public static void Delete(string path)
	{
	}
}
