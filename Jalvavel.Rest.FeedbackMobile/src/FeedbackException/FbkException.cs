/*
 * Exception types for the feedback service. SpFeedbackMobileBusinessException derives from
 * SpFeedbackMobileException, and the controllers catch it separately to report a Fail status with
 * its message instead of Error.
 */
namespace Jalvavel.Rest.FeedbackMobile.FeedbackException
{
    using System;

    public class SpFeedbackMobileBusinessException : SpFeedbackMobileException
    {
        public SpFeedbackMobileBusinessException()
        {
        }

        public SpFeedbackMobileBusinessException(string message) : base(message)
        {
        }

        private int PcsId { get; set; }
    }

    public class SpFeedbackMobileException : Exception
    {
        public SpFeedbackMobileException()
        {
        }

        public SpFeedbackMobileException(string message) : base(message)
        {
        }
    }
}
