/*
 * Carries the outcome of an asynchronous request for several geos. The whole Geo array sits in the
 * first slot of the results array, so Result reads index zero and casts it to Geo[].
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getGeosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getGeosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.Geo[] Result {
            get {
                // The base method throws when the operation reported an error or was cancelled,
                // which keeps Result from exposing an incomplete results array.
                this.RaiseExceptionIfNecessary();
                return ((TourismCore.TripAdvisorContentService.Geo[])(this.results[0]));
            }
        }
    }
}
