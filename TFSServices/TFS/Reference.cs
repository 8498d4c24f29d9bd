/*
 * Holds the client side of the TFS status service: two data contracts, TeamProject and BuildType,
 * that replies deserialize into, and TfsServiceClient, which calls the service asynchronously. A
 * call such as GetProjectStatusAsync packs its arguments into an object array and passes it to
 * ClientBase.InvokeAsync with three delegates. The begin delegate unpacks the array and calls the
 * channel's Begin method, which invokes the operation by name. The end delegate wraps the returned
 * collection in a one-slot array, and the completed callback turns that into typed event args and
 * raises the matching Completed event. The data classes raise PropertyChanged only when a setter
 * changes a value.
 */
namespace TFSServices.TFS {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Holds one team project's active, resolved and closed work item counts and its build types.
    /// The contract name and namespace in the attribute must match what the service sends for the
    /// reply to deserialize into this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TeamProject", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public class TeamProject : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The serializer fills these fields without running a constructor. A member absent from
        /// the reply stays 0 or null.
        /// </summary>
        private int ActiveItemsField;
        
        /// <summary>
        /// This is null until the reply or a caller assigns a collection, so reading BuildTypes on
        /// a fresh instance gives null, not an empty list.
        /// </summary>
        private global::System.Collections.ObjectModel.ObservableCollection<BuildType> BuildTypesField;
        
        private int ClosedItemsField;
        
        private string NameField;
        
        private int ResolvedItemsField;
        
