// Stand-in for the TFS client API and server: version control holds only folders, $/<project>,
// and $/<project>/TeamBuildTypes/<name> for each <BuildType> of the project in TfsServers.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    public class VersionSpec
    {
        public static readonly VersionSpec Latest = new VersionSpec();
    }

    public enum RecursionType
    {
        OneLevel
    }

    public enum DeletedState
    {
        NonDeleted
    }

    public enum ItemType
    {
        Folder
    }

    public class Item
    {
        public string ServerItem { get; set; }
    }

    public class ItemSet
    {
        public Item[] Items { get; set; }
    }

    public class VersionControlServer
    {
        private readonly XElement _server;

        internal VersionControlServer(XElement server)
        {
            _server = server;
        }

        /// <summary>
        /// Gives the folder at path itself and the folders one level below it.
        /// </summary>
        public ItemSet GetItems(string path, VersionSpec version, RecursionType recursion, DeletedState deletedState, ItemType itemType)
        {
            // This stub ignores version, recursion, deleted state and item type and always returns
            // one level of folders. The TFS client honours them all; for example,
            // RecursionType.Full lists every descendant.
            var folder = path.TrimEnd('/');
            var folders = new List<string>();
            foreach (var project in _server.Elements("Project"))
            {
                var projectFolder = "$/" + (string)project.Attribute("Name");
                var buildTypes = project.Elements("BuildType").Select(b => projectFolder + "/TeamBuildTypes/" + (string)b.Attribute("Name")).ToList();
                folders.Add(projectFolder);
                if (buildTypes.Count > 0)
                {
                    folders.Add(projectFolder + "/TeamBuildTypes");
                    folders.AddRange(buildTypes);
                }
            }

            return new ItemSet
                       {
                           Items = folders.Where(f => f.Equals(folder, StringComparison.OrdinalIgnoreCase) ||
                                                      f.Substring(0, f.LastIndexOf('/')).Equals(folder, StringComparison.OrdinalIgnoreCase))
                                          .Select(f => new Item { ServerItem = f })
                                          .ToArray()
                       };
        }
    }
}
