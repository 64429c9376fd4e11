/*
 * Lazily creates and caches domain service objects described in the integration configuration,
 * reached through the single shared instance. The constructor turns each configured service entry
 * into a descriptor. GetService and GetDomainModel look up a descriptor by the requested type's
 * full name on first use, build the object through reflection, and store it under both its
 * contract type and its implementation type. Later requests for either type return that same
 * object from the caches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AlveZa.Instrumentation.Logging;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.Configuration;
using AlveZa.ObjectModel.Configuration.Integration;
using AlveZa.ObjectModel.Metadata;

namespace AlveZa.ObjectModel.Integration
{
    public class ServiceController
    {
        #region Singleton
        /// <summary>
        /// Created during type initialization, so configuration is read once, before the first
        /// access to Instance.
        /// </summary>
        private static readonly ServiceController _instance = new ServiceController();

        // Read without the lock, so the caches are concurrent; they are still written under it.
        private readonly IDictionary<Type, IDomainModel> _domainModels = new ConcurrentDictionary<Type, IDomainModel>();
        /// <summary>
        /// Keyed by contract type, while _domainModels is keyed by implementation type; a single
        /// load puts the same object in both.
        /// </summary>
        private readonly IDictionary<Type, IDomainService> _services = new ConcurrentDictionary<Type, IDomainService>();
        /// <summary>
        /// Filled only by the constructor and read afterwards by the descriptor lookups.
        /// </summary>
        private readonly IList<ServiceDescriptor> _serviceDescriptors = new List<ServiceDescriptor>();
        /// <summary>
        /// Serializes loading so two threads asking for the same type do not both construct it.
        /// </summary>
        private readonly object _serviceInitSync = new object();

        public static ServiceController Instance
        {
            get { return _instance; }
        }
        #endregion

        #region Constructor
        private ServiceController()
        {
            var config = ObjectModelConfigManager.IntegrationConfig;
            // Without configuration the descriptor list stays empty, so every later request ends
            // in ServiceLoadingFailedException.
            if (config == null)
            {
                Logger.Warning(Constants.Logging.ModulesConfigurationExceptionMessage);
                return;
            }

            InitializeServiceDescriptors(config.Services);
        }
        #endregion

        #region Public methods
        public T GetDomainModel<T>() where T : IDomainModel
        {
            var type = typeof(T);

            // Only the first request for a type, or a request for one that was never stored, goes
            // through initialization.
            if (!_domainModels.ContainsKey(type))
            {
                InitializeDomainModel(type);
            }

            IDomainModel domainModel;
            _domainModels.TryGetValue(type, out domainModel);

            // Null here means nothing was stored for T, for example because no configured entry's
            // Type names it.
            if (domainModel == null)
            {
                var exception = new ServiceLoadingFailedException(type);
                string message = string.Format("AlveZa.NET: service of {0} type loading failed.", type.Name);

                Logger.Fatal(message, exception);
                throw exception;
            }

            return (T) _domainModels[type];
        }

        public T GetService<T>() where T : IDomainService
        {
            var type = typeof (T);

            // The lookup here uses the contract name, so T should be the type the configuration
            // lists as Contract, not the implementing class.
            if (!_services.ContainsKey(type))
            {
                InitializeService(type);
            }

            IDomainService service;
            _services.TryGetValue(type, out service);

            if (service == null)
            {
                var exception = new ServiceLoadingFailedException(type);
                string message = String.Format("AlveZa.NET: service of type '{0}' loading failed.", type.Name);

                Logger.Fatal(message, exception);
                throw exception;
            }

            return (T) _services[type];

        }
        #endregion

        #region Private methods
        /// <summary>
        /// Descriptors are kept in configuration order, which decides which entry wins when two
        /// name the same type.
        /// </summary>
        private void InitializeServiceDescriptors(ServiceConfigElementCollection serviceConfigElementCollection)
        {
            lock (_serviceDescriptors)
            {
                foreach (ServiceConfigElement serviceConfig in serviceConfigElementCollection)
                {
                    var descriptor = new ServiceDescriptor(serviceConfig.Name, serviceConfig.Type, serviceConfig.Contract);

                    _serviceDescriptors.Add(descriptor);
                }
            }
        }

        private void InitializeService(Type contract)
        {
            string contractTypeName = contract.FullName;
            // The configured names are assembly-qualified, so the full name must end at the comma;
            // a longer name sharing that prefix does not match.
            var descriptor = _serviceDescriptors.Where(sd => sd.Contract.StartsWith(contractTypeName + ",")).FirstOrDefault();
            if (descriptor != null)
                InitializeService(descriptor);
        }
        private void InitializeDomainModel(Type type)
        {
            string typeName = type.FullName;
            // Matched on the implementation Type rather than on Contract, mirroring the contract
            // lookup above.
            var descriptor =
                    _serviceDescriptors.Where(sd => sd.Type.StartsWith(typeName + ",")).FirstOrDefault();

            if (descriptor != null)
                InitializeService(descriptor);
        }
        
        private void InitializeService(ServiceDescriptor serviceDescriptor)
        {
            try
            {
                Monitor.Enter(_serviceInitSync);

                var contractType = Type.GetType(serviceDescriptor.Contract);
                var modelType = Type.GetType(serviceDescriptor.Type);

                // Rechecked inside the lock; since both caches are filled together, a hit in
                // either means another thread or descriptor already loaded this entry.
                if (!_services.ContainsKey(contractType) && !_domainModels.ContainsKey(modelType))
                {
                    Logger.Info(String.Format(Constants.Logging.ServiceLoadingStartedMessageFormat,
                                              serviceDescriptor.Name));

                    IDomainService service = LoadService(serviceDescriptor.Type, serviceDescriptor.Name);
                    // The created object is cast to IDomainModel, so the implementation must be
                    // both a domain service and a domain model; a failed cast throws before either
                    // cache is written.
                    _domainModels.Add(modelType, (IDomainModel) service);
                    _services.Add(contractType, service);

                    Logger.Info(String.Format(Constants.Logging.ServiceLoadedMessageFormat, serviceDescriptor.Name));
                }
            }
            catch
            {
                // Logs and rethrows the original exception, so the caller sees that exception
                // rather than ServiceLoadingFailedException.
                Logger.Info(String.Format(Constants.Logging.ServiceNotLoadedMessageFormat, serviceDescriptor.Name));
                throw;
            }
            finally
            {
                Monitor.Exit(_serviceInitSync);
            }
        }
        
        /// <summary>
        /// Requires a non-public instance constructor taking exactly one string, and passes the
        /// configured service name to it.
        /// </summary>
        private static IDomainService LoadService(string type, string name)
        {
            var parameterTypes = new[] { typeof(string) };
            var arguments = new object[] { name };
            var constructor = Type.GetType(type).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, parameterTypes, null);
            return (IDomainService) constructor.Invoke(arguments);
        }
        #endregion
    }
}
