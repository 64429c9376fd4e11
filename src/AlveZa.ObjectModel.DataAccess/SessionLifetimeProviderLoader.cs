/*
 * Picks the session lifetime provider once, when the class is first used: the static constructor
 * finds the configured provider name among the configured provider entries, resolves that entry's
 * type name by reflection, creates an instance and exposes it through a static property. When no
 * entry matches, the error is logged as fatal and thrown, so it surfaces wrapped in a
 * TypeInitializationException.
 */
using System;
using AlveZa.Instrumentation.Logging;
using AlveZa.ObjectModel.Configuration;
using AlveZa.ObjectModel.Configuration.SessionLifetime;
using AlveZa.ObjectModel.Providers.Session;

namespace AlveZa.ObjectModel.DataAccess
{
    public class SessionLifetimeProviderLoader
    {
        public static ISessionLifetimeProvider SessionLifetimeProvider { get; private set; }

        static SessionLifetimeProviderLoader()
        {

            string sessionLifeTimeProviderType = GetSessionLifeTimeType();

            Type type = Type.GetType(sessionLifeTimeProviderType);
            // Passing true lets Activator call a non-public parameterless constructor of the
            // provider type.
            SessionLifetimeProvider = (ISessionLifetimeProvider)Activator.CreateInstance(type, true);
            string message = string.Format("AlveZa.NET: Loaded '{0}' session lifetime provider.",
                    ObjectModelConfigManager.SessionLifeTimeConfig.SelectedProvider);
            Logger.Info(message);

        }


        private static string GetSessionLifeTimeType()
        {
            string configuredSessionLifetimeProvider = ObjectModelConfigManager.SessionLifeTimeConfig.SelectedProvider;

            foreach (SessionLifetimeProviderConfigElement provider in ObjectModelConfigManager.SessionLifeTimeConfig.SessionLifetimeProviders)
            {
                // The name comparison is ordinal and case-sensitive, and the first matching entry
                // wins.
                if (provider.Name.Equals(configuredSessionLifetimeProvider))
                {
                    return provider.Type;
                }
            }
            AlveZaConfigurationException exception = new AlveZaConfigurationException();

            Logger.Fatal("AlveZa.NET: Session lifetime providers is not configured or configured not correctly", exception);
            throw exception;
        }



    }
}
