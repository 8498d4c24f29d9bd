/*
 * Declares a WCF service contract with two asynchronous operations, each split into a Begin/End
 * pair. Begin takes the server name, plus a work item type name for project status, along with a
 * callback and state. End takes the IAsyncResult that Begin returned and yields an observable
 * collection of TeamProject values.
 */
namespace TFSServices.TFS {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ITfsService {
        
        /// <summary>
        /// AsyncPattern=true makes WCF treat each Begin/End pair as a single operation that uses
        /// the given Action and ReplyAction.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITfsService/GetProjectStatus", ReplyAction="http://tempuri.org/ITfsService/GetProjectStatusResponse")]
        System.IAsyncResult BeginGetProjectStatus(string tfsServerName, string workItemTypeName, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> EndGetProjectStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ITfsService/GetBuildStatus", ReplyAction="http://tempuri.org/ITfsService/GetBuildStatusResponse")]
        System.IAsyncResult BeginGetBuildStatus(string tfsServerName, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TFSServices.TFS.TeamProject> EndGetBuildStatus(System.IAsyncResult result);
    }
}
