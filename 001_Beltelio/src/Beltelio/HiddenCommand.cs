using System;

namespace Beltelio
{
    /// <summary>
    /// 隠しコマンドの判定
    /// </summary>
    [Serializable]
    public class HiddenCommand
    {
        /// <summary>
        /// リロードの隠しコマンドが入力されたかどうか
        /// </summary>
        public bool IsReload()
        {
            return false;
        }
    }
}
