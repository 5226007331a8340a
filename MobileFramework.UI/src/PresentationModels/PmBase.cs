using System.ComponentModel;

namespace MobileFramework.UI.PresentationModels
{
    /*
	    Root of every presentation model: raises PropertyChanged so views can bind to it.
     */
    public class PmBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // The event is null until a view subscribes; with no subscriber nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
