using System;

using AlveZa.ObjectModel.Contracts;

namespace AlveZa.ObjectModel.BusinessLogic
{
	/// <summary>Абстрактный класс обработчика бизнеслогики.</summary>
	public abstract class AbstractBusinessLogicManager : IBusinessLogicManager
	{
		#region Fields

		/// <summary>Доменная модель.</summary>
		private readonly IDomainModel _domainModel = null;

		#endregion Fields

		#region Constructors

		///<summary>Инициализировать новый экземпляр <see cref="AbstractBusinessLogicManager"/></summary>
		///<param name="domainModel">Доменная модель.</param>
		///<exception cref="ArgumentNullException">Доменная модель не может быть пустой.</exception>
		/// <remarks>
		/// Классы, наследуемые от <see cref="AbstractBusinessLogicManager"/> всегда привязываются к модели явно, 
		/// но объекты классов наследованных от <see cref="AbstractBusinessLogicManager"/> 
		/// обычно создаются через методы DomainModel.
		/// </remarks>
		protected AbstractBusinessLogicManager(IDomainModel domainModel)
		{
			// Rejecting null here means every derived manager can use DomainModel without its own
			// null checks; the model is fixed once set and cannot be swapped later.
			if (domainModel == null)
			{
				throw new ArgumentNullException("domainModel", "Domain model cannot be null.");
			}

			_domainModel = domainModel;
		}

		#endregion Constructors

		/// <summary>
		/// Exposed only to derived classes, so a manager reaches sibling managers and repositories
		/// through the model it was bound to.
		/// </summary>
		protected IDomainModel DomainModel { get { return _domainModel; } }
	}
}
