/*
 * Wraps a remote SOAP content service in a client proxy that derives from SoapHttpClientProtocol
 * and offers eighteen operations, each in three calling styles that all send the same request. The
 * blocking style calls Invoke with the operation name and an argument array, then casts slot 0 of
 * the reply to the result type. The Begin/End pair does the same through BeginInvoke and
 * EndInvoke. The Async pair goes through InvokeAsync and reports back by raising a matching
 * Completed event. For that, each operation lazily creates and caches a SendOrPostCallback field
 * pointing at a private On...Completed method, which repacks the base class's
 * InvokeCompletedEventArgs into the operation's own event args, and every call is posted to
 * whatever Url the constructors or later code have set.
 */
namespace TourismCore.TripAdvisorContentService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ContentServiceHttpPort", Namespace="http://content.tripadvisor.com")]
    public class ContentService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Cached completion delegate for getSearchResultsAsync; null until that method first runs,
        /// then the same delegate is reused by every later async search on this instance. The
        /// seventeen fields below follow the same rule, each for its own operation.
        /// </summary>
        private System.Threading.SendOrPostCallback getSearchResultsOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getInsiderContentSummariesAsync, created on first use and always
        /// routing to OngetInsiderContentSummariesCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback getInsiderContentSummariesOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getRestaurantAsync; built lazily and kept for the life of the
        /// proxy.
        /// </summary>
        private System.Threading.SendOrPostCallback getRestaurantOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getPhotosAsync, the array-returning photo call; distinct from
        /// the getPhoto field so each event fires only for its own operation.
        /// </summary>
        private System.Threading.SendOrPostCallback getPhotosOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getDetailedUserReviewAsync; UserReviewOptions is shared with two
        /// other operations, but each keeps its own delegate and event.
        /// </summary>
        private System.Threading.SendOrPostCallback getDetailedUserReviewOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getUserReviewSummaryAsync, created on the first async call.
        /// </summary>
        private System.Threading.SendOrPostCallback getUserReviewSummaryOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getUserReviewAsync, created on the first async call.
        /// </summary>
        private System.Threading.SendOrPostCallback getUserReviewOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getTop10ListAsync; routes finished calls to
        /// OngetTop10ListCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback getTop10ListOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getPhotoAsync, the single-photo call, separate from the
        /// getPhotos one.
        /// </summary>
        private System.Threading.SendOrPostCallback getPhotoOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getHotelAsync; the getHotel2 operation has its own field below.
        /// </summary>
        private System.Threading.SendOrPostCallback getHotelOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getHotel2Async, independent of the getHotel delegate.
        /// </summary>
        private System.Threading.SendOrPostCallback getHotel2OperationCompleted;
        
        /// <summary>
        /// Completion delegate for getAttractionAsync, created lazily.
        /// </summary>
        private System.Threading.SendOrPostCallback getAttractionOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getBLInfoAsync; getVRInfo takes the same options type but has
        /// its own delegate.
        /// </summary>
        private System.Threading.SendOrPostCallback getBLInfoOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getVRInfoAsync, created lazily.
        /// </summary>
        private System.Threading.SendOrPostCallback getVRInfoOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getDestinationAsync, created lazily.
        /// </summary>
        private System.Threading.SendOrPostCallback getDestinationOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getGeosAsync, the array form; getGeo has its own below.
        /// </summary>
        private System.Threading.SendOrPostCallback getGeosOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getGeoAsync, the single-item form.
        /// </summary>
        private System.Threading.SendOrPostCallback getGeoOperationCompleted;
        
        /// <summary>
        /// Completion delegate for getInsiderContentAsync, separate from the summaries delegate
        /// even though both accept InsiderContentOptions.
        /// </summary>
        private System.Threading.SendOrPostCallback getInsiderContentOperationCompleted;

        /// <remarks/>
        public ContentService() {
            // Points the proxy at the service's fixed default endpoint. Invoke, BeginInvoke and
            // InvokeAsync all read Url when they run, so assigning Url afterwards redirects every
            // later call made through this instance.
            this.Url = "http://content.tripadvisor.com/ContentService";
        }

        /// <remarks/>
        public ContentService(string url) {
            // Lets the caller choose the endpoint, for example a test host. The string goes
            // straight to the inherited Url property, so its validity is settled there or when the
            // first request is sent.
            this.Url = url;
        }

        /// <remarks/>
        public event getSearchResultsCompletedEventHandler getSearchResultsCompleted;

        /// <remarks/>
        public event getInsiderContentSummariesCompletedEventHandler getInsiderContentSummariesCompleted;

        /// <remarks/>
        public event getRestaurantCompletedEventHandler getRestaurantCompleted;

        /// <remarks/>
        public event getPhotosCompletedEventHandler getPhotosCompleted;

        /// <remarks/>
        public event getDetailedUserReviewCompletedEventHandler getDetailedUserReviewCompleted;

        /// <remarks/>
        public event getUserReviewSummaryCompletedEventHandler getUserReviewSummaryCompleted;

        /// <remarks/>
        public event getUserReviewCompletedEventHandler getUserReviewCompleted;

        /// <remarks/>
        public event getTop10ListCompletedEventHandler getTop10ListCompleted;

        /// <remarks/>
        public event getPhotoCompletedEventHandler getPhotoCompleted;

        /// <remarks/>
        public event getHotelCompletedEventHandler getHotelCompleted;

        /// <remarks/>
        public event getHotel2CompletedEventHandler getHotel2Completed;

        /// <remarks/>
        public event getAttractionCompletedEventHandler getAttractionCompleted;

        /// <remarks/>
        public event getBLInfoCompletedEventHandler getBLInfoCompleted;

        /// <remarks/>
        public event getVRInfoCompletedEventHandler getVRInfoCompleted;

        /// <remarks/>
        public event getDestinationCompletedEventHandler getDestinationCompleted;

        /// <remarks/>
        public event getGeosCompletedEventHandler getGeosCompleted;

        /// <remarks/>
        public event getGeoCompletedEventHandler getGeoCompleted;

        /// <remarks/>
        public event getInsiderContentCompletedEventHandler getInsiderContentCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public SearchResults getSearchResults([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] SearchOptions in0) {
            // Sends a wrapped document/literal message: one getSearchResults element in the
            // request namespace with in0 as its child, written as a nil element when in0 is null
            // because of IsNullable. Invoke blocks until the reply arrives, and on failure it
            // throws instead of returning, for example a SoapException when the server answers
            // with a SOAP fault.
            object[] results = this.Invoke("getSearchResults", new object[] {
                        in0});
            // Invoke returns one array slot per output value, and this operation has only its
            // return value, so it sits at index 0. A nil out element deserializes to null, so the
            // result can be null and callers must test for it.
            return ((SearchResults)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetSearchResults(SearchOptions in0, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns at once. The callback runs when
            // the reply is in, and asyncState is available on the returned IAsyncResult. That
            // IAsyncResult must later be passed to EndgetSearchResults to collect the result or
            // the exception.
            return this.BeginInvoke("getSearchResults", new object[] {
                        in0}, callback, asyncState);
        }

        /// <remarks/>
        public SearchResults EndgetSearchResults(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running, then returns the reply array or
            // rethrows the failure of the call begun by BegingetSearchResults. The IAsyncResult
            // must be the one that Begin method returned on this instance.
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchResults)(results[0]));
        }

        /// <remarks/>
        public void getSearchResultsAsync(SearchOptions in0) {
            // Passes null as the user state, so handlers of getSearchResultsCompleted see null in
            // UserState and cannot tell this call apart from other pending searches by state.
            this.getSearchResultsAsync(in0, null);
        }

        /// <remarks/>
        public void getSearchResultsAsync(SearchOptions in0, object userState) {
            // Builds the delegate only once per instance. Because it targets the method rather
            // than a snapshot of the event, handlers added after this point are still called when
            // the reply arrives.
            if ((this.getSearchResultsOperationCompleted == null)) {
                this.getSearchResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSearchResultsCompleted);
            }
            // InvokeAsync starts the request and returns immediately. When the call finishes, it
            // hands an InvokeCompletedEventArgs to the cached delegate, posted through the
            // synchronization context current at this call, so a UI caller receives the event on
            // its own thread.
            this.InvokeAsync("getSearchResults", new object[] {
                        in0}, this.getSearchResultsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished getSearchResultsAsync call. If no handler is attached to
        /// getSearchResultsCompleted at that moment, the result and any error go nowhere, so
        /// handlers must be subscribed before the call is started.
        /// </summary>
        private void OngetSearchResultsCompleted(object arg) {
            if ((this.getSearchResultsCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs here, carrying the reply
                // array, any exception, the cancelled flag and the caller's user state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event with this proxy as sender, passing the untyped results array
                // along with the error, cancelled flag and user state.
                // getSearchResultsCompletedEventArgs is where the typed SearchResults is taken
                // from that array.
                this.getSearchResultsCompleted(this, new getSearchResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute(ElementName="out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://api.content.tripadvisor.com")]
        public InsiderContentSummary[] getInsiderContentSummaries([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://api.content.tripadvisor.com")] InsiderContentOptions[] in0, int in1) {
            // Sends two parameters in order, in0 then in1, inside one wrapper element; in0 is
            // written as an array whose items use the api namespace rather than the request
            // namespace. For example, a two-item options array with in1 = 5 produces an in0
            // element with two item children, followed by an in1 element holding 5.
            object[] results = this.Invoke("getInsiderContentSummaries", new object[] {
                        in0,
                        in1});
            // The out element is read as an array of InsiderContentSummary items in the api
            // namespace. An empty out element gives a zero-length array, and a nil one gives null.
            return ((InsiderContentSummary[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInsiderContentSummaries(InsiderContentOptions[] in0, int in1, System.AsyncCallback callback, object asyncState) {
            // The object array must list the arguments in the same order as the message parts: in0
            // first, then in1, exactly as the blocking method sends them.
            return this.BeginInvoke("getInsiderContentSummaries", new object[] {
                        in0,
                        in1}, callback, asyncState);
        }
        
        /// <remarks/>
        public InsiderContentSummary[] EndgetInsiderContentSummaries(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the matching BegingetInsiderContentSummaries call; otherwise
            // slot 0 holds the summaries array.
            object[] results = this.EndInvoke(asyncResult);
            return ((InsiderContentSummary[])(results[0]));
        }
        
        /// <remarks/>
        public void getInsiderContentSummariesAsync(InsiderContentOptions[] in0, int in1) {
            // Same as the three-argument overload with a null user state.
            this.getInsiderContentSummariesAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void getInsiderContentSummariesAsync(InsiderContentOptions[] in0, int in1, object userState) {
            // Lazily binds the delegate to OngetInsiderContentSummariesCompleted, so later async
            // calls skip this allocation.
            if ((this.getInsiderContentSummariesOperationCompleted == null)) {
                this.getInsiderContentSummariesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInsiderContentSummariesCompleted);
            }
            // Starts the two-argument request asynchronously; userState comes back unchanged in
            // the completed event so a caller can match replies to requests.
            this.InvokeAsync("getInsiderContentSummaries", new object[] {
                        in0,
                        in1}, this.getInsiderContentSummariesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires only when a handler is attached at completion time; otherwise the finished
        /// summaries call is not reported anywhere.
        /// </summary>
        private void OngetInsiderContentSummariesCompleted(object arg) {
            if ((this.getInsiderContentSummariesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data, with the typed InsiderContentSummary array still
                // inside the untyped results array.
                this.getInsiderContentSummariesCompleted(this, new getInsiderContentSummariesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Restaurant getRestaurant([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] RestaurantOptions in0) {
            // Wraps the single RestaurantOptions argument as in0 and blocks until the Restaurant
            // reply or an exception arrives.
            object[] results = this.Invoke("getRestaurant", new object[] {
                        in0});
            // Slot 0 is the only output. A nil out element yields null rather than an empty
            // Restaurant.
            return ((Restaurant)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetRestaurant(RestaurantOptions in0, System.AsyncCallback callback, object asyncState) {
            // Starts getRestaurant in the Begin/End style; the result is reachable only through
            // EndgetRestaurant.
            return this.BeginInvoke("getRestaurant", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Restaurant EndgetRestaurant(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BegingetRestaurant; any failure of the call is
            // thrown from here.
            object[] results = this.EndInvoke(asyncResult);
            return ((Restaurant)(results[0]));
        }
        
        /// <remarks/>
        public void getRestaurantAsync(RestaurantOptions in0) {
            // Delegates with a null user state.
            this.getRestaurantAsync(in0, null);
        }
        
        /// <remarks/>
        public void getRestaurantAsync(RestaurantOptions in0, object userState) {
            // Creates the restaurant completion delegate once per proxy instance.
            if ((this.getRestaurantOperationCompleted == null)) {
                this.getRestaurantOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRestaurantCompleted);
            }
            // Returns as soon as the request is queued; completion arrives through
            // getRestaurantCompleted.
            this.InvokeAsync("getRestaurant", new object[] {
                        in0}, this.getRestaurantOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getRestaurantCompleted only if it has subscribers when the call ends.
        /// </summary>
        private void OngetRestaurantCompleted(object arg) {
            if ((this.getRestaurantCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the base class results into getRestaurantCompletedEventArgs, with this
                // proxy as sender.
                this.getRestaurantCompleted(this, new getRestaurantCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute(ElementName="out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://api.content.tripadvisor.com")]
        public CdsPhoto[] getPhotos([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CdsPhotoOptions in0) {
            // Uses the same CdsPhotoOptions type as getPhoto, but this operation expects a list
            // back. The option is sent as a single nullable in0 element, not as an array.
            object[] results = this.Invoke("getPhotos", new object[] {
                        in0});
            // The out element is an array with items in the api namespace. Zero photos come back
            // as an empty array, and a nil reply as null.
            return ((CdsPhoto[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPhotos(CdsPhotoOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getPhotos; keep the returned IAsyncResult for EndgetPhotos.
            return this.BeginInvoke("getPhotos", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public CdsPhoto[] EndgetPhotos(System.IAsyncResult asyncResult) {
            // Collects the CdsPhoto array or rethrows the failure of the matching Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CdsPhoto[])(results[0]));
        }
        
        /// <remarks/>
        public void getPhotosAsync(CdsPhotoOptions in0) {
            // Null user-state overload.
            this.getPhotosAsync(in0, null);
        }
        
        /// <remarks/>
        public void getPhotosAsync(CdsPhotoOptions in0, object userState) {
            // One photos-list completion delegate per instance, built on first use.
            if ((this.getPhotosOperationCompleted == null)) {
                this.getPhotosOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPhotosCompleted);
            }
            // Queues the list request; the reply reaches getPhotosCompleted on the caller's
            // synchronization context.
            this.InvokeAsync("getPhotos", new object[] {
                        in0}, this.getPhotosOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips raising the event when no handler is attached.
        /// </summary>
        private void OngetPhotosCompleted(object arg) {
            if ((this.getPhotosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The CdsPhoto array stays inside the untyped results passed to
                // getPhotosCompletedEventArgs.
                this.getPhotosCompleted(this, new getPhotosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public DetailedUserReview getDetailedUserReview([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] UserReviewOptions in0) {
            // UserReviewOptions drives three operations, and only the operation name string
            // decides which one the server runs. Here that name selects the detailed review.
            object[] results = this.Invoke("getDetailedUserReview", new object[] {
                        in0});
            // Casts to DetailedUserReview; a nil out element gives null.
            return ((DetailedUserReview)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetDetailedUserReview(UserReviewOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form; the operation name must match the one used by the blocking method, or
            // the server runs a different call.
            return this.BeginInvoke("getDetailedUserReview", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public DetailedUserReview EndgetDetailedUserReview(System.IAsyncResult asyncResult) {
            // Rethrows any error of the BegingetDetailedUserReview call.
            object[] results = this.EndInvoke(asyncResult);
            return ((DetailedUserReview)(results[0]));
        }
        
        /// <remarks/>
        public void getDetailedUserReviewAsync(UserReviewOptions in0) {
            // Null user-state overload.
            this.getDetailedUserReviewAsync(in0, null);
        }
        
        /// <remarks/>
        public void getDetailedUserReviewAsync(UserReviewOptions in0, object userState) {
            // Lazily binds to OngetDetailedUserReviewCompleted.
            if ((this.getDetailedUserReviewOperationCompleted == null)) {
                this.getDetailedUserReviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDetailedUserReviewCompleted);
            }
            // Asynchronous detailed-review request, reported through
            // getDetailedUserReviewCompleted.
            this.InvokeAsync("getDetailedUserReview", new object[] {
                        in0}, this.getDetailedUserReviewOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscribers at completion means the result is not reported.
        /// </summary>
        private void OngetDetailedUserReviewCompleted(object arg) {
            if ((this.getDetailedUserReviewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getDetailedUserReviewCompletedEventArgs.
                this.getDetailedUserReviewCompleted(this, new getDetailedUserReviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserReviewSummary getUserReviewSummary([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] UserReviewOptions in0) {
            // Same UserReviewOptions input as the detailed and plain review calls; the operation
            // name picks the summary.
            object[] results = this.Invoke("getUserReviewSummary", new object[] {
                        in0});
            // The summary is the single output in slot 0, or null for a nil reply.
            return ((UserReviewSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetUserReviewSummary(UserReviewOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of the summary call.
            return this.BeginInvoke("getUserReviewSummary", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserReviewSummary EndgetUserReviewSummary(System.IAsyncResult asyncResult) {
            // Rethrows any error from the matching Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserReviewSummary)(results[0]));
        }
        
        /// <remarks/>
        public void getUserReviewSummaryAsync(UserReviewOptions in0) {
            // Null user-state overload.
            this.getUserReviewSummaryAsync(in0, null);
        }
        
        /// <remarks/>
        public void getUserReviewSummaryAsync(UserReviewOptions in0, object userState) {
            // Lazily creates the summary completion delegate.
            if ((this.getUserReviewSummaryOperationCompleted == null)) {
                this.getUserReviewSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserReviewSummaryCompleted);
            }
            // Queues the summary request asynchronously.
            this.InvokeAsync("getUserReviewSummary", new object[] {
                        in0}, this.getUserReviewSummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires getUserReviewSummaryCompleted only when handlers exist.
        /// </summary>
        private void OngetUserReviewSummaryCompleted(object arg) {
            if ((this.getUserReviewSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the untyped results for the typed summary event args.
                this.getUserReviewSummaryCompleted(this, new getUserReviewSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public UserReview getUserReview([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] UserReviewOptions in0) {
            // Third user-review operation; it sends the same options shape under the name
            // getUserReview.
            object[] results = this.Invoke("getUserReview", new object[] {
                        in0});
            // Returns slot 0 as a UserReview, or null for a nil reply.
            return ((UserReview)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetUserReview(UserReviewOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form; pair it with EndgetUserReview.
            return this.BeginInvoke("getUserReview", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserReview EndgetUserReview(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the begun call.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserReview)(results[0]));
        }
        
        /// <remarks/>
        public void getUserReviewAsync(UserReviewOptions in0) {
            // Null user-state overload.
            this.getUserReviewAsync(in0, null);
        }
        
        /// <remarks/>
        public void getUserReviewAsync(UserReviewOptions in0, object userState) {
            // Creates the delegate on the first async review call.
            if ((this.getUserReviewOperationCompleted == null)) {
                this.getUserReviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserReviewCompleted);
            }
            // Queues the review request; completion goes to getUserReviewCompleted.
            this.InvokeAsync("getUserReview", new object[] {
                        in0}, this.getUserReviewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivered only to handlers present when the call finishes.
        /// </summary>
        private void OngetUserReviewCompleted(object arg) {
            if ((this.getUserReviewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the completion into getUserReviewCompletedEventArgs.
                this.getUserReviewCompleted(this, new getUserReviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public ListResults getTop10List([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ListOptions in0) {
            // Sends ListOptions as in0 and blocks for a single ListResults object. The reply is
            // one wrapper object, not an array of entries.
            object[] results = this.Invoke("getTop10List", new object[] {
                        in0});
            // Slot 0 holds the ListResults, or null for a nil reply.
            return ((ListResults)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTop10List(ListOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of the list call.
            return this.BeginInvoke("getTop10List", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public ListResults EndgetTop10List(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetTop10List.
            object[] results = this.EndInvoke(asyncResult);
            return ((ListResults)(results[0]));
        }
        
        /// <remarks/>
        public void getTop10ListAsync(ListOptions in0) {
            // Null user-state overload.
            this.getTop10ListAsync(in0, null);
        }
        
        /// <remarks/>
        public void getTop10ListAsync(ListOptions in0, object userState) {
            // Lazily binds to OngetTop10ListCompleted.
            if ((this.getTop10ListOperationCompleted == null)) {
                this.getTop10ListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTop10ListCompleted);
            }
            // Queues the list request asynchronously.
            this.InvokeAsync("getTop10List", new object[] {
                        in0}, this.getTop10ListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getTop10ListCompleted only if handlers are attached.
        /// </summary>
        private void OngetTop10ListCompleted(object arg) {
            if ((this.getTop10ListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the untyped results to getTop10ListCompletedEventArgs.
                this.getTop10ListCompleted(this, new getTop10ListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public CdsPhoto getPhoto([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CdsPhotoOptions in0) {
            // Single-photo form: the same CdsPhotoOptions as getPhotos, but the reply is one
            // CdsPhoto element, not an array.
            object[] results = this.Invoke("getPhoto", new object[] {
                        in0});
            // A nil reply yields null, so callers must check before using the photo.
            return ((CdsPhoto)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPhoto(CdsPhotoOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of the single-photo call.
            return this.BeginInvoke("getPhoto", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public CdsPhoto EndgetPhoto(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetPhoto.
            object[] results = this.EndInvoke(asyncResult);
            return ((CdsPhoto)(results[0]));
        }
        
        /// <remarks/>
        public void getPhotoAsync(CdsPhotoOptions in0) {
            // Null user-state overload.
            this.getPhotoAsync(in0, null);
        }
        
        /// <remarks/>
        public void getPhotoAsync(CdsPhotoOptions in0, object userState) {
            // Uses its own delegate, so getPhotosCompleted never fires for this call.
            if ((this.getPhotoOperationCompleted == null)) {
                this.getPhotoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPhotoCompleted);
            }
            // Queues the single-photo request.
            this.InvokeAsync("getPhoto", new object[] {
                        in0}, this.getPhotoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only attached handlers of getPhotoCompleted are told of completion.
        /// </summary>
        private void OngetPhotoCompleted(object arg) {
            if ((this.getPhotoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getPhotoCompletedEventArgs.
                this.getPhotoCompleted(this, new getPhotoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Hotel getHotel([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] HotelOptions in0) {
            // Sends HotelOptions and blocks for a Hotel. HotelOptions2 belongs to getHotel2 and
            // cannot be passed here.
            object[] results = this.Invoke("getHotel", new object[] {
                        in0});
            // Slot 0 holds the Hotel, or null for a nil reply.
            return ((Hotel)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetHotel(HotelOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getHotel.
            return this.BeginInvoke("getHotel", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Hotel EndgetHotel(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetHotel.
            object[] results = this.EndInvoke(asyncResult);
            return ((Hotel)(results[0]));
        }
        
        /// <remarks/>
        public void getHotelAsync(HotelOptions in0) {
            // Null user-state overload.
            this.getHotelAsync(in0, null);
        }
        
        /// <remarks/>
        public void getHotelAsync(HotelOptions in0, object userState) {
            // Lazily creates the hotel completion delegate.
            if ((this.getHotelOperationCompleted == null)) {
                this.getHotelOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHotelCompleted);
            }
            // Queues the hotel request; the reply raises getHotelCompleted.
            this.InvokeAsync("getHotel", new object[] {
                        in0}, this.getHotelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips the event when nobody is subscribed.
        /// </summary>
        private void OngetHotelCompleted(object arg) {
            if ((this.getHotelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getHotelCompletedEventArgs.
                this.getHotelCompleted(this, new getHotelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Hotel2 getHotel2([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] HotelOptions2 in0) {
            // A separate operation with its own request and reply types, HotelOptions2 and Hotel2,
            // sent under the name getHotel2.
            object[] results = this.Invoke("getHotel2", new object[] {
                        in0});
            // Casts slot 0 to Hotel2; a nil reply gives null.
            return ((Hotel2)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetHotel2(HotelOptions2 in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getHotel2.
            return this.BeginInvoke("getHotel2", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Hotel2 EndgetHotel2(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetHotel2.
            object[] results = this.EndInvoke(asyncResult);
            return ((Hotel2)(results[0]));
        }
        
        /// <remarks/>
        public void getHotel2Async(HotelOptions2 in0) {
            // Null user-state overload.
            this.getHotel2Async(in0, null);
        }
        
        /// <remarks/>
        public void getHotel2Async(HotelOptions2 in0, object userState) {
            // Keeps its own delegate apart from the getHotel one, so each event fires only for its
            // own call.
            if ((this.getHotel2OperationCompleted == null)) {
                this.getHotel2OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHotel2Completed);
            }
            // Queues the getHotel2 request.
            this.InvokeAsync("getHotel2", new object[] {
                        in0}, this.getHotel2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getHotel2Completed only when handlers exist.
        /// </summary>
        private void OngetHotel2Completed(object arg) {
            if ((this.getHotel2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getHotel2CompletedEventArgs.
                this.getHotel2Completed(this, new getHotel2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Attraction getAttraction([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] AttractionOptions in0) {
            // Sends AttractionOptions as in0 and blocks for an Attraction.
            object[] results = this.Invoke("getAttraction", new object[] {
                        in0});
            // Slot 0 holds the Attraction, or null for a nil reply.
            return ((Attraction)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAttraction(AttractionOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getAttraction.
            return this.BeginInvoke("getAttraction", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Attraction EndgetAttraction(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetAttraction.
            object[] results = this.EndInvoke(asyncResult);
            return ((Attraction)(results[0]));
        }
        
        /// <remarks/>
        public void getAttractionAsync(AttractionOptions in0) {
            // Null user-state overload.
            this.getAttractionAsync(in0, null);
        }
        
        /// <remarks/>
        public void getAttractionAsync(AttractionOptions in0, object userState) {
            // Lazily creates the attraction completion delegate.
            if ((this.getAttractionOperationCompleted == null)) {
                this.getAttractionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttractionCompleted);
            }
            // Queues the attraction request asynchronously.
            this.InvokeAsync("getAttraction", new object[] {
                        in0}, this.getAttractionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only attached handlers receive the completion.
        /// </summary>
        private void OngetAttractionCompleted(object arg) {
            if ((this.getAttractionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getAttractionCompletedEventArgs.
                this.getAttractionCompleted(this, new getAttractionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public CdsBLInfo getBLInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] LocationIdOptions in0) {
            // LocationIdOptions is also the input of getVRInfo; the operation name getBLInfo is
            // what selects a CdsBLInfo reply.
            object[] results = this.Invoke("getBLInfo", new object[] {
                        in0});
            // Slot 0 holds the CdsBLInfo, or null for a nil reply.
            return ((CdsBLInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetBLInfo(LocationIdOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getBLInfo.
            return this.BeginInvoke("getBLInfo", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public CdsBLInfo EndgetBLInfo(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetBLInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((CdsBLInfo)(results[0]));
        }
        
        /// <remarks/>
        public void getBLInfoAsync(LocationIdOptions in0) {
            // Null user-state overload.
            this.getBLInfoAsync(in0, null);
        }
        
        /// <remarks/>
        public void getBLInfoAsync(LocationIdOptions in0, object userState) {
            // Lazily binds to OngetBLInfoCompleted.
            if ((this.getBLInfoOperationCompleted == null)) {
                this.getBLInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBLInfoCompleted);
            }
            // Queues the getBLInfo request.
            this.InvokeAsync("getBLInfo", new object[] {
                        in0}, this.getBLInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getBLInfoCompleted only when handlers exist.
        /// </summary>
        private void OngetBLInfoCompleted(object arg) {
            if ((this.getBLInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getBLInfoCompletedEventArgs.
                this.getBLInfoCompleted(this, new getBLInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public CdsVRInfo getVRInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] LocationIdOptions in0) {
            // The same LocationIdOptions shape as getBLInfo, sent under getVRInfo and answered
            // with a CdsVRInfo.
            object[] results = this.Invoke("getVRInfo", new object[] {
                        in0});
            // Slot 0 holds the CdsVRInfo, or null for a nil reply.
            return ((CdsVRInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetVRInfo(LocationIdOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getVRInfo.
            return this.BeginInvoke("getVRInfo", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public CdsVRInfo EndgetVRInfo(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetVRInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((CdsVRInfo)(results[0]));
        }
        
        /// <remarks/>
        public void getVRInfoAsync(LocationIdOptions in0) {
            // Null user-state overload.
            this.getVRInfoAsync(in0, null);
        }
        
        /// <remarks/>
        public void getVRInfoAsync(LocationIdOptions in0, object userState) {
            // Lazily creates the getVRInfo completion delegate.
            if ((this.getVRInfoOperationCompleted == null)) {
                this.getVRInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVRInfoCompleted);
            }
            // Queues the getVRInfo request.
            this.InvokeAsync("getVRInfo", new object[] {
                        in0}, this.getVRInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only attached handlers of getVRInfoCompleted are notified.
        /// </summary>
        private void OngetVRInfoCompleted(object arg) {
            if ((this.getVRInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getVRInfoCompletedEventArgs.
                this.getVRInfoCompleted(this, new getVRInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Destination getDestination([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] DestinationOptions in0) {
            // Sends DestinationOptions as in0 and blocks for a Destination.
            object[] results = this.Invoke("getDestination", new object[] {
                        in0});
            // Slot 0 holds the Destination, or null for a nil reply.
            return ((Destination)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetDestination(DestinationOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getDestination.
            return this.BeginInvoke("getDestination", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Destination EndgetDestination(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetDestination.
            object[] results = this.EndInvoke(asyncResult);
            return ((Destination)(results[0]));
        }
        
        /// <remarks/>
        public void getDestinationAsync(DestinationOptions in0) {
            // Null user-state overload.
            this.getDestinationAsync(in0, null);
        }
        
        /// <remarks/>
        public void getDestinationAsync(DestinationOptions in0, object userState) {
            // Lazily creates the destination completion delegate.
            if ((this.getDestinationOperationCompleted == null)) {
                this.getDestinationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDestinationCompleted);
            }
            // Queues the destination request asynchronously.
            this.InvokeAsync("getDestination", new object[] {
                        in0}, this.getDestinationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips the event when getDestinationCompleted has no handlers.
        /// </summary>
        private void OngetDestinationCompleted(object arg) {
            if ((this.getDestinationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getDestinationCompletedEventArgs.
                this.getDestinationCompleted(this, new getDestinationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute(ElementName="out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://api.content.tripadvisor.com")]
        public Geo[] getGeos([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://api.content.tripadvisor.com")] GeoOptions[] in0) {
            // Both directions are arrays here, with items in the api namespace. A null in0 is sent
            // as a nil element, and a zero-length array as an empty in0 element. For example, two
            // GeoOptions produce one in0 element with two items.
            object[] results = this.Invoke("getGeos", new object[] {
                        in0});
            // The out array is sized by the server's reply, not by the request, so it need not
            // have one Geo per GeoOptions; a nil reply gives null.
            return ((Geo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGeos(GeoOptions[] in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of the batch geo call; the array is passed as a single argument.
            return this.BeginInvoke("getGeos", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Geo[] EndgetGeos(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetGeos, otherwise returns the Geo array.
            object[] results = this.EndInvoke(asyncResult);
            return ((Geo[])(results[0]));
        }
        
        /// <remarks/>
        public void getGeosAsync(GeoOptions[] in0) {
            // Null user-state overload.
            this.getGeosAsync(in0, null);
        }
        
        /// <remarks/>
        public void getGeosAsync(GeoOptions[] in0, object userState) {
            // Lazily creates the batch geo completion delegate, separate from getGeo's.
            if ((this.getGeosOperationCompleted == null)) {
                this.getGeosOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGeosCompleted);
            }
            // Queues the batch request; the array rides as one element of the argument array.
            this.InvokeAsync("getGeos", new object[] {
                        in0}, this.getGeosOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getGeosCompleted only when handlers exist.
        /// </summary>
        private void OngetGeosCompleted(object arg) {
            if ((this.getGeosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Geo array stays inside the untyped results passed to
                // getGeosCompletedEventArgs.
                this.getGeosCompleted(this, new getGeosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public Geo getGeo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] GeoOptions in0) {
            // Single-item form of getGeos: one GeoOptions in, one Geo out.
            object[] results = this.Invoke("getGeo", new object[] {
                        in0});
            // Slot 0 holds the Geo, or null for a nil reply.
            return ((Geo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGeo(GeoOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getGeo.
            return this.BeginInvoke("getGeo", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public Geo EndgetGeo(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetGeo.
            object[] results = this.EndInvoke(asyncResult);
            return ((Geo)(results[0]));
        }
        
        /// <remarks/>
        public void getGeoAsync(GeoOptions in0) {
            // Null user-state overload.
            this.getGeoAsync(in0, null);
        }
        
        /// <remarks/>
        public void getGeoAsync(GeoOptions in0, object userState) {
            // Lazily binds to OngetGeoCompleted.
            if ((this.getGeoOperationCompleted == null)) {
                this.getGeoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGeoCompleted);
            }
            // Queues the single geo request.
            this.InvokeAsync("getGeo", new object[] {
                        in0}, this.getGeoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only attached handlers of getGeoCompleted are notified.
        /// </summary>
        private void OngetGeoCompleted(object arg) {
            if ((this.getGeoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data to getGeoCompletedEventArgs.
                this.getGeoCompleted(this, new getGeoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://content.tripadvisor.com", ResponseNamespace="http://content.tripadvisor.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public InsiderContent getInsiderContent([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] InsiderContentOptions in0) {
            // Takes one InsiderContentOptions, the same item type that getInsiderContentSummaries
            // accepts in an array, and returns a single InsiderContent rather than summaries.
            object[] results = this.Invoke("getInsiderContent", new object[] {
                        in0});
            // Slot 0 holds the InsiderContent, or null for a nil reply.
            return ((InsiderContent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetInsiderContent(InsiderContentOptions in0, System.AsyncCallback callback, object asyncState) {
            // Begin form of getInsiderContent.
            return this.BeginInvoke("getInsiderContent", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <remarks/>
        public InsiderContent EndgetInsiderContent(System.IAsyncResult asyncResult) {
            // Rethrows any failure of BegingetInsiderContent.
            object[] results = this.EndInvoke(asyncResult);
            return ((InsiderContent)(results[0]));
        }
        
        /// <remarks/>
        public void getInsiderContentAsync(InsiderContentOptions in0) {
            // Null user-state overload.
            this.getInsiderContentAsync(in0, null);
        }
        
        /// <remarks/>
        public void getInsiderContentAsync(InsiderContentOptions in0, object userState) {
            // Lazily creates the last of the eighteen completion delegates.
            if ((this.getInsiderContentOperationCompleted == null)) {
                this.getInsiderContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInsiderContentCompleted);
            }
            // Queues the request; completion goes to getInsiderContentCompleted on the captured
            // synchronization context.
            this.InvokeAsync("getInsiderContent", new object[] {
                        in0}, this.getInsiderContentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the finished call only if handlers are attached at that moment.
        /// </summary>
        private void OngetInsiderContentCompleted(object arg) {
            if ((this.getInsiderContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results, error, cancelled flag and user state to
                // getInsiderContentCompletedEventArgs, with this proxy as sender.
                this.getInsiderContentCompleted(this, new getInsiderContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
