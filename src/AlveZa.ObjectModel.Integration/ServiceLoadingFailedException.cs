/*
 * Signals that a requested service type could not be loaded, keeping that type's full name.
 */
using System;

namespace AlveZa.ObjectModel.Integration {

  public class ServiceLoadingFailedException : Exception {

    public string ServiceTypeName { get; private set; }

    public ServiceLoadingFailedException(Type serviceType) {
      ServiceTypeName=serviceType.FullName;
    }
  }
}
