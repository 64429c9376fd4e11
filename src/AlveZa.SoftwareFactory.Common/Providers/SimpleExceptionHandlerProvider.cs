/*
 * Handles exceptions by logging the custom message with the exception at error level.
 */
namespace AlveZa.SoftwareFactory.Common.Providers {
    using AlveZa.Instrumentation.Logging;
    using AlveZa.ObjectModel.Providers.ExceptionHandling;

    public class SimpleExceptionHandlerProvider : IExceptionHandlerProvider
    {
        public void Handle(ExceptionData exceptionData)
        {
            Logger.Error(exceptionData.CustomMessage, exceptionData.Exception);
        }

        /// <summary>
        /// Private constructor: outside code cannot create instances with new.
        /// </summary>
        private SimpleExceptionHandlerProvider()
        {
        }
    }
}
