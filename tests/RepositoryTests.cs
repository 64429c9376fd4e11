/*
 * Exercises the Note repository of the configured NoteModel against its real store. A fresh GUID
 * goes into the titles so that each run's rows can be told apart from data left by earlier runs.
 * The tests cover creating, updating and deleting notes, plus word search through both Search and
 * CreateSearchQuery.
 */
using System;
using System.Linq;
using AlveZa.ObjectModel.DataAccess;
using AlveZa.ObjectModel.Integration;
using AlveZa.Tests.Domain;
using Xunit;

namespace AlveZa.Tests
{
    public class RepositoryTests
    {
        private static DomainRepository<Note> Notes
        {
            // Casts the resolved INoteService back to NoteModel to reach GetRepository.
            get { return ((NoteModel)ServiceController.Instance.GetService<INoteService>()).GetRepository<Note>(); }
        }

        [Fact]
        public void ConfiguredServiceCreatesUpdatesAndDeletesEntities()
        {
            string title = "note " + Guid.NewGuid();
            var note = new Note { Title = title, Text = "first" };

            // Create has to fill note.Id, because the later assertions compare against it.
            Notes.Create(note);
            Assert.Contains(Notes.GetAll(), n => n.Title == title);

            note.Text = "second";
            Notes.Update(note);
            // The query filters on the new text, so the match shows that the update was stored.
            // Single also requires exactly one row to match.
            Assert.Equal(note.Id, Notes.Collection.Where(n => n.Title == title && n.Text == "second").Select(n => n.Id).Single());

            Notes.Delete(note);
            Assert.DoesNotContain(Notes.GetAll(), n => n.Title == title);
            // Both the GetAll list and the queryable Collection must stop showing the deleted row.
            Assert.Empty(Notes.Collection.Where(n => n.Title == title).ToList());

            // The exception is built but never thrown. Only its message is checked, which must be
            // the text passed in.
            Exception invalid = new DataObjectValidationException<Note>(note, "title taken");
            Assert.Equal("title taken", invalid.Message);
        }

        [Fact]
        public void SearchFindsOnlyEntitiesHoldingEveryWord()
        {
            string tag = Guid.NewGuid().ToString("N");
            var both = new Note { Title = "alpha " + tag, Text = "Bravo" };
            Notes.Create(both);
            Notes.Create(new Note { Title = "alpha " + tag, Text = "charlie" });
            Notes.Create(new Note { Title = "delta", Text = "bravo" });

            // Worked example: the query is the tag in upper case, two spaces, then "bravo". Only
            // the note titled "alpha <tag>" with text "Bravo" holds both words. The other "alpha
            // <tag>" note lacks bravo, and "delta" lacks the tag. So matching ignores case, spans
            // both title and text, and is not thrown off by the double space.
            string query = tag.ToUpperInvariant() + "  bravo";

            Assert.Equal(new[] { both.Id }, Notes.Search(query).Select(n => n.Id));
            // The query object from CreateSearchQuery must list the same single note that Search
            // returns.
            Assert.Equal(new[] { both.Id }, Notes.CreateSearchQuery(query).List<Note>().Select(n => n.Id));
        }
    }
}
