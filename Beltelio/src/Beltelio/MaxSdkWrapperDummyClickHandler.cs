/*
 * Forwards pointer clicks on its object to the owning dummy wrapper, tagged with the id set by
 * Init.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Beltelio
{
    public class MaxSdkWrapperDummyClickHandler : MonoBehaviour, IPointerClickHandler
    {
        private MaxSdkWrapperDummy parent;
        private int id;

        public void Init(MaxSdkWrapperDummy parent, int id)
        {
            this.parent = parent;
            this.id = id;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Init must run first, or parent is null here.
            this.parent.DispatchDummyImageClick(this.id);
        }
    }
}
