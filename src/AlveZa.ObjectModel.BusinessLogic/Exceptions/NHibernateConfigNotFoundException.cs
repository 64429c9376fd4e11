using System;

namespace AlveZa.ObjectModel.BusinessLogic.Exceptions
{
	/// <summary>
	/// Класс исключений, выбрасываемых при ошибках не нахождения конфигурации NHibernate для именованного сервиса.
	/// </summary>
	public class NHibernateConfigNotFoundException : Exception
	{
		#region MessageFormat

		/// <summary>
		/// Placeholder {0} receives ServiceName; for service "orders" the message reads "NHibernate
		/// config for service 'orders' not found".
		/// </summary>
		private string _messageFormat = "NHibernate config for service '{0}' not found";

		/// <summary>
		/// Получить сообщение об ошибке. 
		/// </summary>
		/// <value>Cообщение об ошибке.</value>
		public override string Message
		{
			// Message is built on each read, so it always reflects ServiceName rather than any
			// text passed to the base constructor.
			get { return String.Format(_messageFormat, ServiceName); }
		}

		#endregion MessageFormat

		/// <summary>
		/// Получить имя сервиса, для которого NHibernate конфиг не найден.
		/// </summary>
		/// <value>имя сервиса.</value>
		public string ServiceName { get; private set; }

		/// <summary>
		/// Создать экземпляр <see cref="NHibernateConfigNotFoundException"/>
		/// </summary>
		/// <param name="serviceName">Имя сервиса.</param>
		public NHibernateConfigNotFoundException(string serviceName)
		{
			ServiceName = serviceName;
		}
	}
}
