using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace com.minera.Mvvm.Common
{
    /// <summary>
    /// Base for view models that notify bound views about changed properties.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns false and raises no event when the values are equal. Otherwise it stores the
        /// value and notifies using the member name taken from the lambda.
        /// </summary>
        protected bool SetPropertyValue<T>(ref T oldValue, T newValue, Expression<Func<T>> expression)
        {
            return this.SetPropertyValue(ref oldValue, newValue, GetPropertyName(expression));
        }

        /// <summary>
        /// callerName is filled by the compiler with the calling property's name.
        /// </summary>
        protected bool SetPropertyValue<T>(ref T oldValue, T newValue, [CallerMemberName] string callerName = "")
        {
            if (object.Equals(oldValue, newValue))
            {
                return false;
            }

            oldValue = newValue;
            this.NotifyPropertyChanged(callerName);
            return true;
        }

        protected void NotifyPropertyChanged<T>(Expression<Func<T>> expression)
        {
            this.NotifyPropertyChanged(GetPropertyName(expression));
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Make all public instance properties of this object notify as updated.
        /// </summary>
        protected void NotifyAllPropertiesChanged()
        {
            foreach (PropertyInfo prop in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                this.NotifyPropertyChanged(prop.Name);
            }
        }

        /// <summary>
        /// Accepts only a lambda whose body is a member access, e.g. () =&gt; Title yields "Title".
        /// </summary>
        private static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            if (!(expression.Body is MemberExpression))
            {
                throw new ArgumentException("The body of the expression must be a memberref", "expression");
            }

            return ((MemberExpression)expression.Body).Member.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True only while a designer shows the view. The libraries never run in a designer, so
        /// this is false at run time and in tests.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                return false;
            }
        }
    }
}
