using System;
using AlveZa.ObjectModel.Contracts;


namespace AlveZa.ObjectModel.DataAccess
{
    /// <summary>
    /// Generic validation exception.
    /// </summary>
    public class DataObjectValidationException<T> : Exception where T : IDataObject
    {
        /// <summary>
        /// Object that couldn't be validated.
        /// </summary>
        public T DataObject { get; private set; }
        /// <summary>
        /// Exception message.
        /// </summary>
        public new string Message { get; private set; }

        /// <summary>
        /// Constructor for validation exceptions  with default message.
        /// </summary>
        /// <param name="dataObject"> Object that is not valid</param>
        public DataObjectValidationException(T dataObject)
        {
            DataObject = dataObject;
            // The Message property hides Exception.Message, so this copies the base class default
            // text into the new property; callers reading it through an Exception reference still
            // get the base message.
            Message = base.Message;
        }


        /// <summary>
        /// Constructor for validation exceptions.
        /// </summary>
        /// <param name="dataObject"> Object that is not valid</param>
        /// <param name="customMessage"> Message that is thrown with the exception.</param>
        public DataObjectValidationException(T dataObject, string customMessage)
            : base(customMessage)
        {

            DataObject = dataObject;
            // The custom text is passed to the base constructor too, so Exception.Message holds it.
            Message = customMessage;
        }




    }
}
