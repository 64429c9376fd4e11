namespace AlveZa.ObjectModel.BusinessLogic.Exceptions
{
	#region Using Directives

	using System;

	using AlveZa.ObjectModel.Contracts;

	#endregion

	/// <summary>Класс ошибок работы с объектами доменной модели.</summary>
	public class RepositoryNotRegistredException : SystemObjectNotRegistered
	{
		///<summary>Инициализировать новый экземпляр <see cref="RepositoryNotRegistredException"/>.</summary>
		///<param name="dataObjectType">Тип объекта доменной модели.</param>
		public RepositoryNotRegistredException(Type dataObjectType)
			: base(dataObjectType)
		{

		}
	}
}
