namespace AlveZa.SoftwareFactory.Common {
    using AlveZa.ObjectModel.Providers.ExceptionHandling;

    /// <summary>
    /// Presenters expose ReleaseView so a view can be detached from them.
    /// </summary>
    public interface IPresenter {
		void ReleaseView();
    }

    /// <summary>
    /// A presenter of one view type.
    /// </summary>
    public interface IPresenter<TView> where TView : class, IView {
    }
}
