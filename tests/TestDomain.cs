using System;
using System.IO;
using Xunit.Sdk;

namespace AlveZa.Tests
{
    /// <summary>
    /// Runs a test in an application domain of its own, with this assembly's configuration or a
    /// changed copy of it. Under Mono, touching ASP.NET's HttpRuntime swaps the configuration
    /// system for the web one, so the tests of web classes run apart from the others.
    /// </summary>
    internal static class TestDomain
    {
        public static void Run(Action test)
        {
            RunWithConfiguration(test, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        public static void Run(Action test, string configurationText, string replacement)
        {
            string configurationFile = Path.GetTempFileName();
            File.WriteAllText(configurationFile, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace(configurationText, replacement));
            try
            {
                RunWithConfiguration(test, configurationFile);
            }
            finally
            {
                File.Delete(configurationFile);
            }
        }

        private static void RunWithConfiguration(Action test, string configurationFile)
        {
            AppDomain domain = AppDomain.CreateDomain("test", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configurationFile
            });
            try
            {
                var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                string failure = runner.Run(test);
                if (failure != null)
                {
                    throw new XunitException(failure);
                }
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Runs the test inside the domain and hands back its failure as text.</summary>
        private class Runner : MarshalByRefObject
        {
            public string Run(Action test)
            {
                try
                {
                    test();
                    return null;
                }
                catch (Exception exception)
                {
                    return exception.ToString();
                }
            }
        }
    }
}
