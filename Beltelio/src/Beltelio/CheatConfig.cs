/*
 * Holds the debug-menu switch that decides whether the FPS display shows.
 */
namespace Beltelio
{
    /// <summary>
    /// デバッグメニューの設定
    /// </summary>
    public static class CheatConfig
    {
        public static bool DebugFpsViewVisible { get; set; }
    }
}
