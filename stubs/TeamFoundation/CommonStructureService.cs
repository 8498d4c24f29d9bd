// Stand-in for the TFS client API and server: the projects of one <Server> of TfsServers.xml.
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.TeamFoundation.Server
{
    public interface ICommonStructureService
    {
        ProjectInfo[] ListProjects();
    }

    public class ProjectInfo
    {
        public string Name { get; set; }
    }

    internal class CommonStructureService : ICommonStructureService
    {
        private readonly XElement _server;

        public CommonStructureService(XElement server)
        {
            _server = server;
        }

        public ProjectInfo[] ListProjects()
        {
            return _server.Elements("Project").Select(p => new ProjectInfo { Name = (string)p.Attribute("Name") }).ToArray();
        }
    }
}
