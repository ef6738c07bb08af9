// Stand-in for the Universal Render Pipeline (UnityEngine.Rendering.Universal): the pipeline asset
// only keeps the values set on it; UniversalRenderPipeline.asset is the asset in GraphicsSettings.
namespace UnityEngine.Rendering.Universal
{
    public enum MsaaQuality { Disabled = 1, _2x = 2, _4x = 4, _8x = 8 }

    public class UniversalRenderPipelineAsset : RenderPipelineAsset
    {
        public bool supportsHDR { get; set; } = true;
        public bool supportsCameraOpaqueTexture { get; set; }
        public bool supportsCameraDepthTexture { get; set; }
        public bool supportsDynamicBatching { get; set; }
        public int msaaSampleCount { get; set; } = 1;
    }

    public static class UniversalRenderPipeline
    {
        public static UniversalRenderPipelineAsset asset => GraphicsSettings.currentRenderPipeline as UniversalRenderPipelineAsset;
    }
}
