/*
 * The constructor writes the data file and starts the host, so xUnit gives every test its own
 * fresh host process, and Dispose stops it. Each test then reaches that host through the client's
 * console or over HTTP.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace TfsTool.Tests
{
    /// <summary>
    /// Runs the service host and the test client as processes under Mono, as a user would.
    /// </summary>
    public class TestClientTests : IDisposable
    {
        private readonly Process _host;

        public TestClientTests()
        {
            TestServers.Write();
            // ReadLine blocks until the host writes its first line, so no test starts before that
            // line has appeared.
            _host = Start("Alderex.TfsTool.WcfTfsService.exe");
            // The host prints where it listens once it is open.
            Assert.Contains("listening on http://localhost:8731/TfsService", _host.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // An empty input line is the signal sent to the host to stop; if it has not exited
            // within 10000 ms, it is killed.
            _host.StandardInput.WriteLine();
            if (!_host.WaitForExit(10000))
                _host.Kill();
        }

        private static Process Start(string program)
        {
            // Redirecting the streams requires UseShellExecute to be false, and the redirection
            // lets the tests type into the program and read what it prints.
            return Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program))
                                     {
                                         UseShellExecute = false,
                                         RedirectStandardInput = true,
                                         RedirectStandardOutput = true
                                     });
        }

        private static string RunClient(string serverName, string option)
        {
            var client = Start("WCFTestClient.exe");
            // Sends the server name, then the menu option, then an empty line, each ended by a
            // newline; ReadToEnd then waits until the client closes its output.
            client.StandardInput.Write(serverName + "\n" + option + "\n\n");
            var output = client.StandardOutput.ReadToEnd();
            client.WaitForExit();
            return output;
        }

        [Fact]
        public void BuildStatusTestPrintsEachProjectAndBuildType()
        {
            var output = RunClient("test01", "1");

            Assert.Contains("Project name: Alpha\n\tBuild : Nightly is in 'Failed' state.\n\tBuild : Continuous is in 'In Progress' state.\nProject name: Beta\nProject name: Gamma\n", output);
        }

        [Fact]
        public void AnOptionNotMatchedExactlyMakesNoCallAndAnUnknownServerPrintsTheError()
        {
            var output = RunClient("test01", " 1");
            Assert.Contains("Sorry, that option is not availabe!", output);
            Assert.DoesNotContain("Project name", output);

            Assert.Contains("An error occured: ", RunClient("nosuchserver", "1"));
        }

        [Fact]
        public void TheHostAnswersSilverlightsClientAccessPolicy()
        {
            Assert.Contains("<access-policy>", new WebClient().DownloadString("http://localhost:8731/clientaccesspolicy.xml"));
        }
    }
}
