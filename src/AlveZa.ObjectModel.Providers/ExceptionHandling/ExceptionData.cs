/*
 * Bundles a caught exception with an optional custom message for passing to exception handlers.
 */
using System;
namespace AlveZa.ObjectModel.Providers.ExceptionHandling {
  public class ExceptionData {
    public string CustomMessage { get; private set; }

    public Exception Exception { get; private set; }

    /// <summary>
    /// CustomMessage stays null with this constructor.
    /// </summary>
    public ExceptionData(Exception exception) { Exception = exception; }

    public ExceptionData(Exception exception, string customMessage)
      : this(exception) {
      CustomMessage = customMessage;
    }
  }
}
