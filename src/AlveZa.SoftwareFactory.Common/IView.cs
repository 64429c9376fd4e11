/*
 * Contract for views, exposing only a Load event.
 */
namespace AlveZa.SoftwareFactory.Common {
    using System;
    public interface IView
    {
        event EventHandler Load;
    }
}
