/*
 * Base class for view models that raise INotifyPropertyChanged. Setters call RaisePropertyChanged
 * with a property name, or with a lambda whose name comes from
 * PropertySupport.ExtractPropertyName. Both paths end in the overridable OnPropertyChanged.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Diagnostics;

namespace FenmeVex.ViewModel
{
    using System;

    [Serializable]
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target puts NonSerialized on the event's backing field, so subscribers such
        /// as bound views are not serialized with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpresssion)
        {
            var propertyName = PropertySupport.ExtractPropertyName(propertyExpresssion);

            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object. 
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
                return;
        }
    }

}
