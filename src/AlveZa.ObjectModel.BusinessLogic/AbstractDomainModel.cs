using System;
using System.Collections.Generic;
using System.Configuration;

using AlveZa.Instrumentation.Logging;
using AlveZa.ObjectModel.BusinessLogic.Exceptions;
using AlveZa.ObjectModel.Configuration.NHibernate;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.DataAccess;

using NHibernate;
using NHibernate.Cfg;

namespace AlveZa.ObjectModel.BusinessLogic
{
	/// <summary>Абстрактный класс доменной модели.</summary>
	/// <remarks>Класс <see cref="AbstractDomainModel"/> должен быть потомком сборки, в которой располагаются бизнес объекты доменной модели.</remarks>
	public abstract class AbstractDomainModel : IDomainModel, ISessionContainer
	{
		#region Fields

		/// <summary>Словарь зарегистрированных обработчиков бизнес логики.</summary>
		private readonly Dictionary<Type, IBusinessLogicManager> _businessLogicManagers = new Dictionary<Type, IBusinessLogicManager>();

		/// <summary>Словарь зарегистрированных репозиториев доменной модели.</summary>
		private readonly Dictionary<Type, IDomainRepository> _repositories = new Dictionary<Type, IDomainRepository>();

		#endregion Fields

		#region Constructors

		///<summary>Инициализировать новый экземпляр <see cref="AbstractDomainModel"/>.</summary>
		///<param name="serviceName">Имя сервиса доменной модели.</param>
		protected AbstractDomainModel(string serviceName)
		{
			// The section must be declared in the application configuration; if it is absent
			// GetSection returns null and the loop below fails with a null reference instead of
			// the not-found error.
			String nhibernateConfigSectionName = "alveza/objectModel/nhibernate";
			NhibernateConfigSection nhibernateConfigSection = (NhibernateConfigSection)ConfigurationManager.GetSection(nhibernateConfigSectionName);
			// Entries are scanned in order and the first one whose ServiceName matches exactly
			// (case-sensitive) wins; later duplicates are ignored.
			foreach (NHibernateConfigElement item in nhibernateConfigSection.ConfigFiles)
			{
				if (item.ServiceName == serviceName)
				{
					String infoMessage = String.Format("AlveZa.NET: Configuration for service {0} founded. File: {1}", item.ServiceName, item.ConfigFile);
					Logger.Info(infoMessage);
					// The session factory is built once per model instance, and configuration or
					// mapping errors from NHibernate propagate out of the constructor unlogged.
					_sessionFactory = new NHibernate.Cfg.Configuration().Configure(item.ConfigFile).BuildSessionFactory();
					// Returning here is what separates success from the fatal path below.
					return;
				}
			}
			// Если мы находимся здесь, значит в конфиге нет конфигурации для заданного сервиса.
			String fatalMessage = String.Format("AlveZa.NET: Configuration for service {0} not founded.", serviceName);
			// The exception is created before logging so the same instance is both logged and
			// thrown.
			NHibernateConfigNotFoundException nhibernateConfigNotFoundException = new NHibernateConfigNotFoundException(serviceName);
			Logger.Fatal(fatalMessage, nhibernateConfigNotFoundException);
			throw nhibernateConfigNotFoundException;
		}

		#endregion Constructors

		#region IDomainModel Members

		/// <summary>Получить обработчик бизнес логики.</summary>
		/// <typeparam name="T">Тип обработчика бизнес логики.</typeparam>
		/// <returns>Обработчик бизнес логики.</returns>
		/// <exception cref="BusinessLogicManagerNotRegistredException">Выбрасывается, когда запрошен обработчик бизнес логики, который не был зарегистрирован в доменной модели.</exception>
		/// <remarks>Обработчики бизнес логики должны быть предварительно зарегистрированы с помощью метода <see cref="RegisterBusinessLogicManager"/>.</remarks>
		public T GetBusinessLogicManager<T>() where T : class, IBusinessLogicManager
		{
			IBusinessLogicManager businessLogicManager;

			if (_businessLogicManagers.TryGetValue(typeof(T), out businessLogicManager))
			{
				// Lookup is by the exact requested type; a manager registered as a subclass is not
				// found when asked for by its base type.
				return businessLogicManager as T;
			}

			throw new BusinessLogicManagerNotRegistredException(typeof(T));
		}

		/// <summary>Зарегистрировать обработчик бизнес логики.</summary>
		/// <param name="businessLogicManager">Обработчик бизнес логики.</param>
		/// <exception cref="ArgumentNullException">Выбрасывается, когда <see cref="IBusinessLogicManager"/> null.</exception>
		/// <remarks>Для одного типа может быть зарегистрирован только один обработчик бизнеслогики.</remarks>
		public void RegisterBusinessLogicManager(IBusinessLogicManager businessLogicManager)
		{
			if (businessLogicManager == null)
			{
				throw new ArgumentNullException("businessLogicManager");
			}

			// Keyed by the runtime type, so registering a second manager of the same type throws
			// ArgumentException from Dictionary.Add.
			_businessLogicManagers.Add(businessLogicManager.GetType(), businessLogicManager);
		}

		#endregion IDomainModel Members

		#region Public Methods

		/// <summary>Получить репозиторий для типа объекта.</summary>
		/// <typeparam name="TDataObject">Тип объекта доменной модели.</typeparam>
		/// <returns>Репозиторий для типа объекта.</returns>
		/// <exception cref="RepositoryNotRegistredException">Выбрасывается, когда для объекта доменной модели репозиторий не определен.</exception>
		public DomainRepository<TDataObject> GetRepository<TDataObject>() where TDataObject : IDataObject
		{
			IDomainRepository repository;

			if (_repositories.TryGetValue(typeof(TDataObject), out repository))
			{
				// The cast cannot fail in practice because RegisterRepository stores each
				// repository under its own TDataObject key.
				return (DomainRepository<TDataObject>)repository;
			}

			throw new RepositoryNotRegistredException(typeof(TDataObject));
		}

		/// <summary>Зарегистрировать репозиторий для типа объекта.</summary>
		/// <param name="repository">Репозиторий типа объекта.</param>
		/// <typeparam name="TDataObject">Тип объекта доменной модели.</typeparam>
		/// <remarks>Одному типу объекта может соответствовать только один репозиторий.</remarks>
		public void RegisterRepository<TDataObject>(DomainRepository<TDataObject> repository) where TDataObject : IDataObject
		{
			if (repository == null)
			{
				throw new ArgumentNullException("repository");
			}

			// A second repository for the same TDataObject throws ArgumentException from
			// Dictionary.Add rather than replacing the first.
			_repositories.Add(typeof(TDataObject), repository);
		}

		#endregion Public Methods

		#region ISessionContainer Members

		/// <summary>
		/// A session is requested on each access; its lifetime depends on the loaded provider,
		/// keyed by this factory and the concrete model type.
		/// </summary>
		ISession ISessionContainer.Session { get { return SessionLifetimeProviderLoader.SessionLifetimeProvider.GetSession(_sessionFactory, GetType()); } }
		private readonly ISessionFactory _sessionFactory;

		#endregion
	}
}
