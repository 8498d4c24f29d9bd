/*
 * Provides a client for a remote service that reports team-project and build status for a given
 * server name, offered both as Begin/End pairs and as event-based Async methods. An Async call
 * hands InvokeAsync three cached delegates. The first starts the call through the explicit
 * interface method, which reaches the nested channel class. The second unwraps the reply into an
 * object array when the call finishes. The third raises the public Completed event with typed
 * arguments. OpenAsync and CloseAsync use the same three-delegate path, but call the
 * ICommunicationObject open and close methods instead of a service operation.
 */
namespace TFSServices.TFS {
    /// <summary>
    /// With AsyncPattern=true, each BeginX/EndX pair is one service operation named X, and the
    /// Action strings in the attribute must match what the service expects.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ITfsService {
        
        /// <summary>
        /// The IAsyncResult returned here must later be passed to EndGetProjectStatus, which yields
        /// the collection or throws the call's fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITfsService/GetProjectStatus", ReplyAction="http://tempuri.org/ITfsService/GetProjectStatusResponse")]
        System.IAsyncResult BeginGetProjectStatus(string tfsServerName, System.AsyncCallback callback, object asyncState);
        
        /// <summary>
        /// This method has no attribute of its own; WCF pairs it with BeginGetProjectStatus by its
        /// name.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<TeamProject> EndGetProjectStatus(System.IAsyncResult result);
        
