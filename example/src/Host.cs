using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace AlveZa.Example
{
    /// <summary>
    /// Hosts the example's folder as an ASP.NET application and prints the response to each
    /// "page?query" argument. All requests of one run share the one application.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string root = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // The hibernate configuration file named in web.config lies beside the pages.
            Directory.SetCurrentDirectory(root);

            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            foreach (string request in args)
            {
                Console.WriteLine(host.Process(request));
            }
        }

        public string Process(string request)
        {
            string[] pageAndQuery = request.Split(new[] { '?' }, 2);
            var output = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(pageAndQuery[0], pageAndQuery.Length > 1 ? pageAndQuery[1] : "", output));
            return output.ToString();
        }
    }
}
