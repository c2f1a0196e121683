/*
 * Holds one vocabulary book's ID together with its file contents as Base64 text, and
 * FileDataConverted decodes that text into bytes.
 */
using System;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample
{
    [DataContract]
    public class VokabelBookDataDto
    {
        [DataMember]
        public Guid VokabelBookID { get; set; }

        [DataMember]
        public string FileData { get; set; }

        public byte[] FileDataConverted
        {
            get
            {
                // Removes every double quote before decoding, so a quoted value such as "QUJD"
                // becomes QUJD and yields 3 bytes. It decodes again on every read and throws
                // FormatException if the text is not valid Base64.
                return Convert.FromBase64String(FileData.Replace("\"", ""));
            }
        }
    }
}
