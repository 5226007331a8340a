using System;
using System.ComponentModel;
using Android.App;
using Android.Views;
using MobileFramework.AndroidGUI.Utils;

namespace MobileFramework.AndroidGUI.List
{
    /// <summary>
    /// One list row bound to its model: the row follows the model's property changes. A recycled
    /// row keeps its ListItemView in the view's Tag and is bound to the new model.
    /// </summary>
    public abstract class ListItemView<T> where T : class
    {
        protected readonly Activity _ParentActivity;
        private T _Pm;
        private View _View;

        protected ListItemView(Activity parentActivity, T pm)
        {
            _ParentActivity = parentActivity;
            Pm = pm;
        }

        public View View
        {
            get
            {
                if (_View == null)
                {
                    _View = InflateView();
                    _View.Tag = new JavaHolder<ListItemView<T>>(this);
                    UpdateFromModel(null);
                }
                return _View;
            }
        }

        public T Pm
        {
            get { return _Pm; }
            private set
            {
                if (_Pm is INotifyPropertyChanged old)
                {
                    old.PropertyChanged -= Pm_PropertyChanged;
                }
                _Pm = value;
                if (_Pm is INotifyPropertyChanged model)
                {
                    model.PropertyChanged += Pm_PropertyChanged;
                }
            }
        }

        protected abstract View InflateView();

        /// <summary>
        /// A null or empty property name means all of them.
        /// </summary>
        protected abstract void UpdateFromModel(string propertyName);

        private void Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_View != null)
            {
                UpdateFromModel(e.PropertyName);
            }
        }

        /// <summary>
        /// The row for a model: the recycled one, bound to the model, if convertView holds one of
        /// this type, else a new one from the factory.
        /// </summary>
        public static ListItemView<T> GetView(T model, View convertView, Func<ListItemView<T>> factory)
        {
            var holder = convertView == null ? null : convertView.Tag as JavaHolder<ListItemView<T>>;
            if (holder == null)
            {
                return factory();
            }
            var view = holder.Value;
            if (view.Pm != model)
            {
                view.Pm = model;
                view.UpdateFromModel(null);
            }
            return view;
        }
    }
}
