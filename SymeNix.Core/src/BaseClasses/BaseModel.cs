/*
 * Base for models that notify bindings; derived setters call OnPropertyChanged with the changed
 * property's name.
 */
using System.ComponentModel;

namespace SymeNix.Core.BaseClasses
{
    public abstract class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
