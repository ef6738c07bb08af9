/*
 * Mutes or restores all game audio at once by setting the global AudioListener volume to 0 or
 * full.
 */
using System;
using UnityEngine;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// サウンドのON/OFF
    /// </summary>
    [Serializable]
    public class SoundManager
    {
        /// <summary>
        /// OFFのときは全体の音量を0にする
        /// </summary>
        public void SetEnableSound(bool enabled)
        {
            AudioListener.volume = enabled ? 1f : 0f;
        }
    }
}
