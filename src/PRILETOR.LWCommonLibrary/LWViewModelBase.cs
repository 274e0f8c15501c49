using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace PRILETOR.LWCommonLibrary
{
    /// <summary>
    /// Base of the WPF view models: a property set to a new value tells the bound view.
    /// </summary>
    public abstract class LWViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged for the calling property, unless the value is
        /// the one already stored.
        /// </summary>
        protected void SetPropertyValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// As above, for the property the expression names (() => Property).
        /// </summary>
        protected void SetPropertyValue<T>(ref T field, T value, Expression<Func<T>> property)
        {
            SetPropertyValue(ref field, value, ((MemberExpression)property.Body).Member.Name);
        }
    }
}
