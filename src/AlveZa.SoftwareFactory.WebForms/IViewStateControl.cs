/*
 * Lets presenters reach a view's otherwise protected ViewState bag.
 */
using System.Web.UI;

namespace AlveZa.SoftwareFactory.WebForms
{
    public interface IViewStateControl
    {
        StateBag ViewState { get; }
    }
}
