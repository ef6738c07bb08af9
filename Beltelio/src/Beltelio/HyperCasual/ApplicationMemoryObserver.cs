/*
 * While the component is enabled, it answers Unity's low-memory warning by unloading assets that
 * nothing references and forcing a garbage collection; disabling it removes the handler.
 */
using System;
using UnityEngine;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// メモリ不足の通知を受けたら使っていないリソースを解放する
    /// </summary>
    public class ApplicationMemoryObserver : MonoBehaviour
    {
        private void OnEnable()
        {
            Application.lowMemory += OnLowMemory;
        }

        private void OnDisable()
        {
            Application.lowMemory -= OnLowMemory;
        }

        private void OnLowMemory()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }
}
