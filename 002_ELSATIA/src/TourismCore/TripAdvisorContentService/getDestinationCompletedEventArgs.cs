/*
 * Carries the outcome of an asynchronous destination request. The constructor keeps the raw
 * results array together with the error, cancel flag and user state, and Result returns its first
 * element as a Destination.
 */
namespace TourismCore.TripAdvisorContentService
{
	using System;

	/// <remarks/>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	public partial class getDestinationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
	    private object[] results;
	    
	    internal getDestinationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
	            base(exception, cancelled, userState) {
	        this.results = results;
	    }
		
		/// <remarks/>
	    public TourismCore.TripAdvisorContentService.Destination Result {
	        get {
	            // The base method throws when the call failed or was cancelled, so Result only
	            // reads results from a successful operation.
	            this.RaiseExceptionIfNecessary();
	            return ((TourismCore.TripAdvisorContentService.Destination)(this.results[0]));
	        }
	    }
	}
}
