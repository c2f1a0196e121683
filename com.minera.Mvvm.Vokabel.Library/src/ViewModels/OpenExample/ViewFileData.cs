/*
 * Carries the serialized description of one example vocabulary file: two language sides with
 * header, code and purity flag, plus author, comment, filename, item count, version and a release
 * date kept as text. Only members marked DataMember are serialized. ReleaseDateParsed, HasAuthor,
 * HasComment and ListIndex are computed or local only. CompareTo orders entries by first language
 * code, then second language code, then author, then comment. It calls CompareTo on these strings
 * directly, so EnsureNotNullProperties must run on both objects before any sort.
 */
using System;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample
{
    [DataContract]
    public class ViewFileData : IComparable<ViewFileData>
    {
        [DataMember]
        public Guid VokabelBookID { get; set; }

        [DataMember]
        public string Header0 { get; set; }

        [DataMember]
        public string LanguageCode0 { get; set; }

        [DataMember]
        public bool IsPureLanguage0 { get; set; }

        [DataMember]
        public string Header1 { get; set; }

        [DataMember]
        public string LanguageCode1 { get; set; }

        [DataMember]
        public bool IsPureLanguage1 { get; set; }

        [DataMember]
        public string Author { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public int ItemCount { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string ReleaseDate { get; set; }

        public DateTime ReleaseDateParsed
        {
            get
            {
                try
                {
                    // Parses using the current culture, so the same stored text can parse
                    // differently on other machines. Any failure, including a null ReleaseDate,
                    // falls back to a fixed date instead of throwing.
                    return DateTime.Parse(ReleaseDate);
                }
                catch (Exception)
                {
                    return new DateTime(2000, 1, 1);
                }
            }
        }

        public void EnsureNotNullProperties()
        {
            // Turns each null string into an empty one so that CompareTo and other string calls
            // cannot hit a null. Numbers, bools and the Guid are left unchanged.
            Header0 = Header0 ?? "";
            Header1 = Header1 ?? "";
            LanguageCode0 = LanguageCode0 ?? "";
            LanguageCode1 = LanguageCode1 ?? "";
            Author = Author ?? "";
            Comment = Comment ?? "";
            Filename = Filename ?? "";
            Version = Version ?? "";
            ReleaseDate = ReleaseDate ?? "";
        }

        public int CompareTo(ViewFileData other)
        {
            // String.CompareTo is culture-sensitive. For example, "de" against "en" gives a
            // negative result, so German-first files sort before English-first ones. Later keys
            // only break ties.
            int result = LanguageCode0.CompareTo(other.LanguageCode0);
            if (result != 0)
            {
                return result;
            }

            result = LanguageCode1.CompareTo(other.LanguageCode1);
            if (result != 0)
            {
                return result;
            }

            result = Author.CompareTo(other.Author);
            if (result != 0)
            {
                return result;
            }

            result = Comment.CompareTo(other.Comment);
            return result;
        }

        public bool HasAuthor
        {
            get
            {
                return !String.IsNullOrEmpty(Author);
            }
        }

        public bool HasComment
        {
            get
            {
                return !String.IsNullOrEmpty(Comment);
            }
        }

        /// <summary>
        /// Not a DataMember, so the index is lost on serialization and has to be set again after
        /// loading.
        /// </summary>
        private int _ListIndex;

        public int ListIndex
        {
            get
            {
                return _ListIndex;
            }

            set
            {
                _ListIndex = value;
            }
        }
    }
}
