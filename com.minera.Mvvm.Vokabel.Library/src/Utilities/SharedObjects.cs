/*
 * Keeps objects in a string-keyed dictionary, each under a newly generated GUID string, and
 * returns that key so callers can find the object again through Objects. Objects that implement
 * IObjectIdInterface are also told their own key. As a data contract, the dictionary field is the
 * only member it serializes.
 */
using com.minera.Mvvm.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    [DataContract()]
    public class SharedObjects
    {
        [DataMember()]
        private Dictionary<string, object> _Objects;

        /// <summary>
        /// Constructor
        /// </summary>
        public SharedObjects()
        {
            Objects = new Dictionary<string, object>();
        }

        public void Init()
        {
        }

        /// <summary>
        /// Add an object and get the id it is stored under.
        /// </summary>
        public string Add(object obj)
        {
            // A new GUID is made on every call, so adding the same object twice stores it under
            // two different keys.
            string Id = System.Guid.NewGuid().ToString();
            Objects[Id] = obj;

            IObjectIdInterface ObjectIdItem = obj as IObjectIdInterface;
            if (ObjectIdItem != null)
            {
                ObjectIdItem.ObjectId = Id;
            }

            return Id;
        }

        public Dictionary<string, object> Objects
        {
            get
            {
                return _Objects;
            }
            set
            {
                _Objects = value;
            }
        }
    }
}
