using System;
using AlveZa.ObjectModel.DataAccess;
using AlveZa.SoftwareFactory.WebForms;

namespace AlveZa.Example
{
    /// <summary>
    /// add=TEXT creates an item, q=WORDS shows the items holding every word, otherwise all of them.
    /// </summary>
    public class TodoPresenter : WebFormsPresenter<ITodoView>
    {
        public TodoPresenter(ITodoView view) : base(view)
        {
            view.Load += OnViewLoad;
        }

        private void OnViewLoad(object sender, EventArgs e)
        {
            DomainRepository<TodoItem> todos = GetService<ITodoService>().GetRepository<TodoItem>();
            string add = Request.QueryString["add"];
            string query = Request.QueryString["q"];

            if (add != null)
            {
                todos.Create(new TodoItem { Text = add });
            }
            View.Show(query != null ? todos.Search(query) : todos.GetAll());
        }
    }
}
