/*
 * Schedules a single store review prompt after a delay. RequestReviewDeferred stores a target time
 * on the realtime clock. ManualUpdate polls that time, asks iOS for the review prompt once it is
 * reached, and clears it so the prompt is requested once. A new request replaces any pending one.
 */
using UnityEngine;
using UnityEngine.iOS;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// ストアレビューの依頼
    /// </summary>
    public class ReviewService
    {
        public static ReviewService Instance { get; } = new ReviewService();

        /// <summary>
        /// レビューを依頼する時刻 (Time.realtimeSinceStartup、依頼されていなければnull)
        /// </summary>
        public float? DeferredRequestTime { get; private set; }

        /// <summary>
        /// 指定秒数後にレビューを依頼する
        /// </summary>
        public void RequestReviewDeferred(int seconds)
        {
            DeferredRequestTime = Time.realtimeSinceStartup + seconds;
        }

        /// <summary>
        /// 毎フレームの処理 (SystemServiceから呼ばれる)。時刻になったら一度だけ依頼する
        /// </summary>
        public void ManualUpdate()
        {
            if (DeferredRequestTime == null || Time.realtimeSinceStartup < DeferredRequestTime)
            {
                return;
            }

            DeferredRequestTime = null;
            Device.RequestStoreReview();
        }
    }
}
