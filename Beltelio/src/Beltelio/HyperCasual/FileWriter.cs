namespace Beltelio.HyperCasual
{
    /// <summary>
    /// ファイル出力 (SystemServiceが保持するのみ)
    /// </summary>
    public class FileWriter
    {
    }
}
