/*
 * Wraps the completion of an asynchronous detailed-review call, pairing the reply array with the
 * error, cancellation flag and user state that AsyncCompletedEventArgs keeps.
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getDetailedUserReviewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Raw reply values; index 0 is cast to DetailedUserReview.
        /// </summary>
        private object[] results;
        
        internal getDetailedUserReviewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.DetailedUserReview Result {
            get {
                // Throws a TargetInvocationException around the stored error, or
                // InvalidOperationException when the call was cancelled.
                this.RaiseExceptionIfNecessary();
                return ((TourismCore.TripAdvisorContentService.DetailedUserReview)(this.results[0]));
            }
        }
    }
}
