using System;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// ストアレビューの依頼
    /// </summary>
    public class ReviewService
    {
        public static ReviewService Instance { get; } = new ReviewService();

        /// <summary>
        /// レビューを依頼する時刻 (依頼されていなければnull)
        /// </summary>
        public DateTime? DeferredRequestTime { get; private set; }

        /// <summary>
        /// 指定秒数後にレビューを依頼する
        /// </summary>
        public void RequestReviewDeferred(int seconds)
        {
            DeferredRequestTime = DateTime.Now.AddSeconds(seconds);
        }
    }
}
