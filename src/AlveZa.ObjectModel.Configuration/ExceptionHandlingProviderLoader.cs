/*
 * Creates the exception-handling provider that configuration selects. It finds the entry whose
 * name matches the selected name, resolves that entry's type name to a Type, and instantiates it.
 * The lookup reads ObjectModelConfigManager, so that class's static constructor has already loaded
 * the section.
 */
using System;
using AlveZa.Instrumentation.Logging;
using AlveZa.ObjectModel.Configuration.ExceptionHandling;
using AlveZa.ObjectModel.Providers.ExceptionHandling;

namespace AlveZa.ObjectModel.Configuration
{
    public static class ExceptionHandlingProviderLoader
    {
        public static IExceptionHandlerProvider Load()
        {
            string exceptionHandlerTypeStr = GetExceptionHandlerType();
            // Type.GetType returns null for a name it cannot resolve, such as an
            // assembly-unqualified name for a type outside the calling assembly or mscorlib.
            Type exceptionHandlerType = Type.GetType(exceptionHandlerTypeStr);

            // The true argument allows a non-public parameterless constructor. The cast throws if
            // the type does not implement IExceptionHandlerProvider.
            return (IExceptionHandlerProvider)Activator.CreateInstance(exceptionHandlerType, true);
        }

        private static string GetExceptionHandlerType()
        {
            string selectedProviderName = ObjectModelConfigManager.ExceptionHandlingConfig.SelectedProvider;

            // Returns the first entry whose name equals the selected name, using ordinal,
            // case-sensitive comparison.
            foreach (ExceptionHandlingProviderConfigElement provider in ObjectModelConfigManager.ExceptionHandlingConfig.ExceptionHandlingProviders)
            {
                if (provider.Name == selectedProviderName)
                {
                    return provider.Type;
                }
            }

            // Reached when no entry matches; the error is logged as fatal before it is thrown.
            var exception = new AlveZaConfigurationException();
            Logger.Fatal("AlveZa.NET: Exception handling providers is not configured or configured not correctly", exception);
            throw exception;
        }
    }
}
