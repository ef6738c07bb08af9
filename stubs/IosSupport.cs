// Stand-in for Unity's iOS 14 Support package (Unity.Advertisement.IosSupport): the App Tracking
// Transparency status, NOT_DETERMINED unless a test sets it.
namespace Unity.Advertisement.IosSupport
{
    public static class ATTrackingStatusBinding
    {
        public enum AuthorizationTrackingStatus { NOT_DETERMINED = 0, RESTRICTED, DENIED, AUTHORIZED }

        /// <summary>Stand-in only: the status the device answers, set by a test.</summary>
        public static AuthorizationTrackingStatus status = AuthorizationTrackingStatus.NOT_DETERMINED;

        public static AuthorizationTrackingStatus GetAuthorizationTrackingStatus() => status;
    }
}
