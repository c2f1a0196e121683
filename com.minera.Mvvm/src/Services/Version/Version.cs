/*
 * A serializable four-part version number whose parts raise PropertyChanged when set. Init fills
 * the parts from an assembly display name and falls back to a manual parse when AssemblyName
 * rejects the string. CompareTo orders versions part by part, from Major down to Revision.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using com.minera.Mvvm.Common;

namespace com.minera.Mvvm.Services.Version
{
    [DataContract]
    public class Version : SerializableBaseViewModel, IComparable<Version>
    {
        /// <summary>
        /// The fields, not the properties, are serialized, so deserialization writes them directly
        /// and raises no PropertyChanged.
        /// </summary>
        [DataMember]
        private int _Build;

        [DataMember]
        private int _Major;

        [DataMember]
        private int _Minor;

        [DataMember]
        private int _Revision;

        public Version()
        {
        }

        public void Init(string assemblyname)
        {
            try
            {
                var nameHelper = new System.Reflection.AssemblyName(assemblyname);
                this.Init(nameHelper);
            }
            catch (Exception)
            {
                // We have a problem with assemblyname if we reference  "Microsoft.Practices.Unity", version=2.1.505.0. Hence this code block.
                // Fallback: takes the text after '=' in the comma-separated part named version and
                // parses it as a version. Without such a part the version stays 0.0.0.0.
                string versionPart = Array.Find(assemblyname.Split(','), p => p.Trim().StartsWith("version=", StringComparison.OrdinalIgnoreCase));
                System.Version parsed;
                // If TryParse fails, as it does for an empty "version=" part, the parts keep their
                // current values.
                if (versionPart != null && System.Version.TryParse(versionPart.Split('=')[1], out parsed))
                {
                    this.Init(parsed);
                }
            }
        }

        private void Init(System.Reflection.AssemblyName nameHelper)
        {
            this.Init(nameHelper.Version);
        }

        private void Init(System.Version version)
        {
            this.Major = version.Major;
            this.Minor = version.Minor;
            this.Build = version.Build;
            this.Revision = version.Revision;
        }

        public int Major
        {
            get { return this._Major; }
            set { SetPropertyValue(ref _Major, value); }
        }

        public int Minor
        {
            get { return this._Minor; }
            set { SetPropertyValue(ref _Minor, value); }
        }

        public int Build
        {
            get { return this._Build; }
            set { SetPropertyValue(ref _Build, value); }
        }

        public int Revision
        {
            get { return this._Revision; }
            set { SetPropertyValue(ref _Revision, value); }
        }

        public int CompareTo(Version other)
        {
            if (Major > other.Major)
            {
                return 1;
            }

            if (Major < other.Major)
            {
                return -1;
            }

            if (Minor > other.Minor)
            {
                return 1;
            }

            if (Minor < other.Minor)
            {
                return -1;
            }

            if (Build > other.Build)
            {
                return 1;
            }

            if (Build < other.Build)
            {
                return -1;
            }

            if (Revision > other.Revision)
            {
                return 1;
            }

            if (Revision < other.Revision)
            {
                return -1;
            }

            return 0;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}", Major, Minor, Build, Revision);
        }
    }
}
