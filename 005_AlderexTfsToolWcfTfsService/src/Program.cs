using System;
using System.ServiceModel;

namespace Alderex.TfsTool.WcfTfsService
{
    /// <summary>
    /// Self-host for the service; its endpoint comes from App.config.
    /// </summary>
    internal class Program
    {
        static void Main(string[] args)
        {
            using (var host = new ServiceHost(typeof(TfsServiceCore)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine("TfsService listening on {0}", endpoint.Address);

                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
