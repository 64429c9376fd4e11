using System;
using System.Linq;
using AlveZa.ObjectModel.Integration;
using AlveZa.Tests.Domain;
using Xunit;

namespace AlveZa.Tests
{
    public class ServiceLoadingTests
    {
        [Fact]
        public void ConfiguredServiceStoresAndReadsBackEntities()
        {
            var model = (NoteModel)ServiceController.Instance.GetService<INoteService>();
            var title = "note " + Guid.NewGuid();

            model.GetRepository<Note>().Create(new Note { Title = title, Text = "first" });

            Assert.Contains(model.GetRepository<Note>().GetAll(), n => n.Title == title);
        }
    }
}
