// Stand-in for the TFS client API and server: the work items are the <WorkItem> elements of the
// projects of one <Server> in TfsServers.xml, and a query is evaluated over them here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public class Project
    {
        public string Name { get; set; }
    }

    public class WorkItem
    {
        /// <summary>
        /// Field values by reference name: System.TeamProject, System.WorkItemType and System.State.
        /// </summary>
        internal Dictionary<string, string> Fields { get; set; }

        public string State
        {
            get { return Fields["System.State"]; }
        }
    }

    public class WorkItemStore
    {
        private readonly XElement _server;

        internal WorkItemStore(XElement server)
        {
            _server = server;
        }

        public Project[] Projects
        {
            get { return _server.Elements("Project").Select(p => new Project { Name = (string)p.Attribute("Name") }).ToArray(); }
        }

        /// <summary>
        /// Evaluates the query's WHERE conditions, each "[Field] = @name" or "[Field] = 'text'",
        /// joined by AND; @name takes its value from the context.
        /// </summary>
        public List<WorkItem> Query(string wiql, IDictionary context)
        {
            var items = from project in _server.Elements("Project")
                        from item in project.Elements("WorkItem")
                        select new WorkItem
                                   {
                                       Fields = new Dictionary<string, string>
                                                    {
                                                        { "System.TeamProject", (string)project.Attribute("Name") },
                                                        { "System.WorkItemType", (string)item.Attribute("Type") },
                                                        { "System.State", (string)item.Attribute("State") }
                                                    }
                                   };

            var where = Regex.Match(wiql, @"\bwhere\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (where.Success)
            {
                foreach (var condition in Regex.Split(where.Groups[1].Value, @"\bAND\b", RegexOptions.IgnoreCase))
                {
                    var match = Regex.Match(condition, @"^\s*\[([\w.]+)\]\s*=\s*(?:@(\w+)|'([^']*)')\s*$");
                    if (!match.Success)
                    {
                        throw new ArgumentException("Unsupported query condition: " + condition.Trim());
                    }
                    var field = match.Groups[1].Value;
                    var value = match.Groups[2].Success ? Convert.ToString(context[match.Groups[2].Value]) : match.Groups[3].Value;
                    items = items.Where(i => i.Fields.ContainsKey(field) && string.Equals(i.Fields[field], value, StringComparison.OrdinalIgnoreCase));
                }
            }
            return items.ToList();
        }
    }
}
