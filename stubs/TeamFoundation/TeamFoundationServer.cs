// Stand-in for the TFS client API and server: a server is a <Server> element of TfsServers.xml,
// read from beside the running program on each GetServer. Sign-in is not rebuilt.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation
{
    public class TeamFoundationInvalidServerNameException : Exception
    {
        public TeamFoundationInvalidServerNameException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Sign-in is not rebuilt, so nothing throws this here.
    /// </summary>
    public class TeamFoundationServerUnauthorizedException : Exception
    {
    }
}

namespace Microsoft.TeamFoundation.Client
{
    public static class TeamFoundationServerFactory
    {
        /// <summary>
        /// Gives the server whose Name or Url equals the given name, ignoring case.
        /// </summary>
        public static TeamFoundationServer GetServer(string name)
        {
            var servers = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsServers.xml"));
            var server = servers.Elements("Server").FirstOrDefault(s =>
                string.Equals((string)s.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals((string)s.Attribute("Url"), name, StringComparison.OrdinalIgnoreCase));

            if (server == null)
            {
                throw new TeamFoundationInvalidServerNameException(string.Format("Unknown Team Foundation Server: {0}", name));
            }
            return new TeamFoundationServer(server);
        }
    }

    public class TeamFoundationServer
    {
        private readonly XElement _server;

        internal TeamFoundationServer(XElement server)
        {
            _server = server;
        }

        /// <summary>
        /// Sign-in is not rebuilt: every caller is let in.
        /// </summary>
        public void Authenticate()
        {
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(WorkItemStore))
                return new WorkItemStore(_server);
            if (serviceType == typeof(ICommonStructureService))
                return new CommonStructureService(_server);
            if (serviceType == typeof(VersionControlServer))
                return new VersionControlServer(_server);
            if (serviceType == typeof(BuildStore))
                return new BuildStore(_server);
            return null;
        }
    }
}
