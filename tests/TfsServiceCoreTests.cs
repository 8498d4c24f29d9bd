/*
 * Calls TfsServiceCore directly, with no host process, against the data file written before each
 * test. It checks the build and work-item summaries the service derives, and its exception for an
 * unknown server.
 */
using System;
using System.Linq;
using Alderex.TfsTool.WcfTfsService;
using Microsoft.TeamFoundation;
using Xunit;

namespace TfsTool.Tests
{
    public class TfsServiceCoreTests
    {
        private readonly TfsServiceCore _service = new TfsServiceCore();

        public TfsServiceCoreTests()
        {
            TestServers.Write();
        }

        [Fact]
        public void GetBuildStatusListsEveryProjectWithItsBuildTypes()
        {
            var projects = _service.GetBuildStatus("test01");

            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, projects.Select(p => p.Name));
            // The TeamBuildTypes folder itself is no build type.
            Assert.Equal(new[] { "Nightly", "Continuous" }, projects[0].BuildTypes.Select(b => b.Name));
            Assert.Empty(projects[1].BuildTypes);
        }

        [Fact]
        public void GetBuildStatusRestartsTheStreakOnAChangeAndReportsTheStartOfAnUnfinishedBuild()
        {
            // Here the server is found by its Url, in different letter case from the file, rather
            // than by its Name.
            var buildTypes = _service.GetBuildStatus("http://TEST01:8080")[0].BuildTypes;

            Assert.Equal("Failed", buildTypes[0].Status);
            // Nightly ran Success, Failed, Failed, so the streak counts the last two equal
            // statuses and stops at the success.
            Assert.Equal(2, buildTypes[0].NumberOfConsecutiveBuilds);
            // This is the Finish time of the newest Nightly build.
            Assert.Equal(new DateTime(2026, 12, 3, 2, 24, 0), buildTypes[0].LastBuild);
            Assert.Equal("In Progress", buildTypes[1].Status);
            Assert.Equal(1, buildTypes[1].NumberOfConsecutiveBuilds);
            // The unfinished build has no Finish, so its Start is reported instead.
            Assert.Equal(new DateTime(2026, 12, 3, 10, 40, 0), buildTypes[1].LastBuild);
        }

        [Fact]
        public void GetProjectStatusCountsTheAskedTypeAndLeavesOutProjectsWithNothingOpen()
        {
            var projects = _service.GetProjectStatus("test01", "Bug");

            // Beta has only a closed bug and Gamma no bug at all.
            var alpha = Assert.Single(projects);
            Assert.Equal("Alpha", alpha.Name);
            // The proposed bug falls in none of the three counts, and the active task is not
            // counted as a bug.
            Assert.Equal(2, alpha.ActiveItems);
            Assert.Equal(1, alpha.ResolvedItems);
            Assert.Equal(1, alpha.ClosedItems);
        }

        [Fact]
        public void AnUnknownServerNameThrows()
        {
            Assert.Throws<TeamFoundationInvalidServerNameException>(() => _service.GetBuildStatus("nosuchserver"));
        }
    }
}
