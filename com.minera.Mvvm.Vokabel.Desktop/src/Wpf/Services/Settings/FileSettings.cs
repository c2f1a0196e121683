/*
 * Keeps every setting in one dictionary that is loaded from the XML file by the constructor and
 * saved whole on each change. The indexer reads and writes under a lock on the dictionary, so no
 * save runs while another thread changes the values.
 */
using com.minera.Mvvm.Services.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Wpf.Services.Settings
{
    /// <summary>
    /// Settings kept in an XML file. Each change is written at once. Enums are kept as their
    /// numbers; numbers, bools, strings and dates keep their types.
    /// </summary>
    public class FileSettings : SettingsReadWriterAbstract
    {
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        private readonly string _FileName;

        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

        public FileSettings(string fileName)
        {
            _FileName = fileName;

            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    using (FileStream stream = System.IO.File.OpenRead(fileName))
                    {
                        // If reading fails, _Values keeps the empty dictionary from its
                        // initializer.
                        _Values = (Dictionary<string, object>)Serializer.ReadObject(stream);
                    }
                }
                catch (Exception)
                {
                    // A damaged file starts the settings over with their defaults.
                }
            }
        }

        public override object this[string keyname]
        {
            get
            {
                lock (_Values)
                {
                    object value;
                    return _Values.TryGetValue(keyname, out value) ? value : null;
                }
            }

            set
            {
                if (value is Enum)
                {
                    // An enum is stored as its underlying number. For example, an int-based enum
                    // member worth 2 is kept as the int 2, so reading it back gives the number
                    // rather than the enum.
                    value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
                }

                lock (_Values)
                {
                    // Setting null deletes the key, and the getter gives null for a missing key,
                    // so the two look the same to readers.
                    if (value == null)
                    {
                        _Values.Remove(keyname);
                    }
                    else
                    {
                        _Values[keyname] = value;
                    }

                    // Creates the settings folder on the first save; File.Create then replaces the
                    // old file's content.
                    Directory.CreateDirectory(Path.GetDirectoryName(_FileName));
                    using (FileStream stream = System.IO.File.Create(_FileName))
                    {
                        Serializer.WriteObject(stream, _Values);
                    }
                }
            }
        }
    }
}
