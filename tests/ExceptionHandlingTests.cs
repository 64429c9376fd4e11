/*
 * Checks exception-handling provider selection. The configured provider must be the Simple one,
 * and it must write both the caption and the exception to the trace. Selecting a provider name
 * that has no matching entry must fail with a configuration exception.
 */
using System;
using AlveZa.ObjectModel.Configuration;
using AlveZa.ObjectModel.Providers.ExceptionHandling;
using AlveZa.SoftwareFactory.Common.Providers;
using Xunit;

namespace AlveZa.Tests
{
    public class ExceptionHandlingTests
    {
        [Fact]
        public void SelectedProviderLogsTheMessageAndTheException()
        {
            IExceptionHandlerProvider handler = ExceptionHandlingProviderLoader.Load();
            Assert.IsType<SimpleExceptionHandlerProvider>(handler);

            // ExceptionData pairs the exception with a caption. The exception must appear in its
            // ToString form, which is the full type name, a colon and the message.
            string log = TraceLog.Of(() => handler.Handle(new ExceptionData(new InvalidOperationException("disk full"), "Saving failed")));

            Assert.Contains("Saving failed", log);
            Assert.Contains("System.InvalidOperationException: disk full", log);
        }

        [Fact]
        public void SelectedProviderWithoutAnEntryIsAConfigurationError()
        {
            // The load runs inside TestDomain.Run, which is also given the Simple and Missing
            // selectedProvider texts. Loading must end in AlveZaConfigurationException.
            TestDomain.Run(() => Assert.Throws<AlveZaConfigurationException>(() => ExceptionHandlingProviderLoader.Load()),
                "selectedProvider=\"Simple\"", "selectedProvider=\"Missing\"");
        }
    }
}
