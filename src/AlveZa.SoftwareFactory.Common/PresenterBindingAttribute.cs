namespace AlveZa.SoftwareFactory.Common {
    using System;

    /// <summary>
    /// AllowMultiple lets one view class declare several presenters, and Bind creates each of them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PresenterBindingAttribute : Attribute {
        /// <summary>
        /// Initializes a new instance of the <see cref="PresenterBindingAttribute"/> class.
        /// </summary>
        /// <param name="presenterType">Type of the presenter.</param>
        public PresenterBindingAttribute(Type presenterType) {
            // Only the presenter type is fixed here; ViewType stays null until Bind sets it.
            PresenterType = presenterType;
        }

        /// <summary>
        /// Type of the presenter that this view is bound to. This must be a <see cref="Presenter{TView}"/>
        /// </summary>
        public Type PresenterType { get; private set; }

        /// <summary>
        /// Type of the view associated with this presenter.
        /// </summary>
        public Type ViewType { get; set; }
    }
}
