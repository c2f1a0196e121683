/*
 * Pairs a language code with a display name and builds the list of such pairs from the localized
 * LanguageCodes resource string. FindLanguageCodeData rebuilds that list on each call and first
 * tries an exact match. It then tries the part of the code before the first '_' or '-', and
 * otherwise creates an entry from that part, so it never returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using com.minera.Mvvm.Vokabel.Library.Resources;

namespace com.minera.Mvvm.Vokabel.Library.Models.Speech
{
    public class LanguageCodeData
    {
        public LanguageCodeData(string code, string language)
        {
            LanguageCode = code;
            Language = language;
        }

        public String LanguageCode { get; set; }
        public String Language { get; set; }

        /// <summary>
        /// Produces the same code,name shape that GetLanguageCodeData parses from the resource.
        /// </summary>
        public override string ToString()
        {
            return LanguageCode + "," + Language;
        }

        public static List<LanguageCodeData> GetLanguageCodeData()
        {
            List<LanguageCodeData> ret = new List<LanguageCodeData>();

            try
            {
                // Entries in the resource are separated by ';' and each has the form code,name.
                string[] entries = Strings.Instance.LanguageCodes.Split(";".ToArray());

                foreach (string entry in entries)
                {
                    // Only the first comma splits, so a name may contain commas. Entries without a
                    // comma are skipped.
                    string[] parts = entry.Split(",".ToArray(), 2);

                    if (parts.Length == 2)
                    {
                        ret.Add(new LanguageCodeData(parts[0], parts[1]));
                    }
                }
            }
            catch(Exception)
            {
                // On a parsing failure an attached debugger stops here, and the entries parsed so
                // far are still returned.
                Debugger.Break();
            }

            return ret;
        }

        public static LanguageCodeData FindLanguageCodeData(string languageCode)
        {
            List<LanguageCodeData> languageCodes = GetLanguageCodeData();

            foreach (LanguageCodeData lcd in languageCodes)
            {
                // The match ignores case, so 'EN-us' finds an entry stored as 'en-US'.
                if (String.Equals(lcd.LanguageCode, languageCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    return lcd;
                }
            }

            // This is the fallback for regional codes: 'en-US' or 'en_US' becomes 'en', which is
            // then looked up.
            String[] tokens = languageCode.Split("_-".ToArray(), 2);

            if(tokens.Length > 1)
            {
                foreach (LanguageCodeData lcd in languageCodes)
                {
                    if (String.Equals(lcd.LanguageCode, tokens[0], StringComparison.CurrentCultureIgnoreCase))
                    {
                        return lcd;
                    }
                }
            }

            // Reached when nothing matches. For example, 'xx-YY' yields an entry whose code and
            // name are both 'xx'; a code without a separator is used whole.
            return new LanguageCodeData(tokens[0], tokens[0]);
        }
    }
}
