namespace AlveZa.ObjectModel.BusinessLogic
{
	#region Using Directives

	using System;

	#endregion

	/// <summary>Базовый класс аргументов событий обработки объектов доменной модели.</summary>
	/// <typeparam name="T">Тип объекта доменной модели.</typeparam>
	public abstract class DataObjectEventArgs<T> : EventArgs
	{
		#region Properties

		/// <summary>Объект доменной модели.</summary>
		public T DataObject { get; private set; }

		#endregion

		///<summary>Инициализировать новый экземпляр <see cref="DataObjectEventArgs{T}"/>.</summary>
		///<param name="dataObject">Объект доменной модели.</param>
		protected DataObjectEventArgs(T dataObject)
		{
			// The object is fixed at construction; handlers see it through the read-only
			// DataObject property.
			DataObject = dataObject;
		}
	}
}
