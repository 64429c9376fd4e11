/*
 * Data object for one to-do entry, with an integer Id and its text.
 */
using AlveZa.ObjectModel.Contracts;

namespace AlveZa.Example
{
    public class TodoItem : IDataObject
    {
        public virtual int Id { get; set; }
        public virtual string Text { get; set; }
    }
}
