namespace AlveZa.ObjectModel.BusinessLogic.Exceptions
{
	#region Using Directives

	using System;

	using AlveZa.ObjectModel.Contracts;

	#endregion

	/// <summary>Класс ошибок работы с объектами доменной модели.</summary>
	public abstract class SystemObjectNotRegistered : Exception
	{
		///<summary>Инициализировать новый экземпляр <see cref="SystemObjectNotRegistered"/>.</summary>
		///<param name="systemObjectType">Тип объекта доменной модели.</param>
		protected SystemObjectNotRegistered(Type systemObjectType)
		{
			// The type is stored unchecked, so it may be null; a handler reading SystemObjectType
			// should allow for that.
			SystemObjectType = systemObjectType;
		}

		/// <summary>Тип объекта доменной модели.</summary>
		public Type SystemObjectType { get; private set; }
	}

	/// <summary>
	/// Raised by the domain model when a manager is requested by a type that was never registered
	/// under exactly that type.
	/// </summary>
	public class BusinessLogicManagerNotRegistredException : SystemObjectNotRegistered
	{
		/// <summary>
		/// Message is left as the base Exception default, so the requested type is only available
		/// through SystemObjectType.
		/// </summary>
		public BusinessLogicManagerNotRegistredException(Type businessLogicManagerType)
			: base(businessLogicManagerType)
		{

		}
	}
}
