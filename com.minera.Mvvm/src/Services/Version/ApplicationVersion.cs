/*
 * A data-contract subtype of Version that adds nothing of its own.
 */
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Services.Version
{
    [DataContract]
    public class ApplicationVersion : Version
    {
        public ApplicationVersion()
        {
            
        }
    }
}
