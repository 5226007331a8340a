/*
 * Extends ObservableCollection with adds that write straight into the protected Items list, which
 * raises no per-item change events, and then optionally raises one batch notification. A caller
 * that passes false must later call TriggerPropertyChanged, or bound views go on showing the old
 * contents.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class ObservableCollectionFast<T>:ObservableCollection<T>
    {
        public ObservableCollectionFast()
            :base()
        {
        }

        public ObservableCollectionFast(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public ObservableCollectionFast(List<T> list)
            : base(list)
        {   
        }

        public void AddRange(IEnumerable<T> range, bool triggerPropertyChanged)
        {   
            // Adding 100 items here with the flag set raises one notification instead of 100.
            foreach (var item in range)
            {
                Items.Add(item);
            }
            if (triggerPropertyChanged)
            {
                TriggerPropertyChanged();                
            }            
        }

        public void AddItem(T item, bool triggerPropertyChanged)
        {
            Items.Add(item);
            if (triggerPropertyChanged)
            {
                TriggerPropertyChanged();
            }
        }

        /// <summary>
        /// Inserting at an index beyond Count throws from the underlying list, and no notification
        /// is raised.
        /// </summary>
        public void InsertItem(int index, T item, bool triggerPropertyChanged)
        {
            Items.Insert(index, item);
            if (triggerPropertyChanged)
            {
                TriggerPropertyChanged();
            }
        }

        public void TriggerPropertyChanged()
        {
            // "Count" and "Item[]" are the property names ObservableCollection itself raises for
            // its count and indexer, so bindings on either refresh.
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // A Reset action carries no item details, so listeners re-read the whole collection.
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }


        /// <summary>
        /// Clears and refills with one notification at the end; an empty range leaves the
        /// collection empty and still raises the Reset.
        /// </summary>
        public void Reset(IEnumerable<T> range)
        {
            Items.Clear();
            AddRange(range, true);
        }

    }
}
