/*
 * Base for view models that raise PropertyChanged and take part in data-contract serialization.
 * Property setters go through SetPropertyValue, which stores the value and notifies only when it
 * differs. The property name comes either from the caller's member name or from a property lambda.
 * The four serialization callbacks are private, attribute-marked methods that forward to protected
 * virtual hooks, so derived classes can react without redeclaring the attributes. ObjectId is the
 * only data member declared here.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Common
{
    [DataContract]
    public abstract class SerializableBaseViewModel : INotifyPropertyChanged, IObjectIdInterface, IObjectSerializingType
    {
        protected bool SetPropertyValue<T>(ref T oldValue, T newValue, Expression<Func<T>> expression)
        {
            // Nothing is stored and no event is raised when the values are equal by object.Equals,
            // which includes both being default(T); for example, setting 5 over 5 returns false.
            if (object.Equals(oldValue, default(T)) && object.Equals(newValue, default(T)) || object.Equals(oldValue, newValue))
            {
                return false;
            }

            // The field is written before notifying, so handlers that read the property see the
            // new value.
            oldValue = newValue;
            var propertyName = GetPropertyName(expression);
            this.NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// CallerMemberName fills callerName with the calling property's name when this is called
        /// from a setter, so setters need not pass a string; when called from elsewhere, that
        /// member's name is used.
        /// </summary>
        protected bool SetPropertyValue<T>(ref T oldValue, T newValue, [CallerMemberName] string callerName = "")
        {
            if (object.Equals(oldValue, default(T)) && object.Equals(newValue, default(T)) || object.Equals(oldValue, newValue))
            {
                return false;
            }

            oldValue = newValue;
            this.NotifyPropertyChanged(callerName);
            return true;
        }

        protected void NotifyPropertyChanged<T>(Expression<Func<T>> expression)
        {
            var propertyName = GetPropertyName(expression);
            this.NotifyPropertyChanged(propertyName);
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Accepts only lambdas whose body is a member access, such as () =&gt; Major, and returns
        /// that member's name, here "Major"; anything else throws ArgumentException.
        /// </summary>
        private static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            if (expression.NodeType != ExpressionType.Lambda)
            {
                throw new ArgumentException("Value must be a lamda expression", "expression");
            }
            if (!(expression.Body is MemberExpression))
            {
                throw new ArgumentException("The body of the expression must be a memberref", "expression");
            }

            var member = (MemberExpression)expression.Body;

            return member.Member.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads the flag from BaseViewModel rather than computing it here.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                return BaseViewModel.IsInDesignMode;
            }
        }

        /// <summary>
        /// Derived classes may override this to report another serializing type; the default here
        /// is view-dependent.
        /// </summary>
        public virtual ObjectSerializingType SerializingType
        {
            get
            {
                return ObjectSerializingType.ViewDependent;
            }
        }

        /// <summary>
        /// This is a unique id that can be used for identifier of this viewmodel. So each viewmodel created will
        /// get a different id, except in serialization or clone. In that case, this id will be the same. This
        /// can be usefull if for example there is a window with the given id open, and to avoid that another
        /// window with the same id is opened.
        /// </summary>
        [DataMember]
        public string ObjectId { get; set; }

        /// <summary>
        /// The serializer calls this private method because of the attribute, and it forwards to
        /// the virtual hook so that overrides in derived classes run.
        /// </summary>
        [OnSerializing]
        private void OnSerializingMethod(StreamingContext context)
        {
            this.OnSerializing(context);
        }

        protected virtual void OnSerializing(StreamingContext context)
        {
        }

        [OnSerialized]
        private void OnSerializedMethod(StreamingContext context)
        {
            this.OnSerialized(context);
        }

        protected virtual void OnSerialized(StreamingContext context)
        {
        }

        [OnDeserializing]
        private void OnDeserializingMethod(StreamingContext context)
        {
            this.OnDeserializing(context);
        }

        protected virtual void OnDeserializing(StreamingContext context)
        {
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            this.OnDeserialized(context);
        }

        protected virtual void OnDeserialized(StreamingContext context)
        {
        }
    }
}
