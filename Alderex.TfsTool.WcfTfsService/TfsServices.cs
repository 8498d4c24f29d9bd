/*
 * Implements a WCF service that connects to a Team Foundation Server by name and returns
 * per-project summaries. GetProjectStatus queries the work item store once per project and counts
 * items of one type by state. GetBuildStatus lists projects, finds the build type folders under
 * each project's TeamBuildTypes folder in version control, and walks each build type's build list.
 * For each build type it records the latest status, how many builds in a row ended with that
 * status, and the last build time. Both methods authenticate first, build a fresh TeamProjects per
 * call, share no state, and pass every exception back to the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using TFSServices.Common;
using Microsoft.TeamFoundation;
using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Version = System.Version;

namespace Alderex.TfsTool.WcfTfsService
{
    public class TfsServiceCore: ITfsService
    {
        public TeamProjects GetProjectStatus(string tfsServerName, string workItemTypeName)
        {
            var teamProjects = new TeamProjects();

            try
            {
                var server = TeamFoundationServerFactory.GetServer(tfsServerName);
                server.Authenticate();
                var workItemStore = (WorkItemStore)server.GetService(typeof(WorkItemStore));

                foreach (Project project in workItemStore.Projects)
                {
                    // The project name and type are bound as query parameters through the context
                    // dictionary. A null workItemTypeName is passed as an empty string rather than
                    // null.
                    var queryStr = "Select [System.State] from WorkItems where [System.TeamProject] = @project AND [System.WorkItemType] = @workItemType";
                    var queryContext = new Dictionary<string, object>
                                           {
                                               { "project", project.Name },
                                               { "workItemType", workItemTypeName ?? string.Empty }
                                           };
                    var queryResult = workItemStore.Query(queryStr, queryContext);
                    
                    var active = 0;
                    var resolved = 0;
                    var closed = 0;

                    // A project with no matching items is skipped entirely, so it never appears in
                    // the result.
                    if (queryResult.Count > 0)
                    {
                        foreach (WorkItem workItem in queryResult)
                        {
                            // Only these three states are tallied; items in any other state are
                            // read but not counted.
                            switch (workItem.State)
                            {
                                case "Active":
                                    active++;
                                    break;
                                case "Resolved":
                                    resolved++;
                                    break;
                                case "Closed":
                                    closed++;
                                    break;
                            }
                        }

                        // A project is kept only if something is still open. For example, active
                        // 0, resolved 0 and closed 5 drops the project, while active 1 and closed
                        // 5 keeps it with all three counts.
                        if (active > 0 || resolved > 0)
                        {
                            teamProjects.Add(new TeamProject
                                                 {
                                                     Name = project.Name, 
                                                     ActiveItems = active, 
                                                     ResolvedItems = resolved, 
                                                     ClosedItems = closed
                                                 });
                        }
                    }
                }
            }
            catch (TeamFoundationInvalidServerNameException)
            {
                // Each catch clause rethrows with a bare throw, which keeps the original stack
                // trace. Nothing is logged or wrapped, so callers see the exception exactly as
                // raised.
                throw;
            }
            catch (TeamFoundationServerUnauthorizedException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            return teamProjects;
        }

        public TeamProjects GetBuildStatus(string tfsServerName)
        {
            var teamProjects = new TeamProjects();

            try
            {
                var server = TeamFoundationServerFactory.GetServer(tfsServerName);
                server.Authenticate();

                var projsService = (ICommonStructureService) server.GetService(typeof (ICommonStructureService));
                var versionControl = (VersionControlServer) server.GetService(typeof (VersionControlServer));
                var buildStore = (BuildStore) server.GetService(typeof (BuildStore));

                var projects = projsService.ListProjects();

                foreach (var proj in projects)
                {
                    // Every project is added, even one without build types. The list's last
                    // element is always the current project, which the lookups below depend on.
                    teamProjects.Add(new TeamProject {Name = proj.Name});

                    // One-level recursion returns the TeamBuildTypes folder itself along with its
                    // direct subfolders.
                    var item = versionControl.GetItems("$/" + proj.Name + "/TeamBuildTypes/", VersionSpec.Latest, RecursionType.OneLevel, DeletedState.NonDeleted, ItemType.Folder);

                    if (item.Items.Count() > 0)
                    {
                        foreach (var folder in item.Items)
                        {
                            // This skips the parent folder that the one-level query returns, so
                            // that only real build type folders are processed.
                            if (Path.GetFileName(folder.ServerItem).Equals("TeamBuildTypes")) continue;

                            // Reusing an existing entry of the same name means a repeated folder
                            // name updates one BuildType instead of adding a duplicate.
                            var buildType = teamProjects[teamProjects.Count() - 1].BuildTypes.Find(buildTypeObj => buildTypeObj.Name == Path.GetFileName(folder.ServerItem));

                            if (null == buildType)
                            {
                                buildType = new BuildType
                                                {
                                                    Name = Path.GetFileName(folder.ServerItem), 
                                                    Status = "N/A", 
                                                    NumberOfConsecutiveBuilds = 0
                                                };
                                teamProjects[teamProjects.Count() - 1].BuildTypes.Add(buildType);
                            }

                            var buildStatus = buildStore.GetListOfBuilds(proj.Name, buildType.Name);

                            // Because this starts empty, the first build always counts as a status
                            // change, and the counter resets to zero before being incremented.
                            var lastStatus = string.Empty;

                            foreach (var buildData in buildStatus)
                            {
                                // Each status change restarts the count. For the statuses
                                // Succeeded, Failed, Failed, the result is Status Failed with
                                // NumberOfConsecutiveBuilds 2. Final values therefore reflect the
                                // order in which GetListOfBuilds returns the builds.
                                if (buildData.BuildStatus != lastStatus)
                                {
                                    buildType.NumberOfConsecutiveBuilds = 0;
                                    lastStatus = buildData.BuildStatus;
                                }

                                buildType.Status = buildData.BuildStatus;
                                buildType.NumberOfConsecutiveBuilds += 1;
                                // A finish time in year 1 is DateTime's default value, meaning no
                                // finish time was set, so the start time is used instead.
                                buildType.LastBuild = buildData.FinishTime.Year == 1 ? buildData.StartTime : buildData.FinishTime;
                            }
                        }
                    }
                }
            }
            catch (TeamFoundationInvalidServerNameException)
            {
                throw;
            }
            catch (TeamFoundationServerUnauthorizedException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            return teamProjects;
        }
    }

    /// <summary>
    /// Both operations are exposed as WCF service operations, and TfsServiceCore implements this
    /// contract.
    /// </summary>
    [ServiceContract]
    public interface ITfsService
    {
        [OperationContract]
        TeamProjects GetProjectStatus(string tfsServerName, string workItemTypeName);

        [OperationContract]
        TeamProjects GetBuildStatus(string tfsServerName);
    }
}
