using System.IO;
using UnityEngine;

namespace Beltelio
{
    /// <summary>
    /// Resources のテキストファイルを読む
    /// </summary>
    public static class TextAssetLoader
    {
        /// <summary>
        /// "AdMediationIds.json" のようにファイル名で指定する (Resources.Load は拡張子なしで探す)
        /// </summary>
        public static string Load(string fileName)
        {
            var path = Path.ChangeExtension(fileName, null);
            return Resources.Load<TextAsset>(path).text;
        }
    }
}
