/*
 * Reports a finished asynchronous call whose reply is a CdsBLInfo; the constructor stores the raw
 * reply array and Result checks the base class state before casting its first element.
 */
namespace TourismCore.TripAdvisorContentService
{
    using System;
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class getBLInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getBLInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TourismCore.TripAdvisorContentService.CdsBLInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The first element must be a CdsBLInfo or null, else the cast throws
                // InvalidCastException.
                return ((TourismCore.TripAdvisorContentService.CdsBLInfo)(this.results[0]));
            }
        }
    }
}
