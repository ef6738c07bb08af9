/*
 * Shows a smoothed frame-rate readout only while a system service is attached through Show; after
 * Hide, Update stops refreshing. Each frame the unscaled frame time becomes a rate that is blended
 * into the running value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Beltelio
{
    public class FpsView : MonoBehaviour
    {
        [SerializeField] private Text text;
        [SerializeField] private float spikePower;
        [SerializeField] private float interpolation;

        private HyperCasual.SystemService systemService;

        private float frameTime;
        private float frameTimePowered;

        public void Show(HyperCasual.SystemService systemService)
        {
            this.systemService = systemService;
        }

        public void Hide()
        {
            this.systemService = null;
        }

        public void SetEnable(bool enabled)
        {
            this.gameObject.SetActive(enabled);
        }

        private void Update()
        {
            if (this.systemService == null) return;
            this.frameTime = Time.unscaledDeltaTime;
            // With spikePower 1 and a 0.02 s frame the target is 50; interpolation 0.1 then moves
            // a shown 40 to 41.
            this.frameTimePowered = this.Lerp(this.frameTimePowered, this.Spiked(this.frameTime, Time.deltaTime, 1f/this.spikePower), this.interpolation);
            this.text.text = $"{this.frameTimePowered:F2} FPS";
        }

        private float Spiked(float x, float a, float b)
        {
            // When deltaTime is 0 the numerator is 0, so the target is 0 instead of a division by
            // zero.
            return a*b/Mathf.Max(a*x, Mathf.Epsilon);
        }

        private float Lerp(float x, float y, float a)
        {
            return x*(1f-a)+y*a;
        }
    }
}
