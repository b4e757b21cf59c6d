/*
 * Delivers a finished asynchronous Hotel2 request to its handler; reading Result first surfaces
 * any failure or cancellation, then casts the stored reply.
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getHotel2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getHotel2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The reference is kept as given; Result reads only index 0, so the array needs at
            // least one element.
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.Hotel2 Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TourismCore.TripAdvisorContentService.Hotel2)(this.results[0]));
            }
        }
    }
}