        /// <summary>
        /// Follows the same Begin/End rules as GetProjectStatus and returns the same collection
        /// type, but calls the separate GetBuildStatus operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITfsService/GetBuildStatus", ReplyAction="http://tempuri.org/ITfsService/GetBuildStatusResponse")]
        System.IAsyncResult BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TeamProject> EndGetBuildStatus(System.IAsyncResult result);
    }
    
    /// <summary>
    /// The debugger steps over members of this class, so breakpoints belong in the event handlers
    /// that callers attach.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TfsServiceClient : System.ServiceModel.ClientBase<ITfsService>, ITfsService {
        /// <summary>
        /// Each operation keeps three delegates: begin, end and completed. They stay null until the
        /// first matching Async call creates them, and later calls reuse them.
        /// </summary>
        private System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate OnBeginGetProjectStatusDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate OnEndGetProjectStatusDelegate;

        /// <summary>
        /// InvokeAsync posts this callback through the AsyncOperation it creates, so Completed
        /// handlers run on the caller's synchronization context when one exists.
        /// </summary>
        private System.Threading.SendOrPostCallback OnGetProjectStatusCompletedDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate OnBeginGetBuildStatusDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate OnEndGetBuildStatusDelegate;

        private System.Threading.SendOrPostCallback OnGetBuildStatusCompletedDelegate;

        /// <summary>
        /// Open and Close use the same lazily built begin, end and completed delegates as the
        /// service operations.
        /// </summary>
        private System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate OnBeginOpenDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate OnEndOpenDelegate;

        private System.Threading.SendOrPostCallback OnOpenCompletedDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate OnBeginCloseDelegate;

        private System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate OnEndCloseDelegate;

        private System.Threading.SendOrPostCallback OnCloseCompletedDelegate;

        /// <summary>
        /// This constructor takes the endpoint, binding and address entirely from the application's
        /// configuration.
        /// </summary>
        public TfsServiceClient() {
        }

        public TfsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// The address in the string replaces the address from the named configuration entry, while
        /// the binding still comes from that entry.
        /// </summary>
        public TfsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public TfsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// This constructor builds the client from code, so no configuration entry is read.
        /// </summary>
        public TfsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// This event is raised from OnGetProjectStatusCompleted; if no handler is attached, the
        /// result and any error are silently discarded.
        /// </summary>
        public event System.EventHandler<GetProjectStatusCompletedEventArgs> GetProjectStatusCompleted;

        public event System.EventHandler<GetBuildStatusCompletedEventArgs> GetBuildStatusCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        /// <summary>
        /// base.Channel is built through CreateChannel below, so this call goes to
        /// TfsServiceClientChannel.BeginGetProjectStatus.
        /// </summary>
        System.IAsyncResult ITfsService.BeginGetProjectStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProjectStatus(tfsServerName, callback, asyncState);
        }

        System.Collections.ObjectModel.ObservableCollection<TeamProject> ITfsService.EndGetProjectStatus(System.IAsyncResult result) {
            return base.Channel.EndGetProjectStatus(result);
        }

        /// <summary>
        /// inValues is the one-element array built in GetProjectStatusAsync, and index 0 holds the
        /// server name.
        /// </summary>
        private System.IAsyncResult OnBeginGetProjectStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tfsServerName = ((string)(inValues[0]));
            return ((ITfsService)(this)).BeginGetProjectStatus(tfsServerName, callback, asyncState);
        }

        /// <summary>
        /// The result is wrapped in a one-element array because InvokeAsync carries results as
        /// object[]. That array later appears as e.Results in OnGetProjectStatusCompleted.
        /// </summary>
        private object[] OnEndGetProjectStatus(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<TeamProject> retVal = ((ITfsService)(this)).EndGetProjectStatus(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// state is the InvokeAsyncCompletedEventArgs that InvokeAsync builds. Its Error is set
        /// when the end step threw, and that error is passed on rather than thrown here.
        /// </summary>
        private void OnGetProjectStatusCompleted(object state) {
            if ((this.GetProjectStatusCompleted != null)) {
                System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProjectStatusCompleted(this, new GetProjectStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers cannot tell overlapping calls apart by their state.
        /// </summary>
        public void GetProjectStatusAsync(string tfsServerName) {
            this.GetProjectStatusAsync(tfsServerName, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the event arguments, so a caller can tag concurrent
        /// requests and match each reply to its request.
        /// </summary>
        public void GetProjectStatusAsync(string tfsServerName, object userState) {
            if ((this.OnBeginGetProjectStatusDelegate == null)) {
                this.OnBeginGetProjectStatusDelegate = new System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate(this.OnBeginGetProjectStatus);
            }
            if ((this.OnEndGetProjectStatusDelegate == null)) {
                this.OnEndGetProjectStatusDelegate = new System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate(this.OnEndGetProjectStatus);
            }
            if ((this.OnGetProjectStatusCompletedDelegate == null)) {
                this.OnGetProjectStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectStatusCompleted);
            }
            // InvokeAsync calls the begin delegate now. When the call finishes, it runs the end
            // delegate and then posts the completed delegate with the results or the error.
            base.InvokeAsync(this.OnBeginGetProjectStatusDelegate, new object[] {
                        tfsServerName}, this.OnEndGetProjectStatusDelegate, this.OnGetProjectStatusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards to the channel exactly as the GetProjectStatus explicit method does, but for
        /// the build operation.
        /// </summary>
        System.IAsyncResult ITfsService.BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBuildStatus(tfsServerName, callback, asyncState);
        }
        
        System.Collections.ObjectModel.ObservableCollection<TeamProject> ITfsService.EndGetBuildStatus(System.IAsyncResult result) {
            return base.Channel.EndGetBuildStatus(result);
        }
        
        /// <summary>
        /// inValues[0] is the server name placed there by GetBuildStatusAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetBuildStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string tfsServerName = ((string)(inValues[0]));
            return ((ITfsService)(this)).BeginGetBuildStatus(tfsServerName, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the returned collection so it can travel in InvokeAsync's object[] results.
        /// </summary>
        private object[] OnEndGetBuildStatus(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<TeamProject> retVal = ((ITfsService)(this)).EndGetBuildStatus(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Copies Results, Error, Cancelled and UserState into GetBuildStatusCompletedEventArgs,
        /// but only when a handler is attached.
        /// </summary>
        private void OnGetBuildStatusCompleted(object state) {
            if ((this.GetBuildStatusCompleted != null)) {
                System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBuildStatusCompleted(this, new GetBuildStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState, just like the single-argument GetProjectStatusAsync overload.
        /// </summary>
        public void GetBuildStatusAsync(string tfsServerName) {
            this.GetBuildStatusAsync(tfsServerName, null);
        }
        
        /// <summary>
        /// Uses the same lazy delegate setup and InvokeAsync sequence as GetProjectStatusAsync, but
        /// with the build-status delegates.
        /// </summary>
        public void GetBuildStatusAsync(string tfsServerName, object userState) {
            if ((this.OnBeginGetBuildStatusDelegate == null)) {
                this.OnBeginGetBuildStatusDelegate = new System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate(this.OnBeginGetBuildStatus);
            }
            if ((this.OnEndGetBuildStatusDelegate == null)) {
                this.OnEndGetBuildStatusDelegate = new System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate(this.OnEndGetBuildStatus);
            }
            if ((this.OnGetBuildStatusCompletedDelegate == null)) {
                this.OnGetBuildStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBuildStatusCompleted);
            }
            base.InvokeAsync(this.OnBeginGetBuildStatusDelegate, new object[] {
                        tfsServerName}, this.OnEndGetBuildStatusDelegate, this.OnGetBuildStatusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// inValues is ignored because OpenAsync passes null; opening the channel takes no
        /// arguments.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because opening produces no result, and OnOpenCompleted reads only Error,
        /// Cancelled and UserState.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        /// <summary>
        /// Raises a plain AsyncCompletedEventArgs, so handlers should check Error to learn whether
        /// the open failed.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.OnBeginOpenDelegate == null)) {
                this.OnBeginOpenDelegate = new System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.OnEndOpenDelegate == null)) {
                this.OnEndOpenDelegate = new System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.OnOpenCompletedDelegate == null)) {
                this.OnOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // Passes null for inValues, which matches OnBeginOpen ignoring its argument array.
            base.InvokeAsync(this.OnBeginOpenDelegate, null, this.OnEndOpenDelegate, this.OnOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Closes the client through its ICommunicationObject interface, which makes the close
        /// asynchronous.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        /// <summary>
        /// Returns null because closing produces nothing for the completed event to report.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        /// <summary>
        /// Handlers get only the error, cancellation flag and user state from the close.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ITfsService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// Builds the close delegates on first use, just as OpenAsync does for opening.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.OnBeginCloseDelegate == null)) {
                this.OnBeginCloseDelegate = new System.ServiceModel.ClientBase<ITfsService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.OnEndCloseDelegate == null)) {
                this.OnEndCloseDelegate = new System.ServiceModel.ClientBase<ITfsService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.OnCloseCompletedDelegate == null)) {
                this.OnCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.OnBeginCloseDelegate, null, this.OnEndCloseDelegate, this.OnCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Supplies the custom channel below, which is the object that base.Channel returns.
        /// </summary>
        protected override ITfsService CreateChannel() {
            return new TfsServiceClientChannel(this);
        }
        
        /// <summary>
        /// Each method packs its arguments into an object array and calls ChannelBase.BeginInvoke
        /// or EndInvoke with the operation name. That name must match the contract's operation
        /// name.
        /// </summary>
        private class TfsServiceClientChannel : ChannelBase<ITfsService>, ITfsService {
            
            public TfsServiceClientChannel(System.ServiceModel.ClientBase<ITfsService> client) : 
                    base(client) {
            }

            /// <summary>
            /// The array order must match the operation's parameter order; here it holds only the
            /// server name.
            /// </summary>
            public System.IAsyncResult BeginGetProjectStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = tfsServerName;
                System.IAsyncResult _result = base.BeginInvoke("GetProjectStatus", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.ObjectModel.ObservableCollection<TeamProject> EndGetProjectStatus(System.IAsyncResult result) {
                // The array is empty because the operation has no out or ref parameters to fill.
                object[] _args = new object[0];
                // EndInvoke returns object, so the cast assumes the reply deserialized into an
                // ObservableCollection of TeamProject.
                System.Collections.ObjectModel.ObservableCollection<TeamProject> _result = ((System.Collections.ObjectModel.ObservableCollection<TeamProject>)(base.EndInvoke("GetProjectStatus", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Uses the same packing as BeginGetProjectStatus, but names the GetBuildStatus
            /// operation.
            /// </summary>
            public System.IAsyncResult BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = tfsServerName;
                System.IAsyncResult _result = base.BeginInvoke("GetBuildStatus", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The result is cast the same way, and EndInvoke throws any fault raised by the call.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<TeamProject> EndGetBuildStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<TeamProject> _result = ((System.Collections.ObjectModel.ObservableCollection<TeamProject>)(base.EndInvoke("GetBuildStatus", _args, result)));
                return _result;
            }
        }
    }
}