        /// <summary>
        /// This is the backing delegate for the PropertyChanged event. The custom add and remove
        /// accessors write it, and RaisePropertyChanged reads it.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        /// <summary>
        /// DataMember sits on the property, so deserialization sets values through these setters.
        /// On a new instance no handler is attached yet, so nothing is notified then.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ActiveItems {
            get {
                return this.ActiveItemsField;
            }
            set {
                // Value-typed setters compare by value, so assigning the current count again
                // raises no PropertyChanged.
                if ((this.ActiveItemsField.Equals(value) != true)) {
                    // The field is stored before the event is raised, so a handler that reads
                    // ActiveItems already sees the new value.
                    this.ActiveItemsField = value;
                    // The string must equal the property name exactly, because bindings match
                    // PropertyChanged by name.
                    this.RaisePropertyChanged("ActiveItems");
                }
            }
        }

        /// <summary>
        /// The reply carries the whole list, and each BuildType inside it raises its own
        /// PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.ObjectModel.ObservableCollection<BuildType> BuildTypes {
            get {
                return this.BuildTypesField;
            }
            set {
                // Compared by reference, so adding or removing items in the existing collection
                // raises nothing here. Only assigning a different collection instance raises it;
                // item changes are reported by the ObservableCollection itself.
                if ((object.ReferenceEquals(this.BuildTypesField, value) != true)) {
                    this.BuildTypesField = value;
                    this.RaisePropertyChanged("BuildTypes");
                }
            }
        }
        
        /// <summary>
        /// This uses the same value comparison as ActiveItems: setting 5 over 5 raises nothing,
        /// while 5 over 4 raises "ClosedItems" once.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ClosedItems {
            get {
                return this.ClosedItemsField;
            }
            set {
                if ((this.ClosedItemsField.Equals(value) != true)) {
                    this.ClosedItemsField = value;
                    this.RaisePropertyChanged("ClosedItems");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            // ReferenceEquals(null, null) is true, so clearing an already-null Name raises
            // nothing, while null to any string raises once.
            set {
                // Reference comparison means an equal string held in a different instance still
                // counts as a change and raises PropertyChanged.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// This is the resolved work item count, following the same notify-on-change rule as the
        /// other counts.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ResolvedItems {
            get {
                return this.ResolvedItemsField;
            }
            set {
                if ((this.ResolvedItemsField.Equals(value) != true)) {
                    this.ResolvedItemsField = value;
                    this.RaisePropertyChanged("ResolvedItems");
                }
            }
        }
        
        /// <summary>
        /// Explicit accessors keep handlers in PropertyChangedEvent, the field RaisePropertyChanged
        /// reads, instead of in a hidden field.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            // Synchronized locks on this instance, so concurrent add and remove cannot lose a
            // handler while Combine or Remove builds the new delegate.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine with a null field returns the new handler itself, so the first
                // subscription needs no special case.
                this.PropertyChangedEvent = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added leaves the list as it was, and removing
                // the last one sets the field back to null.
                this.PropertyChangedEvent = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        /// <summary>
        /// It is protected, so only this class and types derived from it can raise the event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                // The sender is this instance, and the args carry only the property name, so
                // handlers read the new value back from the property.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Describes one build type of a project: when it last built, its name, its status text and a
    /// consecutive build count. It repeats TeamProject's notify-on-change pattern with its own
    /// handler field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BuildType", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public class BuildType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// This is left at DateTime.MinValue when the reply omits it, since DateTime is a value
        /// type.
        /// </summary>
        private System.DateTime LastBuildField;
        
        private string NameField;
        
        /// <summary>
        /// It holds whatever count the service sends, and this class does not compute or check it.
        /// </summary>
        private int NumberOfConsecutiveBuildsField;
        
        /// <summary>
        /// Status is free text from the service, and nothing here limits its values.
        /// </summary>
        private string StatusField;
        
        /// <summary>
        /// This is separate from TeamProject's delegate, so handlers on a build type never hear a
        /// project's changes.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastBuild {
            get {
                return this.LastBuildField;
            }
            set {
                // DateTime.Equals compares ticks only, so a value differing only in Kind counts as
                // no change and raises nothing.
                if ((this.LastBuildField.Equals(value) != true)) {
                    // The time is stored first, so a handler reading LastBuild during the event
                    // gets the new value.
                    this.LastBuildField = value;
                    this.RaisePropertyChanged("LastBuild");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // As with TeamProject.Name, an equal string in a different instance still raises
                // "Name".
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfConsecutiveBuilds {
            get {
                return this.NumberOfConsecutiveBuildsField;
            }
            set {
                // Values are compared here: 3 over 3 raises nothing, while 4 over 3 raises
                // "NumberOfConsecutiveBuilds" once.
                if ((this.NumberOfConsecutiveBuildsField.Equals(value) != true)) {
                    this.NumberOfConsecutiveBuildsField = value;
                    this.RaisePropertyChanged("NumberOfConsecutiveBuilds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                // This compares references again: a new but equal status string raises "Status",
                // while null over null does not.
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        /// <summary>
        /// These are the same synchronized accessors as TeamProject's, locking on this BuildType
        /// instance.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            // The field is read once, as in TeamProject, so the null check and the call see the
            // same delegate.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Event args for GetProjectStatusCompleted carry the result array together with the error,
    /// cancel flag and user state from InvokeAsync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetProjectStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This is the array OnEndGetProjectStatus returned, with the project collection in slot 0.
        /// </summary>
        private object[] results;
        
        public GetProjectStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array is stored as given, and nothing is read from it until Result is called.
            this.results = results;
        }
        
        public global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> Result {
            get {
                // This throws if the call failed or was cancelled before results is read, since on
                // failure results need not hold a collection.
                this.RaiseExceptionIfNecessary();
                // A null collection from the service comes back as null here, not as an exception.
                return ((global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// This has the same shape for GetBuildStatusCompleted, and its result is also a collection of
    /// TeamProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetBuildStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This is filled from OnEndGetBuildStatus, with the collection in slot 0.
        /// </summary>
        private object[] results;
        
        public GetBuildStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> Result {
            get {
                // The same rule applies here: the error or cancellation check comes before
                // results[0] is touched.
                this.RaiseExceptionIfNecessary();
                // As with project status, a null reply gives a null Result.
                return ((global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// An event-based client for ITfsService. Each public Async method starts a call and returns at
    /// once. The answer arrives through the matching Completed event, raised on the synchronization
    /// context that was current when the call started.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TfsServiceClient : System.ServiceModel.ClientBase<ITfsService>, ITfsService {
        
        /// <summary>
        /// These delegates are created on first use and reused for every later call on this client.
        /// </summary>
        private BeginOperationDelegate onBeginGetProjectStatusDelegate;
        
        /// <summary>
        /// This turns the channel's result into the results array.
        /// </summary>
        private EndOperationDelegate onEndGetProjectStatusDelegate;
        
        /// <summary>
        /// This is posted through the captured context to raise GetProjectStatusCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback onGetProjectStatusCompletedDelegate;
        
        /// <summary>
        /// This begins the same three-delegate set for GetBuildStatus.
        /// </summary>
        private BeginOperationDelegate onBeginGetBuildStatusDelegate;
        
        private EndOperationDelegate onEndGetBuildStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetBuildStatusCompletedDelegate;
        
        /// <summary>
        /// Open and Close use the same InvokeAsync path, with ICommunicationObject in place of a
        /// service operation.
        /// </summary>
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <summary>
        /// This constructor reads the endpoint for ITfsService from the application's client
        /// configuration.
        /// </summary>
        public TfsServiceClient() {
        }
        
        /// <summary>
        /// This picks the named endpoint element from configuration.
        /// </summary>
        public TfsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// This takes settings from the named configuration element but sends to remoteAddress
        /// instead of the configured address.
        /// </summary>
        public TfsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TfsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// The binding and address come from code, so no configuration file is read for this
        /// client.
        /// </summary>
        public TfsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// This is raised for each finished GetProjectStatusAsync call, success or failure, when a
        /// handler is attached.
        /// </summary>
        public event System.EventHandler<GetProjectStatusCompletedEventArgs> GetProjectStatusCompleted;
        
        public event System.EventHandler<GetBuildStatusCompletedEventArgs> GetBuildStatusCompleted;
        
        /// <summary>
        /// It carries no result, only the error, the cancel flag and the user state.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ITfsService.BeginGetProjectStatus(string tfsServerName, string workItemTypeName, System.AsyncCallback callback, object asyncState) {
            // Explicit implementations keep Begin/End off the public surface. The Async methods
            // reach them through a cast to ITfsService.
            return base.Channel.BeginGetProjectStatus(tfsServerName, workItemTypeName, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> ITfsService.EndGetProjectStatus(System.IAsyncResult result) {
            // Channel yields the instance CreateChannel supplies, the nested
            // TfsServiceClientChannel.
            return base.Channel.EndGetProjectStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetProjectStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // These indexes must follow the array built in GetProjectStatusAsync: 0 is the server
            // name and 1 is the work item type.
            string tfsServerName = ((string)(inValues[0]));
            string workItemTypeName = ((string)(inValues[1]));
            // The cast reaches the explicit implementation above, which cannot be called on the
            // class directly.
            return ((ITfsService)(this)).BeginGetProjectStatus(tfsServerName, workItemTypeName, callback, asyncState);
        }
        
        /// <summary>
        /// If the service faulted, EndGetProjectStatus throws here, and InvokeAsync reports that
        /// exception as Error instead of results.
        /// </summary>
        private object[] OnEndGetProjectStatus(System.IAsyncResult result) {
            global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> retVal = ((ITfsService)(this)).EndGetProjectStatus(result);
            // This is a single-slot array; the completed event args read results[0].
            return new object[] {
                    retVal};
        }
        
        private void OnGetProjectStatusCompleted(object state) {
            // With no subscriber, the result, including any error, is dropped silently.
            if ((this.GetProjectStatusCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that InvokeAsync built from the end
                // delegate's array or from the caught exception.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The fields are copied into typed args, so handlers get Result as a TeamProject
                // collection.
                this.GetProjectStatusCompleted(this, new GetProjectStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProjectStatusAsync(string tfsServerName, string workItemTypeName) {
            // With a null userState, a handler cannot tell this call apart from another one in
            // flight.
            this.GetProjectStatusAsync(tfsServerName, workItemTypeName, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the Completed args, which lets a caller match
        /// overlapping calls to their results.
        /// </summary>
        public void GetProjectStatusAsync(string tfsServerName, string workItemTypeName, object userState) {
            if ((this.onBeginGetProjectStatusDelegate == null)) {
                this.onBeginGetProjectStatusDelegate = new BeginOperationDelegate(this.OnBeginGetProjectStatus);
            }
            if ((this.onEndGetProjectStatusDelegate == null)) {
                this.onEndGetProjectStatusDelegate = new EndOperationDelegate(this.OnEndGetProjectStatus);
            }
            if ((this.onGetProjectStatusCompletedDelegate == null)) {
                this.onGetProjectStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectStatusCompleted);
            }
            // Argument order here fixes the indexes read back in OnBeginGetProjectStatus.
            base.InvokeAsync(this.onBeginGetProjectStatusDelegate, new object[] {
                        tfsServerName,
                        workItemTypeName}, this.onEndGetProjectStatusDelegate, this.onGetProjectStatusCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ITfsService.BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
            // This uses the same Channel as project status, and only one string argument goes out.
            return base.Channel.BeginGetBuildStatus(tfsServerName, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> ITfsService.EndGetBuildStatus(System.IAsyncResult result) {
            return base.Channel.EndGetBuildStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetBuildStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the only argument, as built in GetBuildStatusAsync.
            string tfsServerName = ((string)(inValues[0]));
            // The call goes through the cast to the explicit BeginGetBuildStatus above.
            return ((ITfsService)(this)).BeginGetBuildStatus(tfsServerName, callback, asyncState);
        }
        
        /// <summary>
        /// As in OnEndGetProjectStatus, a fault surfaces here and becomes the Error of the event
        /// args.
        /// </summary>
        private object[] OnEndGetBuildStatus(System.IAsyncResult result) {
            global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> retVal = ((ITfsService)(this)).EndGetBuildStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBuildStatusCompleted(object state) {
            // Without a handler, the build status result is discarded.
            if ((this.GetBuildStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBuildStatusCompleted(this, new GetBuildStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBuildStatusAsync(string tfsServerName) {
            this.GetBuildStatusAsync(tfsServerName, null);
        }
        
        public void GetBuildStatusAsync(string tfsServerName, object userState) {
            if ((this.onBeginGetBuildStatusDelegate == null)) {
                this.onBeginGetBuildStatusDelegate = new BeginOperationDelegate(this.OnBeginGetBuildStatus);
            }
            if ((this.onEndGetBuildStatusDelegate == null)) {
                this.onEndGetBuildStatusDelegate = new EndOperationDelegate(this.OnEndGetBuildStatus);
            }
            if ((this.onGetBuildStatusCompletedDelegate == null)) {
                this.onGetBuildStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBuildStatusCompleted);
            }
            // This argument order sets index 0, which OnBeginGetBuildStatus reads.
            base.InvokeAsync(this.onBeginGetBuildStatusDelegate, new object[] {
                        tfsServerName}, this.onEndGetBuildStatusDelegate, this.onGetBuildStatusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// inValues is unused, and opening goes through ICommunicationObject on this client.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// EndOpen throws if opening failed, and that exception becomes the Error in OpenCompleted.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            // Open returns no value, so there are no results. OpenCompleted carries only the
            // error, the cancel flag and the user state.
            return null;
        }
        
        /// <summary>
        /// As with the other events, nothing happens without a handler.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// This opens the client without blocking the calling thread, and OpenCompleted reports the
        /// outcome.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // A null argument array is fine because OnBeginOpen ignores inValues.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This closes through ICommunicationObject, and inValues is unused, as in OnBeginOpen.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            // Close returns no value either, so CloseCompleted uses plain AsyncCompletedEventArgs.
            return null;
        }
        
        /// <summary>
        /// This reports the close outcome with no result payload.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// This builds the Close delegates on first use, as OpenAsync does for Open.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Supplies the nested channel below, whose operation-name strings map each call onto the
        /// contract.
        /// </summary>
        protected override ITfsService CreateChannel() {
            // ClientBase calls this when it needs the channel, and passing this ties the channel
            // to this client's endpoint and binding.
            return new TfsServiceClientChannel(this);
        }

        /// <summary>
        /// This maps each typed Begin and End call to ChannelBase's BeginInvoke and EndInvoke,
        /// which take the operation name and an argument array.
        /// </summary>
        private class TfsServiceClientChannel : ChannelBase<ITfsService>, ITfsService {
            
            public TfsServiceClientChannel(System.ServiceModel.ClientBase<ITfsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetProjectStatus(string tfsServerName, string workItemTypeName, System.AsyncCallback callback, object asyncState) {
                // There is one slot per operation parameter, so GetProjectStatus gets two.
                object[] _args = new object[2];
                _args[0] = tfsServerName;
                _args[1] = workItemTypeName;
                // The name must equal the contract operation name, and _args is positional in the
                // operation's parameter order.
                System.IAsyncResult _result = base.BeginInvoke("GetProjectStatus", _args, callback, asyncState);
                return _result;
            }
            
            public global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> EndGetProjectStatus(System.IAsyncResult result) {
                // This is empty because the operation has no out or ref parameters, so only the
                // return value comes back.
                object[] _args = new object[0];
                // EndInvoke returns object, so the cast must match the operation's return type.
                global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> _result = ((global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(base.EndInvoke("GetProjectStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState) {
                // There is one slot for the single server name parameter.
                object[] _args = new object[1];
                _args[0] = tfsServerName;
                // The name must equal "GetBuildStatus", which is also the string passed to
                // EndInvoke below.
                System.IAsyncResult _result = base.BeginInvoke("GetBuildStatus", _args, callback, asyncState);
                return _result;
            }
            
            public global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> EndGetBuildStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                // This follows the same pattern as EndGetProjectStatus: an empty out-argument
                // array and a cast to the TeamProject collection.
                global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> _result = ((global::System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(base.EndInvoke("GetBuildStatus", _args, result)));
                return _result;
            }
        }
    }
}
