/*
 * Carries the outcome of an asynchronous insider content request. The constructor keeps the raw
 * results array with the error, cancel flag and user state, and Result casts its first element to
 * InsiderContent.
 */
namespace TourismCore.TripAdvisorContentService
{
	using System;

	/// <remarks/>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	public partial class getInsiderContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
	    private object[] results;
	    
	    internal getInsiderContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
	            base(exception, cancelled, userState) {
	        this.results = results;
	    }
		
		/// <remarks/>
	    public TourismCore.TripAdvisorContentService.InsiderContent Result {
	        get {
	            // On failure or cancellation this throws instead of returning, so callers should
	            // check Error or Cancelled first.
	            this.RaiseExceptionIfNecessary();
	            return ((TourismCore.TripAdvisorContentService.InsiderContent)(this.results[0]));
	        }
	    }
	}
}
