using System;
using System.Linq;

namespace WCFTestClient
{
    /// <summary>
    /// Console harness that calls the service proxy with a user-supplied server name and prints
    /// what comes back.
    /// </summary>
    internal class Program
    {
        static void Main(string[] args)
        {
            // Get the server name from the user..
            Console.Write("Enter a TFS Server name or full URL (http://{servername}:8080 ): ");
            string serverName = Console.ReadLine();

            // Get the user's selection a obtain the results by calling the appropriate method...
            Console.Write("Press '1' to run the BuildStatus Test or '2' for the Project Status Test: ");
            string input = Console.ReadLine();
            // Input is matched exactly, so " 1" or "1 " falls to the default branch and no service
            // call is made.
            switch (input)
            {
                case "1":
                    BuildStatusTest(serverName);
                    break;

                case "2":
                    // The work item type name is fixed here; the user is only asked for the
                    // server.
                    ProjectStatusTest(serverName, "Code Review Issue");
                    break;

                default:
                    Console.WriteLine("Sorry, that option is not availabe!");
                    break;
            }

            // Keeps the window open so results or errors can be read before the process exits.
            Console.Write("\r\nPress Enter to close..");
            Console.ReadLine();
        }

        private static void BuildStatusTest(string serverName)
        {
            // Create a proxy object to call the service...
            TFS.TfsServiceClient client = new TFS.TfsServiceClient();

            try
            {
                // Assign the results of the WCF call to 'teamProjects'...
                TFS.TeamProject[] teamProjects = client.GetBuildStatus(serverName);

                // Display the results..
                if (!teamProjects.Count().Equals(0))
                {
                    // Each project is printed even when its BuildTypes list is empty, giving a
                    // name with no build lines.
                    foreach (TFS.TeamProject teamProject in teamProjects)
                    {
                        Console.WriteLine("Project name: {0}", teamProject.Name);

                        foreach (TFS.BuildType buildType in teamProject.BuildTypes)
                            Console.WriteLine("\tBuild : {0} is in '{1}' state.", buildType.Name, buildType.Status);
                    }
                }
                else
                {
                    Console.WriteLine("No projects found with active Build Types...");
                }

            }
            catch (Exception ex)
            {
                // Only the message is shown; any service or connection failure ends up here rather
                // than stopping the program.
                Console.WriteLine("\r\nAn error occured: {0}", ex.Message);
            }
        }

        private static void ProjectStatusTest(string serverName, string workItemTypeName)
        {
            // Create a proxy object to call the service...
            TFS.TfsServiceClient client = new TFS.TfsServiceClient();

            try
            {
                // The result is not displayed, so this test shows nothing unless the call fails.
                client.GetProjectStatus(serverName, workItemTypeName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("\r\nAn error occured: {0}", ex.Message);
            }
        }

    }
}
