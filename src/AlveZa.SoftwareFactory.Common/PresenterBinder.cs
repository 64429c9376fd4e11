/*
 * Reads the PresenterBindingAttribute entries on a view's runtime type and creates one presenter
 * per attribute, passing the view to its constructor.
 */
namespace AlveZa.SoftwareFactory.Common {
    using System;
    using System.Linq;

    public static class PresenterBinder
    {
        public static void Bind(IView view)
        {
            var attributes = from attr in view.GetType().GetCustomAttributes(true)
                             where attr is PresenterBindingAttribute
                             select attr;
            foreach (PresenterBindingAttribute attribute in attributes)
            {
                // The presenter type needs a public constructor taking this view, or
                // CreateInstance throws.
                Activator.CreateInstance(attribute.PresenterType, view);
                attribute.ViewType = view.GetType();
            }
        }
    }
}
