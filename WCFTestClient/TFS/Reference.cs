/*
 * WCF client-side copies of the service's data contracts, plus a proxy for its two operations. The
 * proxy forwards each call to the channel that ClientBase builds from configuration. The
 * serializer turns the reply into TeamProject objects, each holding BuildType objects. Program
 * reads Name and BuildTypes from each project it gets back.
 */
namespace WCFTestClient.TFS {
    
    
    /// <summary>
    /// Client copy of the service's TeamProject; Name and Namespace must match the service's data
    /// contract. Members the service sends beyond these are skipped when reading.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TeamProject", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public partial class TeamProject : object {
        
        /// <summary>
        /// Stays null unless the reply carries a BuildTypes element; the serializer fills it
        /// through the property setter.
        /// </summary>
        private WCFTestClient.TFS.BuildType[] BuildTypesField;
        
        private string NameField;
        
        /// <summary>
        /// The member name defaults to the property name, so the service must send exactly
        /// "BuildTypes"; unordered members serialize alphabetically, putting this before Name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public WCFTestClient.TFS.BuildType[] BuildTypes {
            get {
                return this.BuildTypesField;
            }
            set {
                this.BuildTypesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BuildType", Namespace="http://schemas.datacontract.org/2004/07/TFSServices.Common")]
    public partial class BuildType : object {
        
        private string NameField;
        
        private string StatusField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Carried as plain text, and Program prints it in quotes exactly as received.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
    
    /// <summary>
    /// Takes its endpoint from the client endpoint for the contract "TFS.ITfsService" in App.config.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class TfsServiceClient : global::System.ServiceModel.ClientBase<WCFTestClient.TFS.ITfsService>, WCFTestClient.TFS.ITfsService {
        
        /// <summary>
        /// With no arguments, ClientBase looks up the client endpoint for this contract in the
        /// config file.
        /// </summary>
        public TfsServiceClient() {
        }
        
        public WCFTestClient.TFS.TeamProject[] GetProjectStatus(string tfsServerName, string workItemTypeName) {
            // Faults and communication errors thrown by the channel reach the caller unchanged;
            // Program catches them and prints only the message.
            return base.Channel.GetProjectStatus(tfsServerName, workItemTypeName);
        }
        
        public WCFTestClient.TFS.TeamProject[] GetBuildStatus(string tfsServerName) {
            // The name or URL is sent exactly as typed, for the service to resolve.
            return base.Channel.GetBuildStatus(tfsServerName);
        }
    }
}
