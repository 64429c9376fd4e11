/*
 * Base class for presenters: keeps the view passed at construction and forwards domain model and
 * service lookups to the shared ServiceController instance.
 */
namespace AlveZa.SoftwareFactory.Common {
    using AlveZa.ObjectModel.Contracts;
    using AlveZa.ObjectModel.Integration;

    public abstract class Presenter<TView> : IPresenter<TView> where TView : class, IView
    {
        /// <summary>
        /// Private setter, so the view stays fixed once the constructor runs.
        /// </summary>
        public TView View { get; private set; }

        protected Presenter(TView view)
        {
            View = view;
        }

        protected ServiceController ServiceController
        {
            get { return ServiceController.Instance; }
        }

        protected T GetDomainModel<T>() where T : IDomainModel
        {
            return ServiceController.Instance.GetDomainModel<T>();
        }

        protected T GetService<T>() where T : IDomainService
        {
            return ServiceController.Instance.GetService<T>();
        }
    }
}
