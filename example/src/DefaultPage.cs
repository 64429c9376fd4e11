/*
 * Declares the to-do view contract and a page that implements it; Show replaces the page's
 * protected item list, which stays empty until Show is first called.
 */
using System.Collections.Generic;
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.WebForms;

namespace AlveZa.Example
{
    public interface ITodoView : IView
    {
        void Show(IList<TodoItem> items);
    }

    [PresenterBinding(typeof(TodoPresenter))]
    public class DefaultPage : AlveZaPage, ITodoView
    {
        protected IList<TodoItem> Items = new List<TodoItem>();

        public void Show(IList<TodoItem> items)
        {
            Items = items;
        }
    }
}
