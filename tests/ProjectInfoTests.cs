/*
 * Checks that ProjectInfo.GetProjectInfo reads each entry of an XML string into a project name and
 * active-bug count. It also checks that an entry without ActiveBugs throws ArgumentNullException.
 */
using System;
using System.Linq;
using TfsStatusPage;
using Xunit;

namespace TfsTool.Tests
{
    public class ProjectInfoTests
    {
        [Fact]
        public void GetProjectInfoReadsEachEntry()
        {
            var projects = ProjectInfo.GetProjectInfo(
                "<P><I><Name>A</Name><ActiveBugs>3</ActiveBugs></I><I><Name>B</Name><ActiveBugs>0</ActiveBugs></I></P>");

            Assert.Equal(new[] { "A", "B" }, projects.Select(p => p.ProjectName));
            // The 0 for B shows that a zero count is kept rather than skipped.
            Assert.Equal(new[] { 3, 0 }, projects.Select(p => p.ActiveBugs));
        }

        [Fact]
        public void GetProjectInfoThrowsForAnEntryWithoutActiveBugs()
        {
            Assert.Throws<ArgumentNullException>(() => ProjectInfo.GetProjectInfo("<P><I><Name>A</Name></I></P>"));
        }
    }
}
