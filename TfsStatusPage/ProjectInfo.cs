/*
 * Parses an XML string and turns each child element's Name and ActiveBugs into a ProjectInfo in an
 * observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace TfsStatusPage
{
    public class ProjectInfo
    {
        public string ProjectName { get; set; }
        public int ActiveBugs { get; set; }

        public ProjectInfo(string projectName, int activeBugs)
        {
            this.ProjectName = projectName;
            this.ActiveBugs = activeBugs;
        }

        public static ObservableCollection<ProjectInfo> GetProjectInfo(string xmlData)
        {
            XElement xml = XElement.Parse(xmlData);
            IEnumerable<XNode> nodes = xml.Nodes();
            ObservableCollection<ProjectInfo> projectInfoCollection = new ObservableCollection<ProjectInfo>();
            // Every child node is cast to XElement, so a comment or text child throws
            // InvalidCastException.
            foreach (XElement node in nodes)
            {
                // A missing Name gives null, but a missing or non-numeric ActiveBugs throws.
                projectInfoCollection.Add(new ProjectInfo((string)node.Element("Name"), (int)node.Element("ActiveBugs")));
            }
            return projectInfoCollection;
        }
    }
}
