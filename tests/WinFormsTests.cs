/*
 * Checks the WinForms view bases. A form and a user control marked with PresenterBinding get a
 * NotesPresenter. On the view's Load, the presenter fetches INoteService through GetService. The
 * service the view receives must be the controller's single instance.
 */
using AlveZa.ObjectModel.Integration;
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.WinForms;
using AlveZa.Tests.Domain;
using Xunit;

namespace AlveZa.Tests
{
    public class WinFormsTests
    {
        public interface INotesView : IView
        {
            INoteService Service { get; set; }
        }

        public class NotesPresenter : Presenter<INotesView>
        {
            public NotesPresenter(INotesView view) : base(view)
            {
                view.Load += (sender, e) => View.Service = GetService<INoteService>();
            }
        }

        [PresenterBinding(typeof(NotesPresenter))]
        public class NotesForm : AlveZaForm, INotesView
        {
            public INoteService Service { get; set; }
        }

        [PresenterBinding(typeof(NotesPresenter))]
        public class NotesControl : AlveZaControl, INotesView
        {
            public INoteService Service { get; set; }
        }

        [Fact]
        public void BoundPresentersLoadWithTheirViewsAndReachTheServices()
        {
            INoteService service = ServiceController.Instance.GetService<INoteService>();

            using (var form = new NotesForm())
            {
                // Constructing the form does not raise Load, so Service is still unset. Show
                // raises Load, and the presenter fills Service then.
                Assert.Null(form.Service);
                form.Show();
                Assert.Same(service, form.Service);
            }
            using (var control = new NotesControl())
            {
                // The control has its service right after construction, without being shown, so
                // its Load has already reached the presenter.
                Assert.Same(service, control.Service);
            }
        }
    }
}
