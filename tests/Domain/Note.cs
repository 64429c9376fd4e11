/*
 * Test data object with an integer Id, a title and a text, stored through NoteRepository.
 */
using AlveZa.ObjectModel.Contracts;

namespace AlveZa.Tests.Domain
{
    public class Note : IDataObject
    {
        public virtual int Id { get; set; }
        public virtual string Title { get; set; }
        public virtual string Text { get; set; }
    }
}
