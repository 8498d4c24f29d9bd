/*
 * Data contracts and completion arguments for the build status service. TeamProject carries a
 * project's name, item counts and a collection of BuildType entries. Each BuildType holds a name,
 * status text, last build time and consecutive build count. Both classes raise PropertyChanged
 * only when a setter actually changes the stored value. The two completion argument classes hold
 * the raw results array of an asynchronous call and return its first element as a TeamProject
 * collection, throwing first if the call failed or was cancelled.
 */
namespace TFSServices.TFS {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamProject", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public partial class TeamProject : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The contract name and namespace on this class must match what the service sends for the
        /// serializer to map incoming data onto it.
        /// </summary>
        private int ActiveItemsField;
        
        /// <summary>
        /// Can be null when no build types arrive; the page checks for null and for an empty
        /// collection before iterating.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.BuildType> BuildTypesField;
        
        private int ClosedItemsField;
        
        private string NameField;
        
        private int ResolvedItemsField;

        /// <summary>
        /// Backing delegate for PropertyChanged; the event accessors below replace it while holding
        /// a lock.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler fieldPropertyChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActiveItems {
            get {
                return this.ActiveItemsField;
            }
            set {
                // Value-type properties compare with Equals, so assigning the same number raises
                // no event.
                if ((this.ActiveItemsField.Equals(value) != true)) {
                    this.ActiveItemsField = value;
                    this.RaisePropertyChanged("ActiveItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.BuildType> BuildTypes {
            get {
                return this.BuildTypesField;
            }
            set {
                // This is a reference check only. A new collection instance always raises the
                // event, even if it holds the same items, and changes inside the collection raise
                // nothing here.
                if ((object.ReferenceEquals(this.BuildTypesField, value) != true)) {
                    this.BuildTypesField = value;
                    this.RaisePropertyChanged("BuildTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Strings are also compared by reference, so an equal string held in a different
                // instance still raises the Name event.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        /// Synchronized on an instance accessor locks on this object, so concurrent add and remove
        /// calls cannot lose a handler while Combine or Remove rebuilds the delegate.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.fieldPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.fieldPropertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.fieldPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.fieldPropertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invoke.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.fieldPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BuildType", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public partial class BuildType : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Shown by the page either as the result time or as the start time of a running build.
        /// </summary>
        private System.DateTime LastBuildField;
        
        private string NameField;
        
        /// <summary>
        /// Length of the current run of like results; the page prints a streak line only when it is
        /// positive.
        /// </summary>
        private int NumberOfConsecutiveBuildsField;
        
        /// <summary>
        /// Free text; the page treats only the exact values Successfully Completed and Failed as
        /// finished.
        /// </summary>
        private string StatusField;

        private System.ComponentModel.PropertyChangedEventHandler fieldPropertyChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastBuild {
            get {
                return this.LastBuildField;
            }
            set {
                // DateTime.Equals compares ticks only, so two times with equal ticks but a
                // different Kind raise no event.
                if ((this.LastBuildField.Equals(value) != true)) {
                    this.LastBuildField = value;
                    this.RaisePropertyChanged("LastBuild");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfConsecutiveBuilds {
            get {
                return this.NumberOfConsecutiveBuildsField;
            }
            set {
                if ((this.NumberOfConsecutiveBuildsField.Equals(value) != true)) {
                    this.NumberOfConsecutiveBuildsField = value;
                    this.RaisePropertyChanged("NumberOfConsecutiveBuilds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        /// <summary>
        /// Uses the same locked add and remove as TeamProject, here guarding this instance's own
        /// delegate.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.fieldPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.fieldPropertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.fieldPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.fieldPropertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.fieldPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetProjectStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Raw result slots from the asynchronous call; the service's return value sits at index 0.
        /// </summary>
        private object[] results;
        
        public GetProjectStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> Result {
            get {
                // RaiseExceptionIfNecessary throws a TargetInvocationException wrapping Error when
                // the call failed, or InvalidOperationException when it was cancelled, so results
                // is read only after a successful call.
                this.RaiseExceptionIfNecessary();
                // The cast throws InvalidCastException if slot 0 holds some other type; a null
                // slot yields null.
                return ((System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetBuildStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBuildStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The build status page reads this property. It raises the same exceptions as the project
        /// status version, so callers must be ready for it to throw.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject>)(this.results[0]));
            }
        }
    }
}
