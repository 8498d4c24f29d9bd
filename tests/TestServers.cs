/*
 * Writes the fixed test data that both test classes rely on, overwriting TfsServers.xml in the
 * test assembly's folder before each test.
 */
using System;
using System.IO;
using Xunit;

// Every test reads the one TfsServers.xml beside the test assembly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TfsTool.Tests
{
    /// <summary>
    /// Writes the TFS stand-in's data file that the tests run on.
    /// </summary>
    internal static class TestServers
    {
        public static void Write()
        {
            // Alpha has two active bugs, one resolved, one closed and one proposed, plus an active
            // task. Its Nightly build type ends in two failed builds after a success, and
            // Continuous ends in a build with no Finish. Beta and Gamma have no build types, and
            // Beta has only a closed bug.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsServers.xml"), @"<Servers>
  <Server Name='test01' Url='http://test01:8080'>
    <Project Name='Alpha'>
      <WorkItem Type='Bug' State='Active' />
      <WorkItem Type='Bug' State='Active' />
      <WorkItem Type='Bug' State='Resolved' />
      <WorkItem Type='Bug' State='Closed' />
      <WorkItem Type='Bug' State='Proposed' />
      <WorkItem Type='Task' State='Active' />
      <BuildType Name='Nightly'>
        <Build Status='Successfully Completed' Start='2026-12-01T02:00:00' Finish='2026-12-01T02:20:00' />
        <Build Status='Failed' Start='2026-12-02T02:00:00' Finish='2026-12-02T02:25:00' />
        <Build Status='Failed' Start='2026-12-03T02:00:00' Finish='2026-12-03T02:24:00' />
      </BuildType>
      <BuildType Name='Continuous'>
        <Build Status='Successfully Completed' Start='2026-12-03T09:10:00' Finish='2026-12-03T09:15:00' />
        <Build Status='In Progress' Start='2026-12-03T10:40:00' />
      </BuildType>
    </Project>
    <Project Name='Beta'>
      <WorkItem Type='Bug' State='Closed' />
      <WorkItem Type='Task' State='Resolved' />
    </Project>
    <Project Name='Gamma'>
      <WorkItem Type='Task' State='Active' />
    </Project>
  </Server>
</Servers>");
        }
    }
}
