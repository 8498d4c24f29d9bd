/*
 * Declares the service contract that the client proxy calls, with two operations that each return
 * an array of team projects for a server name.
 */
namespace WCFTestClient.TFS {
    
    
    /// <summary>
    /// The client endpoint configuration must name this contract as TFS.ITfsService for the proxy
    /// to find its endpoint.
    /// </summary>
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="TFS.ITfsService")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ITfsService {
        /// <summary>
        /// The Action and ReplyAction values must match the service's own, or the call faults.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITfsService/GetProjectStatus", ReplyAction="http://tempuri.org/ITfsService/GetProjectStatusResponse")]
        WCFTestClient.TFS.TeamProject[] GetProjectStatus(string tfsServerName, string workItemTypeName);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITfsService/GetBuildStatus", ReplyAction="http://tempuri.org/ITfsService/GetBuildStatusResponse")]
        WCFTestClient.TFS.TeamProject[] GetBuildStatus(string tfsServerName);
    }
}
