/*
 * Typed readers over an abstract string-keyed indexer that derived classes implement as the actual
 * store. Each ValueAs method reads the raw object once. It returns the caller's default when the
 * key yields null, when conversion throws, or, for numbers and enums, when the result falls
 * outside the allowed range or set. None of these methods writes. Conversion goes through
 * System.Convert, so stored strings are parsed with the current culture.
 */
using System;
using com.minera.Mvvm.Services.File;

namespace com.minera.Mvvm.Services.Settings
{
    public abstract class SettingsReadWriterAbstract
    {
        /// <summary>
        /// The object from the non-generic overload is cast straight to T, outside any try, so a
        /// def that is not a boxed T makes this cast throw.
        /// </summary>
        public T ValueAsEnum<T>(string keyname, object def)
        {
            return (T)ValueAsEnum(keyname, def, typeof(T));
        }

        public object ValueAsEnum(string keyname, object def, Type enumType)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                // Enum.ToObject throws for input that is not integral, such as a string name, and
                // the catch then returns def.
                object result = Enum.ToObject(enumType, value);

                // IsDefined returns false for numbers with no named member, including flag
                // combinations such as 1|2 when no member has the value 3. It throws when the
                // stored number's type differs from the enum's underlying type, for example a long
                // for an int-based enum. Both cases end in def.
                if (!Enum.IsDefined(enumType, value))
                {
                    return def;
                }
                else
                {
                    return result;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// The bounds are inclusive and default to the full range of the type. For example, with
        /// minvalue 1 and maxvalue 10, a stored 0 or 11 returns def, and a stored 40000 makes
        /// Convert.ToInt16 throw OverflowException, which also returns def.
        /// </summary>
        public short ValueAsInt16(string keyname, short def, short minvalue = Int16.MinValue, short maxvalue = Int16.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                short result = Convert.ToInt16(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds a stored double half to even before the range check, so 2.5 gives
        /// 2 and 3.5 gives 4.
        /// </summary>
        public int ValueAsInt32(string keyname, int def, int minvalue = Int32.MinValue, int maxvalue = Int32.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                int result = Convert.ToInt32(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        public long ValueAsInt64(string keyname, long def, long minvalue = Int64.MinValue, long maxvalue = Int64.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                long result = Convert.ToInt64(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// A negative stored number overflows the unsigned conversion and yields def before the
        /// bounds are checked.
        /// </summary>
        public ushort ValueAsUInt16(string keyname, ushort def, ushort minvalue = UInt16.MinValue, ushort maxvalue = UInt16.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                ushort result = Convert.ToUInt16(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        public uint ValueAsUInt32(string keyname, uint def, uint minvalue = UInt32.MinValue, uint maxvalue = UInt32.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                uint result = Convert.ToUInt32(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        public ulong ValueAsUInt64(string keyname, ulong def, ulong minvalue = UInt64.MinValue, ulong maxvalue = UInt64.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                ulong result = Convert.ToUInt64(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// A stored -1 or 256 makes Convert.ToByte throw, so def is returned and the range check
        /// never runs.
        /// </summary>
        public byte ValueAsByte(string keyname, byte def, byte minvalue = Byte.MinValue, byte maxvalue = Byte.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                byte result = Convert.ToByte(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        public sbyte ValueAsSByte(string keyname, sbyte def, sbyte minvalue = SByte.MinValue, sbyte maxvalue = SByte.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                sbyte result = Convert.ToSByte(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// A stored string is parsed with the current culture, so "1,5" reads as 1.5 under a
        /// culture that uses a decimal comma. A stored NaN fails both comparisons and returns def.
        /// </summary>
        public double ValueAsDouble(string keyname, double def, double minvalue = Double.MinValue, double maxvalue = Double.MaxValue)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                double result = Convert.ToDouble(value);

                if (result >= minvalue && result <= maxvalue)
                {
                    return result;
                }
                else
                {
                    return def;
                }
            }
            catch (Exception)
            {
                return def;
            }
        }

        public DateTime ValueAsDateTime(string keyname, DateTime def)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                // There is no range check here. A string is parsed with the current culture, and a
                // stored number throws InvalidCastException, which gives def.
                return Convert.ToDateTime(value);
            }
            catch (Exception)
            {
                return def;
            }
        }

        public bool ValueAsBool(string keyname, bool def)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            try
            {
                // A string must be "true" or "false" in any casing, so the string "1" throws and
                // yields def; a numeric value maps nonzero to true.
                return Convert.ToBoolean(value);
            }
            catch (Exception)
            {
                return def;
            }
        }

        public string ValueAsString(string keyname, string def = null)
        {
            object value = this[keyname];

            if (value == null)
            {
                return def;
            }

            // Any non-null value is returned through ToString with no conversion check, so a
            // stored 42 comes back as "42".
            return value.ToString();
        }

        public byte[] ValueAsByteArray(string keyname, byte[] def = null)
        {
            // The as-cast gives null for anything that is not already a byte array, such as a
            // string, so only a stored byte[] avoids def; the array the indexer returned is handed
            // back as is.
            byte[] value = this[keyname] as byte[];

            if (value == null)
            {
                return def;
            }

            return value;
        }

        public delegate void RecentFilesChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Because it is nested in this class, outside code names it as
        /// SettingsReadWriterAbstract.IRecentFilesManager.
        /// </summary>
        public interface IRecentFilesManager
        {
            event RecentFilesChangedEventHandler OnRecentFilesChanged;

            void AddMostRecentFile(IFileReference fileref);

            IFileReference[] GetMostRecentFiles();

            void RemoveRecentFile(IFileReference fileref);

            void RemoveRecentFileAt(int pos);

            void ClearRecentFiles();
        }

        /// <summary>
        /// Derived classes implement this as the backing store; every reader calls the getter once
        /// and treats a null result as a missing key.
        /// </summary>
        public abstract object this[string keyname] { set; get; }
    }
}
