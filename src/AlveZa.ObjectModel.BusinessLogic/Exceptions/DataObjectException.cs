namespace AlveZa.ObjectModel.BusinessLogic.Exceptions
{
	#region Using Directives

	using System;

	using AlveZa.ObjectModel.Contracts;

	#endregion

	/// <summary>Класс ошибок работы объекта доменной модели.</summary>
	/// <typeparam name="TDataObject">Тип объекта доменной модели.</typeparam>
	public class DataObjectException<TDataObject> : Exception
		where TDataObject : IDataObject
	{
		/// <summary>Объект доменной модели.</summary>
		public TDataObject DataObject { get; private set; }

		///<summary>Инициализировать новый экземпляр <see cref="DataObjectException{TDataObject}"/>.</summary>
		///<param name="dataObject">Объект доменной модели.</param>
		public DataObjectException(TDataObject dataObject)
		{
			// No null check is applied, so DataObject may be null or default for value types.
			DataObject = dataObject;
		}
	}
}
