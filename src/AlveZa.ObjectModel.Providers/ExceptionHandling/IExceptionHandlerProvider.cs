/*
 * Defines a pluggable handler that receives an exception together with its optional message.
 */
namespace AlveZa.ObjectModel.Providers.ExceptionHandling {
  public interface IExceptionHandlerProvider {
    void Handle(ExceptionData exceptionData);
  }
}
