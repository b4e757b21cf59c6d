/*
 * Carries the reply of an asynchronous search to its completion handler: the raw results array is
 * stored at construction, and Result casts its first element to SearchResults once the call is
 * known to have succeeded.
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getSearchResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSearchResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.SearchResults Result {
            get {
                // Throws on a recorded error or cancellation.
                this.RaiseExceptionIfNecessary();
                return ((TourismCore.TripAdvisorContentService.SearchResults)(this.results[0]));
            }
        }
    }
}
