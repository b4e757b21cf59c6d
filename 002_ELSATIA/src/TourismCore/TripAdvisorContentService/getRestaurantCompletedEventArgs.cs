/*
 * Delivers a finished asynchronous restaurant call; the base class records the error, cancellation
 * and user state, and Result returns the reply's first value typed as Restaurant.
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getRestaurantCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Raw reply values; only index 0 is read.
        /// </summary>
        private object[] results;
        
        internal getRestaurantCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.Restaurant Result {
            get {
                // Runs first so that a failed or cancelled call never reaches the cast below.
                this.RaiseExceptionIfNecessary();
                return ((TourismCore.TripAdvisorContentService.Restaurant)(this.results[0]));
            }
        }
    }
}
