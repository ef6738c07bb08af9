/*
 * Relays a click on a placeholder ad image, identified by an int id, to onDummyImageClick
 * subscribers; with no subscriber, the click is ignored.
 */
using System;
using UnityEngine;

namespace Beltelio
{
    /// <summary>
    /// 広告の代わりに表示するダミー画像。クリックはMaxSdkWrapperDummyClickHandlerから届く
    /// </summary>
    public class MaxSdkWrapperDummy : MonoBehaviour
    {
        public Action<int> onDummyImageClick;

        public void DispatchDummyImageClick(int id)
        {
            onDummyImageClick?.Invoke(id);
        }
    }
}
