// Stand-in for the TFS client API and server: the builds are the <Build> elements of a
// <BuildType> in TfsServers.xml, in file order.
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Build.Common;

namespace Microsoft.TeamFoundation.Build.Common
{
    public class BuildData
    {
        public string BuildStatus { get; set; }
        public DateTime StartTime { get; set; }
        /// <summary>
        /// DateTime's default value while the build has not finished.
        /// </summary>
        public DateTime FinishTime { get; set; }
    }
}

namespace Microsoft.TeamFoundation.Build.Proxy
{
    public class BuildStore
    {
        private readonly XElement _server;

        internal BuildStore(XElement server)
        {
            _server = server;
        }

        public BuildData[] GetListOfBuilds(string teamProject, string buildType)
        {
            return (from project in _server.Elements("Project")
                    where (string)project.Attribute("Name") == teamProject
                    from type in project.Elements("BuildType")
                    where (string)type.Attribute("Name") == buildType
                    from build in type.Elements("Build")
                    select new BuildData
                               {
                                   BuildStatus = (string)build.Attribute("Status"),
                                   StartTime = (DateTime)build.Attribute("Start"),
                                   FinishTime = (DateTime?)build.Attribute("Finish") ?? default(DateTime)
                               }).ToArray();
        }
    }
}
