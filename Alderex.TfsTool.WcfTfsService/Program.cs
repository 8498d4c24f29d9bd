/*
 * Starts the TfsServiceCore host and prints each endpoint address. It then serves
 * clientaccesspolicy.xml from the program directory on the first endpoint's port, through an
 * HttpListener on a background thread. It blocks until Enter is pressed, and leaving the using
 * block disposes the host.
 */
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Threading;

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

                // Silverlight pages call the service only where the root of its site answers
                // clientaccesspolicy.xml.
                var policy = new HttpListener();
                // Endpoints[0] needs at least one configured endpoint, and HttpListener requires
                // the prefix to end in a slash.
                policy.Prefixes.Add("http://*:" + host.Description.Endpoints[0].Address.Uri.Port + "/clientaccesspolicy.xml/");
                policy.Start();
                // IsBackground lets the process exit once Main returns, even though this loop
                // never ends.
                new Thread(() =>
                    {
                        while (true)
                        {
                            var context = policy.GetContext();
                            // The file is read again on each request, so edits to it apply without
                            // a restart.
                            var file = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clientaccesspolicy.xml"));
                            context.Response.ContentType = "text/xml";
                            context.Response.OutputStream.Write(file, 0, file.Length);
                            context.Response.Close();
                        }
                    }) {IsBackground = true}.Start();

                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
