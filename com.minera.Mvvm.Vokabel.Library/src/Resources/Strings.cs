namespace com.minera.Mvvm.Vokabel.Library.Resources
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Strings to use with the messages. The property names describe the key.
    /// </summary>
    public class Strings : INotifyPropertyChanged
    {
        /// <summary>
        /// Number of language specific strings.
        /// </summary>
        public const int LanguageKeyCount = 317;

        /// <summary>
        /// Number of strings shared by all languages.
        /// </summary>
        public const int CommonKeyCount = 14;

        #region INotifyPropertyChanged
        /// <summary>
        /// On property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Send notification about the value of the property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Copying the delegate first means an unsubscribe on another thread between the test
            // and the call cannot turn the call into a null invocation.
            var h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Make all properties notify as updated.
        /// </summary>
        public void NotifyAllPropertiesChanged()
        {
            // typeof(Strings), rather than GetType(), limits the refresh to properties declared on
            // this class. Text properties added by a subclass are not announced by this method.
            Type type = typeof(Strings);

            // Instance | Public covers every text property plus ActiveLanguageSet, so one language
            // change raises one PropertyChanged per text property, several hundred events in all.
            // Static members such as Instance and LangagueSets are not included. Each listener
            // that reads a property back triggers a fresh GetString lookup.
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo prop in properties)
            {
                // Each property is announced by its own name, so no list of names has to be kept
                // in step. A new text property is covered as soon as it is declared public on this
                // class.
                NotifyPropertyChanged(prop.Name);
            }
        }

        #endregion

        #region Langague

        /// <summary>
        /// This class carries both sets of a language change. Its constructor is internal, so only
        /// this assembly creates instances, and the fields cannot change once set.
        /// </summary>
        public class LanguageChangedEventArgs : EventArgs
        {
            /// <summary>
            /// OldLanguageSet can be an object not contained in LangagueSets, such as
            /// DefaultLangagueSet, so GetLanguageSetPosition can return -1 for it.
            /// </summary>
            public readonly LangagueSet OldLanguageSet;
            public readonly LangagueSet NewLanguageSet;

            internal LanguageChangedEventArgs(LangagueSet oldSet, LangagueSet newSet)
            {
                this.OldLanguageSet = oldSet;
                this.NewLanguageSet = newSet;
            }
        }

        /// <summary>
        /// Description of a single langauge.
        /// </summary>
        public class LangagueSet
        {
            /// <summary>
            /// Get the language string.
            /// </summary>
            public readonly string LanguageCode;

            /// <summary>
            /// Get the culture string. 
            /// </summary>
            public readonly string Culture;

            /// <summary>
            /// This array is indexed by ID minus CommonKeyCount, so it needs LanguageKeyCount
            /// entries in ID order. Only the position links an entry to its ID. readonly fixes the
            /// reference, not the contents. The same array object can be held by several sets, as
            /// Strings_en is by the placeholder, DefaultLangagueSet and the first entry of
            /// LangagueSets.
            /// </summary>
            internal readonly string[] Strings;

            /// <summary>
            /// This joins the two codes in the form the single-string SetActiveLanguageSet and
            /// CheckLanguageSupport overloads accept: ("sv", "SE") gives "sv-SE" and ("en", null)
            /// gives "en".
            /// </summary>
            public string LanguageCultureCode
            {
                get
                {
                    // A null culture adds no separator, so "en" is returned, not "en-".
                    if (Culture == null)
                        return LanguageCode;
                    else
                        return LanguageCode + '-' + Culture;
                }
            }

            /// <summary>
            /// The constructor is internal, so sets can only be created within this assembly. The
            /// array is stored by reference, not copied, so any later write to it would show in
            /// every set that holds it.
            /// </summary>
            internal LangagueSet(string language, string culture, string[] strings)
            {
                this.LanguageCode = language;
                this.Culture = culture;

                this.Strings = strings;
            }
        }

        /// <summary>
        /// Event fired when the language is changed.
        /// </summary>
        public event EventHandler OnActiveLanguageChanged;

        /// <summary>
        /// Get the active language.
        /// </summary>
        public LangagueSet ActiveLanguageSet
        {
            get
            {
                return _ActiveLanguageSet;
            }

            protected set
            {
                // LangagueSet does not override equality, so this compares references. Assigning
                // the same object again raises nothing. A different object with identical codes
                // and texts still raises both notifications, for example moving from
                // DefaultLangagueSet to LangagueSets[0].
                if (_ActiveLanguageSet != value)
                {
                    LangagueSet oldValue = _ActiveLanguageSet;

                    // The field is updated before notifying. Handlers of both notifications
                    // therefore already read the new texts through ActiveLanguageSet.
                    _ActiveLanguageSet = value;

                    // The delegate is copied to a local, as in NotifyPropertyChanged, so a handler
                    // removed by another thread between the null test and the call cannot leave a
                    // null delegate to invoke.
                    EventHandler h = OnActiveLanguageChanged;
                    if (h != null)
                    {
                        // The event is declared as a plain EventHandler. Subscribers receive the
                        // LanguageChangedEventArgs typed as EventArgs and have to cast it to read
                        // the old and new sets. No handler can be attached yet when the
                        // constructor makes the first change, so the placeholder never reaches a
                        // subscriber as OldLanguageSet.
                        h(this, new LanguageChangedEventArgs(oldValue, _ActiveLanguageSet));
                    }

                    // This runs after the event, so bound screens refresh only once every
                    // OnActiveLanguageChanged handler has returned. An exception thrown by a
                    // handler propagates out of the setter and skips this refresh, although the
                    // field has already been changed.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// This placeholder keeps ActiveLanguageSet non-null before the constructor body runs. It
        /// is a separate object from every entry in LangagueSets, so the constructor's first
        /// assignment always passes the reference check in the setter. Strings_en is already set
        /// when this runs, because Instance, the first object built, is declared after the arrays.
        /// </summary>
        private LangagueSet _ActiveLanguageSet = new LangagueSet("en", null, Strings_en);

        /// <summary>
        /// Create the strings and select the system language.
        /// </summary>
        public Strings()
        {
            // The result is discarded. An unsupported system culture ends on the English default
            // set instead of failing construction.
            SetSystemLanguage();
        }

        /// <summary>
        /// Select language according to system settings.
        /// </summary>
        public LanguageSupportResult SetSystemLanguage()
        {
            // CurrentUICulture belongs to the calling thread and is read at the moment of the
            // call. The constructor calls this method, and Instance is built during type
            // initialization. The shared instance therefore takes the UI culture of whichever
            // thread triggers that initialization.
            CultureInfo ci = CultureInfo.CurrentUICulture;

            // Split has no count here, so only the first two parts of the culture name reach the
            // lookup. "zh-Hant-TW" gives language "zh" and culture "Hant", and "TW" is dropped.
            // The single-string overloads below split with a count of 2 and would pass "Hant-TW"
            // instead. The same name can therefore be matched differently depending on the entry
            // point.
            string[] languageCulture = ci.Name.Split(new char[] { '-' });

            LanguageSupportResult result;
            // A neutral name such as "sv" has one part. It is looked up with a null culture, which
            // is an exact match for the sets in LangagueSets.
            if (languageCulture.Length >= 2)
                result = this.SetActiveLanguageSet(languageCulture[0], languageCulture[1]);
            else
                result = this.SetActiveLanguageSet(languageCulture[0], null);

            // Only NoSupport forces the default set; a language-only match has already been
            // activated by the call above. The returned value still says NoSupport, so callers can
            // tell that the fallback was used.
            if (result == LanguageSupportResult.NoSupport)
                this.ActiveLanguageSet = DefaultLangagueSet;

            // The result reports how well the system culture matched, not which set is now active.
            return result;
        }

        /// <summary>
        /// Set active language.
        /// </summary>
        /// <param name="index"></param>
        public LanguageSupportResult SetActiveLanguageSet(int index)
        {
            // An index outside LangagueSets throws IndexOutOfRangeException. The entry at the
            // index is not assigned directly; its codes are matched again. The entry that becomes
            // active is the first one with the same codes, which is the indexed one as long as
            // codes are unique in the array.
            return this.SetActiveLanguageSet(LangagueSets[index]);
        }

        /// <summary>
        /// Set language.
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public LanguageSupportResult SetActiveLanguageSet(LangagueSet languageSet)
        {
            // This activates by codes, not by object. Passing DefaultLangagueSet makes
            // LangagueSets[0] active, because that is the first entry with ("en", null). A null
            // argument throws NullReferenceException.
            return this.SetActiveLanguageSet(languageSet.LanguageCode, languageSet.Culture);
        }

        /// <summary>
        /// Set language.
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public LanguageSupportResult SetActiveLanguageSet(string language, string culture)
        {
            // Passing true makes the lookup activate what it finds. On NoSupport nothing changes,
            // unlike in SetSystemLanguage.
            return this.CheckLanguageSupport(language, culture, true);
        }

        /// <summary>
        /// Set language.
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public LanguageSupportResult SetActiveLanguageSet(string languageCulture)
        {
            // The count of 2 keeps everything after the first hyphen as the culture, so
            // "zh-Hant-TW" gives ("zh", "Hant-TW"). Only '-' separates the parts: "de_DE" is taken
            // whole as a language code and gives NoSupport. A null argument throws
            // NullReferenceException.
            string[] data = languageCulture.Split(new char[] { '-' }, 2);

            // With no hyphen the culture is null, which exactly matches the null culture of the
            // sets in LangagueSets.
            return this.SetActiveLanguageSet(data[0], (data.Length > 1) ? data[1] : null);
        }

        /// <summary>
        /// Check support for futher language.
        /// </summary>
        /// <param name="language">Langauge to check.</param>
        /// <param name="culture">Culture to test.</param>
        /// <returns>Support state..</returns>
        public LanguageSupportResult CheckLanguageSupport(string languageCulture)
        {
            // The parsing is the same as in the single-string SetActiveLanguageSet, but the lookup
            // only reports and never changes the active language.
            string[] data = languageCulture.Split(new char[] { '-' }, 2);

            return this.CheckLanguageSupport(data[0], (data.Length > 1) ? data[1] : null, false);
        }

        /// <summary>
        /// Check support for futher language.
        /// </summary>
        /// <param name="language">Langauge to check.</param>
        /// <param name="culture">Culture to test.</param>
        /// <returns>Support state..</returns>
        public LanguageSupportResult CheckLanguageSupport(string language, string culture)
        {
            // This is a query only: checkAsActive is false, so the active language is never
            // changed here.
            return this.CheckLanguageSupport(language, culture, false);
        }

        /// <summary>
        /// Check support for futher language.
        /// </summary>
        /// <param name="language">Langauge to check.</param>
        /// <param name="culture">Culture to test.</param>
        /// <param name="culture">Check also as active language.</param>
        /// <returns>Support state..</returns>
        private LanguageSupportResult CheckLanguageSupport(string language, string culture, bool checkAsActive)
        {
            // Check if language+culture is supported.
            foreach (LangagueSet ls in LangagueSets)
            {
                // string == is an ordinal, case-sensitive comparison and treats two nulls as
                // equal. So ("en", null) is an exact match for the English entry, while "EN" or
                // "Sv" match nothing at all. Culture names from CultureInfo use a lowercase
                // language part, which matches the lowercase codes in LangagueSets.
                if (ls.LanguageCode == language && ls.Culture == culture)
                {
                    // With checkAsActive false the method is a pure query and leaves
                    // ActiveLanguageSet untouched. Only the SetActiveLanguageSet overloads pass
                    // true.
                    if (checkAsActive)
                        this.ActiveLanguageSet = ls;
                    return LanguageSupportResult.LanguageAndCultureSupport;
                }
            }

            // Check if language is supported
            foreach (LangagueSet ls in LangagueSets)
            {
                // This pass runs only after the exact pass has checked every set. An exact
                // language-and-culture match anywhere in LangagueSets therefore takes precedence
                // over a language-only match earlier in the array. Example: "de-AT" finds no exact
                // entry, matches ("de", null) here and returns LanguageSupport.
                if (ls.LanguageCode == language)
                {
                    if (checkAsActive)
                        this.ActiveLanguageSet = ls;
                    return LanguageSupportResult.LanguageSupport;
                }
            }

            // Without a match the active language stays as it was. Only SetSystemLanguage reacts
            // to NoSupport by switching to the default set.
            return LanguageSupportResult.NoSupport;
        }

        /// <summary>
        /// Support of a langauge.
        /// </summary>
        public enum LanguageSupportResult
        {
            /// <summary>
            /// Both langauge and culture is supported.
            /// </summary>
            LanguageAndCultureSupport = 0, 
            
            /// <summary>
            /// Only language is supported.
            /// </summary>
            LanguageSupport = 1, 

            /// <summary>
            /// Language is not supported.
            /// </summary>
            NoSupport = 2
        }

        /// <summary>
        /// Get position of language set.
        /// </summary>
        /// <param name="languageSet"></param>
        /// <returns></returns>
        public int GetLanguageSetPosition(LangagueSet languageSet)
        {
            // This is a reference comparison. It returns -1 for null, for DefaultLangagueSet and
            // for any set not stored in LangagueSets, even when its codes equal those of an entry.
            for (int i = 0; i < LangagueSets.Length; i++)
            {
                if (LangagueSets[i] == languageSet)
                    return i;
            }

            // -1 means not found. Callers that use the result as an index into LangagueSets have
            // to test for it first.
            return -1;
        }

        /// <summary>
        /// Get the position of the current langauge.
        /// </summary>
        /// <returns></returns>
        public int GetActiveLanguageSetPosition()
        {
            // This returns -1 while the SetSystemLanguage fallback to DefaultLangagueSet is
            // active, because that set is not an element of LangagueSets.
            return this.GetLanguageSetPosition(this.ActiveLanguageSet);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Represents application wide settings.
        /// </summary>
        public class Settings
        {
            /// <summary>
            /// The field is static, so the flag is shared by every Strings instance. It starts
            /// false, meaning texts read through the properties keep their underscores until it is
            /// set.
            /// </summary>
            private static bool _AutoRemoveMnemonics;

            /// <summary>
            /// Get or set the automatical mnemonics removal.
            /// </summary>
            public static bool AutoRemoveMnemonics
            { 
                get
                {
                    return Settings._AutoRemoveMnemonics;
                }

                set
                {
                    // Changing the flag raises no PropertyChanged. Bound texts keep their earlier
                    // form until the next language change or an explicit call to
                    // NotifyAllPropertiesChanged.
                    Settings._AutoRemoveMnemonics = value;
                }
            }
        }

        #endregion

        #region Get string

        /// <summary>
        /// The method is static and takes the set as a parameter, so any LangagueSet can be read,
        /// not only the active one. It requires a non-null languageSet whose array covers all
        /// language IDs.
        /// </summary>
        private static string GetString(LangagueSet languageSet, int id, bool removeMnemonics)
        {
            // Common strings are the same for every language and return here, before both the null
            // fallback and mnemonic removal.
            if (id < CommonKeyCount)
                return CommonStrings[id];

            // IDs below CommonKeyCount index CommonStrings directly; all other IDs are shifted
            // down by CommonKeyCount to index the language array. Example: ID.About_Title is 14,
            // so it reads position 0, "About Vokabel" in Strings_en. The highest ID, 330, reads
            // position 316, the last of the LanguageKeyCount (317) entries. An ID above 330 throws
            // IndexOutOfRangeException. A negative ID passes the test above and then throws on
            // CommonStrings.
            id -= CommonKeyCount;

            string s;
            // Only a null entry falls back to the English text in DefaultLangagueSet; any other
            // value is shown as it is. The fallback reads the same position from the default
            // array, so both arrays need the same length. A language array shorter than the ID
            // range throws IndexOutOfRangeException here instead of falling back.
            if (languageSet.Strings[id] != null)
                s = languageSet.Strings[id];
            else
                s = DefaultLangagueSet.Strings[id];

            // Mnemonic removal only ever reaches language-specific texts. A null read from the
            // default array is passed through as null, and the null check keeps RemoveMnemonics
            // from being called with it.
            if (s != null && removeMnemonics)
                return RemoveMnemonics(s);

            return s;
        }

        /// <summary>
        /// Get a string in the active language.
        /// </summary>
        public string GetString(int id, bool removeMnemonics)
        {
            // This overload ignores Settings.AutoRemoveMnemonics; the caller decides per call.
            return GetString(this.ActiveLanguageSet, id, removeMnemonics);
        }

        /// <summary>
        /// Get a string in the active language.
        /// </summary>
        public string GetString(int id)
        {
            // All text properties use this overload. Whether underscores are removed follows the
            // shared Settings.AutoRemoveMnemonics flag at the moment of reading.
            return GetString(this.ActiveLanguageSet, id, Settings.AutoRemoveMnemonics);
        }

        /// <summary>
        /// Remove the first mnemonic marker from a string.
        /// </summary>
        public static string RemoveMnemonics(string s)
        {
            // Only the first underscore is examined. If it is not followed by a letter or digit,
            // the string comes back unchanged even when a later underscore would qualify; "a_ b_c"
            // stays as it is. A string without an underscore is returned as given. A null argument
            // throws NullReferenceException, which is why GetString checks for null before
            // calling.
            int pos = s.IndexOf('_');
            // The bounds test keeps a trailing underscore in place, so "Save_" is returned
            // unchanged. char.IsLetterOrDigit accepts non-ASCII letters and digits: "_Öppna"
            // becomes "Öppna" and "Header _1:" becomes "Header 1:". Only one character is removed,
            // so "_a_b" becomes "a_b".
            if (pos >= 0 && pos + 1 < s.Length && char.IsLetterOrDigit(s[pos + 1]))
                return s.Remove(pos, 1);

            return s;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property name is a binding path and is also the name NotifyAllPropertiesChanged
        /// announces, so renaming a property breaks bindings that use the old name. Every read
        /// looks the text up again in the active set; nothing is cached. IDs 0 to 13, from this
        /// property through Support_InstallLanguagePackLink, come from CommonStrings and keep any
        /// underscore whatever the flag says.
        /// </summary>
        public string About_Homepage_Url { get { return this.GetString(ID.About_Homepage_Url); } }
        public string About_Support_Email { get { return this.GetString(ID.About_Support_Email); } }
        public string AppName { get { return this.GetString(ID.AppName); } }
        public string DefaultFileFormat { get { return this.GetString(ID.DefaultFileFormat); } }
        public string EditorWindowTitleWithFile { get { return this.GetString(ID.EditorWindowTitleWithFile); } }
        public string ExtensionTxt { get { return this.GetString(ID.ExtensionTxt); } }
        public string ExtensionVokabelGls { get { return this.GetString(ID.ExtensionVokabelGls); } }
        public string SharePropertyDescriptionLine0 { get { return this.GetString(ID.SharePropertyDescriptionLine0); } }
        public string SharePropertyDescriptionLine1Author { get { return this.GetString(ID.SharePropertyDescriptionLine1Author); } }
        public string SharePropertyDescriptionLine2Comment { get { return this.GetString(ID.SharePropertyDescriptionLine2Comment); } }
        public string SharePropertyTitle { get { return this.GetString(ID.SharePropertyTitle); } }
        public string SharePropertyTitleWithComment { get { return this.GetString(ID.SharePropertyTitleWithComment); } }
        public string SpeechSetting_VoiceFormat { get { return this.GetString(ID.SpeechSetting_VoiceFormat); } }
        public string Support_InstallLanguagePackLink { get { return this.GetString(ID.Support_InstallLanguagePackLink); } }
        /// <summary>
        /// This is the first language-specific ID, 14, read from position 0 of the active language
        /// array.
        /// </summary>
        public string About_Title { get { return this.GetString(ID.About_Title); } }
        public string CharmMenu_About { get { return this.GetString(ID.CharmMenu_About); } }
        public string CharmMenu_DocumentSettings { get { return this.GetString(ID.CharmMenu_DocumentSettings); } }
        public string CharmMenu_QuizSettings { get { return this.GetString(ID.CharmMenu_QuizSettings); } }
        public string CharmMenu_Settings { get { return this.GetString(ID.CharmMenu_Settings); } }
        public string DefaultSetting_Language0 { get { return this.GetString(ID.DefaultSetting_Language0); } }
        public string DefaultSetting_Language1 { get { return this.GetString(ID.DefaultSetting_Language1); } }
        public string Editor_Dialog_Question_Save_Title { get { return this.GetString(ID.Editor_Dialog_Question_Save_Title); } }
        /// <summary>
        /// This text and the next differ only in the letter marked as mnemonic ("_Speech settings"
        /// and "S_peech settings"). Two controls can therefore carry distinct access keys. With
        /// mnemonic removal both read "Speech settings".
        /// </summary>
        public string DocumentSettings_SpeechSettings0 { get { return this.GetString(ID.DocumentSettings_SpeechSettings0); } }
        public string DocumentSettings_SpeechSettings1 { get { return this.GetString(ID.DocumentSettings_SpeechSettings1); } }
        public string Editor_BusyMode_Idle { get { return this.GetString(ID.Editor_BusyMode_Idle); } }
        public string Editor_BusyMode_Reading { get { return this.GetString(ID.Editor_BusyMode_Reading); } }
        public string Editor_BusyMode_Saving { get { return this.GetString(ID.Editor_BusyMode_Saving); } }
        public string Editor_Group_Organize_CommandDocumentProperties { get { return this.GetString(ID.Editor_Group_Organize_CommandDocumentProperties); } }
        public string Editor_Group_Clipboard_CommandCopy { get { return this.GetString(ID.Editor_Group_Clipboard_CommandCopy); } }
        public string Editor_Group_Clipboard_CommandCut { get { return this.GetString(ID.Editor_Group_Clipboard_CommandCut); } }
        public string Editor_Group_Clipboard_CommandDelete { get { return this.GetString(ID.Editor_Group_Clipboard_CommandDelete); } }
        public string Editor_Group_Organize_CommandMoveDown { get { return this.GetString(ID.Editor_Group_Organize_CommandMoveDown); } }
        public string Editor_Group_Organize_CommandMoveUp { get { return this.GetString(ID.Editor_Group_Organize_CommandMoveUp); } }
        public string Editor_Group_Clipboard_CommandPaste { get { return this.GetString(ID.Editor_Group_Clipboard_CommandPaste); } }
        public string Editor_Group_Edit__Title { get { return this.GetString(ID.Editor_Group_Edit__Title); } }
        public string Editor_Group_File_CommandExit { get { return this.GetString(ID.Editor_Group_File_CommandExit); } }
        public string Editor_Group_File_CommandNew { get { return this.GetString(ID.Editor_Group_File_CommandNew); } }
        public string Editor_Group_File_CommandOpen { get { return this.GetString(ID.Editor_Group_File_CommandOpen); } }
        public string Editor_Group_File_CommandSave { get { return this.GetString(ID.Editor_Group_File_CommandSave); } }
        public string Editor_Group_File_CommandSaveAs { get { return this.GetString(ID.Editor_Group_File_CommandSaveAs); } }
        public string Editor_Group_File__Title { get { return this.GetString(ID.Editor_Group_File__Title); } }
        public string Editor_Group_File_CommandAbout { get { return this.GetString(ID.Editor_Group_File_CommandAbout); } }
        public string Editor_Group_Quiz_CommandQuizSettings { get { return this.GetString(ID.Editor_Group_Quiz_CommandQuizSettings); } }
        public string Editor_Group_File_CommandSettings { get { return this.GetString(ID.Editor_Group_File_CommandSettings); } }
        public string Editor_Group_Edit_CommandRedo { get { return this.GetString(ID.Editor_Group_Edit_CommandRedo); } }
        public string Editor_Group_Quiz_CommandNormal { get { return this.GetString(ID.Editor_Group_Quiz_CommandNormal); } }
        public string Editor_Group_Edit_CommandUndo { get { return this.GetString(ID.Editor_Group_Edit_CommandUndo); } }
        /// <summary>
        /// {0} and {1} are separated by two System.Environment.NewLine breaks built into the text,
        /// so the message shows a blank line between the file name sentence and the error message.
        /// </summary>
        public string Editor_Dialog_File_Open_ErrorMessage { get { return this.GetString(ID.Editor_Dialog_File_Open_ErrorMessage); } }
        public string Editor_Dialog_File_Open_ErrorTitle { get { return this.GetString(ID.Editor_Dialog_File_Open_ErrorTitle); } }
        /// <summary>
        /// This has the same two-placeholder layout with two line breaks as the open error, in
        /// every language.
        /// </summary>
        public string Editor_Dialog_File_Save_ErrorMessage { get { return this.GetString(ID.Editor_Dialog_File_Save_ErrorMessage); } }
        public string Editor_Dialog_File_Save_ErrorMessageAndContinue { get { return this.GetString(ID.Editor_Dialog_File_Save_ErrorMessageAndContinue); } }
        public string Editor_Dialog_File_Save_ErrorTitle { get { return this.GetString(ID.Editor_Dialog_File_Save_ErrorTitle); } }
        public string Editor_Dialog_Question_Save { get { return this.GetString(ID.Editor_Dialog_Question_Save); } }
        public string Editor_Dialog_File_Open_OpenButton { get { return this.GetString(ID.Editor_Dialog_File_Open_OpenButton); } }
        public string Editor_Dialog_File_Open_Title { get { return this.GetString(ID.Editor_Dialog_File_Open_Title); } }
        public string Editor_Dialog_File_Save_SaveButton { get { return this.GetString(ID.Editor_Dialog_File_Save_SaveButton); } }
        public string Editor_Dialog_File_Save_Title { get { return this.GetString(ID.Editor_Dialog_File_Save_Title); } }
        public string Editor_Dialog_File_Type_All { get { return this.GetString(ID.Editor_Dialog_File_Type_All); } }
        public string Editor_Dialog_File_Type_TextFile { get { return this.GetString(ID.Editor_Dialog_File_Type_TextFile); } }
        public string Editor_Dialog_File_Type_VokabelFile { get { return this.GetString(ID.Editor_Dialog_File_Type_VokabelFile); } }
        public string Editor_List_Column_HeaderNote { get { return this.GetString(ID.Editor_List_Column_HeaderNote); } }
        public string Editor_Group_Clipboard__Title { get { return this.GetString(ID.Editor_Group_Clipboard__Title); } }
        public string Editor_Group_Organize__Title { get { return this.GetString(ID.Editor_Group_Organize__Title); } }
        public string Editor_Group_Quiz__Title { get { return this.GetString(ID.Editor_Group_Quiz__Title); } }
        public string Editor_Group_File_RecentFilesLabel { get { return this.GetString(ID.Editor_Group_File_RecentFilesLabel); } }
        public string EditorRibbonTabStart { get { return this.GetString(ID.EditorRibbonTabStart); } }
        public string EditorShareError { get { return this.GetString(ID.EditorShareError); } }
        public string Editor_Header_Author { get { return this.GetString(ID.Editor_Header_Author); } }
        public string Editor_Header_Comment { get { return this.GetString(ID.Editor_Header_Comment); } }
        public string Editor_Header_Label1 { get { return this.GetString(ID.Editor_Header_Label1); } }
        public string Editor_Header_Label2 { get { return this.GetString(ID.Editor_Header_Label2); } }
        public string Editor_Header_Title { get { return this.GetString(ID.Editor_Header_Title); } }
        public string GeneralButtonCancel { get { return this.GetString(ID.GeneralButtonCancel); } }
        public string GeneralButtonNo { get { return this.GetString(ID.GeneralButtonNo); } }
        public string GeneralButtonOK { get { return this.GetString(ID.GeneralButtonOK); } }
        public string GeneralButtonYes { get { return this.GetString(ID.GeneralButtonYes); } }
        public string GeneralCommandCancel { get { return this.GetString(ID.GeneralCommandCancel); } }
        public string GeneralCommandOK { get { return this.GetString(ID.GeneralCommandOK); } }
        public string Start_CreateFile { get { return this.GetString(ID.Start_CreateFile); } }
        public string Start_Group_NewOpen { get { return this.GetString(ID.Start_Group_NewOpen); } }
        public string Start_Group_OpenRecent { get { return this.GetString(ID.Start_Group_OpenRecent); } }
        public string Start_OpenFile { get { return this.GetString(ID.Start_OpenFile); } }
        public string Start_OpenFileName { get { return this.GetString(ID.Start_OpenFileName); } }
        public string QuizSettings_Correction_CharacterCheck { get { return this.GetString(ID.QuizSettings_Correction_CharacterCheck); } }
        public string QuizSettings_Correction_CharacterCheck_All { get { return this.GetString(ID.QuizSettings_Correction_CharacterCheck_All); } }
        public string QuizSettings_Correction_CharacterCheck_LetterAndSpaces { get { return this.GetString(ID.QuizSettings_Correction_CharacterCheck_LetterAndSpaces); } }
        public string QuizSettings_Correction_CharacterCheck_OnlyLetters { get { return this.GetString(ID.QuizSettings_Correction_CharacterCheck_OnlyLetters); } }
        public string QuizSettings_Correction_CheckCase { get { return this.GetString(ID.QuizSettings_Correction_CheckCase); } }
        public string QuizSettings_Correction_SeveralAnswers { get { return this.GetString(ID.QuizSettings_Correction_SeveralAnswers); } }
        public string QuizSettings_Correction_SeveralAnswers_AllAnswersRequired { get { return this.GetString(ID.QuizSettings_Correction_SeveralAnswers_AllAnswersRequired); } }
        public string QuizSettings_Correction_SeveralAnswers_OneIsEnough { get { return this.GetString(ID.QuizSettings_Correction_SeveralAnswers_OneIsEnough); } }
        public string QuizSettings_Correction_SeveralAnswers_OneIsEnoughShowAnswer { get { return this.GetString(ID.QuizSettings_Correction_SeveralAnswers_OneIsEnoughShowAnswer); } }
        public string QuizSettings_Correction_ShowAnswerIfWrong { get { return this.GetString(ID.QuizSettings_Correction_ShowAnswerIfWrong); } }
        public string QuizSettings_Correction_SoundIfRight { get { return this.GetString(ID.QuizSettings_Correction_SoundIfRight); } }
        public string QuizSettings_Correction_SoundIfWrong { get { return this.GetString(ID.QuizSettings_Correction_SoundIfWrong); } }
        public string QuizSettings_Correction_Title { get { return this.GetString(ID.QuizSettings_Correction_Title); } }
        public string QuizSettings_Quiz_Flags { get { return this.GetString(ID.QuizSettings_Quiz_Flags); } }
        public string QuizSettings_Quiz_Flags_Always { get { return this.GetString(ID.QuizSettings_Quiz_Flags_Always); } }
        public string QuizSettings_Quiz_Flags_Never { get { return this.GetString(ID.QuizSettings_Quiz_Flags_Never); } }
        /// <summary>
        /// The spacing around the percent sign is part of each translation. Formatting with 50
        /// gives "50 %" in English and "50%" in German.
        /// </summary>
        public string QuizSettings_Quiz_Flags_XPercent { get { return this.GetString(ID.QuizSettings_Quiz_Flags_XPercent); } }
        public string QuizSettings_Quiz_NumberOfQuestions { get { return this.GetString(ID.QuizSettings_Quiz_NumberOfQuestions); } }
        public string QuizSettings_Quiz_NumberOfQuiz { get { return this.GetString(ID.QuizSettings_Quiz_NumberOfQuiz); } }
        public string QuizSettings_Quiz_Order { get { return this.GetString(ID.QuizSettings_Quiz_Order); } }
        public string QuizSettings_Quiz_Order_Backward { get { return this.GetString(ID.QuizSettings_Quiz_Order_Backward); } }
        public string QuizSettings_Quiz_Order_Random { get { return this.GetString(ID.QuizSettings_Quiz_Order_Random); } }
        public string QuizSettings_Quiz_Order_Straight { get { return this.GetString(ID.QuizSettings_Quiz_Order_Straight); } }
        public string QuizSettings_Quiz_Requiz { get { return this.GetString(ID.QuizSettings_Quiz_Requiz); } }
        public string QuizSettings_Quiz_Requiz_AfterEachQuiz { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_AfterEachQuiz); } }
        public string QuizSettings_Quiz_Requiz_AfterEachQuiz_Max1 { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max1); } }
        public string QuizSettings_Quiz_Requiz_AfterEachQuiz_Max2 { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max2); } }
        public string QuizSettings_Quiz_Requiz_AfterEachQuiz_Max3 { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max3); } }
        public string QuizSettings_Quiz_Requiz_AskImmediately { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_AskImmediately); } }
        public string QuizSettings_Quiz_Requiz_Never { get { return this.GetString(ID.QuizSettings_Quiz_Requiz_Never); } }
        public string QuizSettings_Quiz_Result { get { return this.GetString(ID.QuizSettings_Quiz_Result); } }
        public string QuizSettings_Quiz_Result_FlagIfRight { get { return this.GetString(ID.QuizSettings_Quiz_Result_FlagIfRight); } }
        public string QuizSettings_Quiz_Result_FlagIfWrong { get { return this.GetString(ID.QuizSettings_Quiz_Result_FlagIfWrong); } }
        public string QuizSettings_Quiz_Title { get { return this.GetString(ID.QuizSettings_Quiz_Title); } }
        public string QuizSettings_Title { get { return this.GetString(ID.QuizSettings_Title); } }
        public string Quiz_Answer { get { return this.GetString(ID.Quiz_Answer); } }
        public string Quiz_General_Dialog_Right_But_Synonyms_Message { get { return this.GetString(ID.Quiz_General_Dialog_Right_But_Synonyms_Message); } }
        public string Quiz_General_Dialog_Right_But_Synonyms_Title { get { return this.GetString(ID.Quiz_General_Dialog_Right_But_Synonyms_Title); } }
        public string Quiz_General_Dialog_Wrong_Message { get { return this.GetString(ID.Quiz_General_Dialog_Wrong_Message); } }
        public string Quiz_General_Dialog_Wrong_Title { get { return this.GetString(ID.Quiz_General_Dialog_Wrong_Title); } }
        public string Quiz_General_Multiple_Answer_Status_No_Answers { get { return this.GetString(ID.Quiz_General_Multiple_Answer_Status_No_Answers); } }
        public string Quiz_General_Multiple_Answer_Status_Some_Answers { get { return this.GetString(ID.Quiz_General_Multiple_Answer_Status_Some_Answers); } }
        public string Quiz_Quit_Dialog_Warning_Message { get { return this.GetString(ID.Quiz_Quit_Dialog_Warning_Message); } }
        public string Quiz_Quit_Dialog_Warning_Title { get { return this.GetString(ID.Quiz_Quit_Dialog_Warning_Title); } }
        /// <summary>
        /// The text holds placeholders {0} to {4}. Formatting it with string.Format and fewer than
        /// five arguments throws FormatException.
        /// </summary>
        public string Quiz_Status_Progress { get { return this.GetString(ID.Quiz_Status_Progress); } }
        public string Quiz_Status_Progress_Requiz { get { return this.GetString(ID.Quiz_Status_Progress_Requiz); } }
        public string Quiz_Status_Progress_Requiz_Infinite { get { return this.GetString(ID.Quiz_Status_Progress_Requiz_Infinite); } }
        public string Quiz_Title { get { return this.GetString(ID.Quiz_Title); } }
        public string Result_List_Column_Result { get { return this.GetString(ID.Result_List_Column_Result); } }
        public string Result_Title { get { return this.GetString(ID.Result_Title); } }
        public string SettingsClearRecent { get { return this.GetString(ID.SettingsClearRecent); } }
        public string SettingsDialogClearRecentMessage { get { return this.GetString(ID.SettingsDialogClearRecentMessage); } }
        public string SettingsDialogClearRecentTitle { get { return this.GetString(ID.SettingsDialogClearRecentTitle); } }
        public string SettingsLanguageAuto { get { return this.GetString(ID.SettingsLanguageAuto); } }
        public string SettingsLanguageLabel { get { return this.GetString(ID.SettingsLanguageLabel); } }
        public string Settings_Title { get { return this.GetString(ID.Settings_Title); } }
        public string SpeechSettings_DefaultSampleText { get { return this.GetString(ID.SpeechSettings_DefaultSampleText); } }
        public string SpeechSettings_NoVoice { get { return this.GetString(ID.SpeechSettings_NoVoice); } }
        public string SpeechSettings_PlayTest { get { return this.GetString(ID.SpeechSettings_PlayTest); } }
        public string SpeechSettings_Speed { get { return this.GetString(ID.SpeechSettings_Speed); } }
        public string SpeechSettings_Speed_ExstremelyFast { get { return this.GetString(ID.SpeechSettings_Speed_ExstremelyFast); } }
        public string SpeechSettings_Speed_ExstremeSlow { get { return this.GetString(ID.SpeechSettings_Speed_ExstremeSlow); } }
        public string SpeechSettings_Speed_Fast { get { return this.GetString(ID.SpeechSettings_Speed_Fast); } }
        public string SpeechSettings_Speed_Normal { get { return this.GetString(ID.SpeechSettings_Speed_Normal); } }
        public string SpeechSettings_Speed_Slow { get { return this.GetString(ID.SpeechSettings_Speed_Slow); } }
        public string SpeechSettings_Speed_VeryFast { get { return this.GetString(ID.SpeechSettings_Speed_VeryFast); } }
        public string SpeechSettings_Speed_VerySlow { get { return this.GetString(ID.SpeechSettings_Speed_VerySlow); } }
        public string SpeechSettings_TestText { get { return this.GetString(ID.SpeechSettings_TestText); } }
        public string SpeechSettings_Title { get { return this.GetString(ID.SpeechSettings_Title); } }
        public string SpeechSettings_Voice { get { return this.GetString(ID.SpeechSettings_Voice); } }
        public string SpeechSettings_Volume { get { return this.GetString(ID.SpeechSettings_Volume); } }
        public string QuizSettings_Speech_SpeechBrackets { get { return this.GetString(ID.QuizSettings_Speech_SpeechBrackets); } }
        public string QuizSettings_Speech_SpeechMode { get { return this.GetString(ID.QuizSettings_Speech_SpeechMode); } }
        public string QuizSettings_Speech_SpeechMode_Answer { get { return this.GetString(ID.QuizSettings_Speech_SpeechMode_Answer); } }
        public string QuizSettings_Speech_SpeechMode_None { get { return this.GetString(ID.QuizSettings_Speech_SpeechMode_None); } }
        public string QuizSettings_Speech_SpeechMode_Question { get { return this.GetString(ID.QuizSettings_Speech_SpeechMode_Question); } }
        public string QuizSettings_Speech_Title { get { return this.GetString(ID.QuizSettings_Speech_Title); } }
        public string Editor_Group_Quiz_CommandSwapLanguageOrder { get { return this.GetString(ID.Editor_Group_Quiz_CommandSwapLanguageOrder); } }
        public string Editor_Group_Stars__Title { get { return this.GetString(ID.Editor_Group_Stars__Title); } }
        public string Editor_Group_Stars_CommandStarsClear { get { return this.GetString(ID.Editor_Group_Stars_CommandStarsClear); } }
        public string Editor_Group_Stars_CommandSet { get { return this.GetString(ID.Editor_Group_Stars_CommandSet); } }
        public string Editor_Group_Stars_CommandToggle { get { return this.GetString(ID.Editor_Group_Stars_CommandToggle); } }
        public string Editor_Group_Clipboard_CommandCopyAll { get { return this.GetString(ID.Editor_Group_Clipboard_CommandCopyAll); } }
        public string Editor_Group_Organize_CommandSwapLanguageData { get { return this.GetString(ID.Editor_Group_Organize_CommandSwapLanguageData); } }
        public string SoftwareUpdateCheck_Command_Cancel { get { return this.GetString(ID.SoftwareUpdateCheck_Command_Cancel); } }
        public string SoftwareUpdateCheck_Command_Check { get { return this.GetString(ID.SoftwareUpdateCheck_Command_Check); } }
        public string SoftwareUpdateCheck_Ribbon_Header { get { return this.GetString(ID.SoftwareUpdateCheck_Ribbon_Header); } }
        public string SoftwareUpdateCheck_Status_CheckFailed { get { return this.GetString(ID.SoftwareUpdateCheck_Status_CheckFailed); } }
        public string SoftwareUpdateCheck_Status_Checking { get { return this.GetString(ID.SoftwareUpdateCheck_Status_Checking); } }
        public string SoftwareUpdateCheck_Status_UpdateFound { get { return this.GetString(ID.SoftwareUpdateCheck_Status_UpdateFound); } }
        public string SoftwareUpdateCheck_Status_UpToDate { get { return this.GetString(ID.SoftwareUpdateCheck_Status_UpToDate); } }
        public string Settings_UpdateCheck { get { return this.GetString(ID.Settings_UpdateCheck); } }
        public string Settings_UpdateCheck_Never { get { return this.GetString(ID.Settings_UpdateCheck_Never); } }
        public string Settings_UpdateCheck_OncePerDay { get { return this.GetString(ID.Settings_UpdateCheck_OncePerDay); } }
        public string Settings_UpdateCheck_OncePerMonth { get { return this.GetString(ID.Settings_UpdateCheck_OncePerMonth); } }
        public string Settings_UpdateCheck_OncePerWeek { get { return this.GetString(ID.Settings_UpdateCheck_OncePerWeek); } }
        public string Editor_Group_Organize_CommandImport { get { return this.GetString(ID.Editor_Group_Organize_CommandImport); } }
        public string Import_Add { get { return this.GetString(ID.Import_Add); } }
        public string Import_Cancel { get { return this.GetString(ID.Import_Cancel); } }
        public string Import_Import { get { return this.GetString(ID.Import_Import); } }
        public string Import_OK { get { return this.GetString(ID.Import_OK); } }
        public string Import_RemoveStars { get { return this.GetString(ID.Import_RemoveStars); } }
        public string Import_Title { get { return this.GetString(ID.Import_Title); } }
        public string Import_Status_DuplicateCount { get { return this.GetString(ID.Import_Status_DuplicateCount); } }
        public string Import_Status_FileCount { get { return this.GetString(ID.Import_Status_FileCount); } }
        public string Import_Status_NewWordCount { get { return this.GetString(ID.Import_Status_NewWordCount); } }
        public string Import_FileDialog_OpenButton { get { return this.GetString(ID.Import_FileDialog_OpenButton); } }
        public string Import_FileDialog_OpenTitle { get { return this.GetString(ID.Import_FileDialog_OpenTitle); } }
        public string Result_Section_Details { get { return this.GetString(ID.Result_Section_Details); } }
        public string Result_Section_Overview { get { return this.GetString(ID.Result_Section_Overview); } }
        public string Editor_Group_File_CommandOpenExample { get { return this.GetString(ID.Editor_Group_File_CommandOpenExample); } }
        public string OpenExample_State_FetchingFileList { get { return this.GetString(ID.OpenExample_State_FetchingFileList); } }
        public string OpenExample_Title { get { return this.GetString(ID.OpenExample_Title); } }
        public string Start_OpenExample { get { return this.GetString(ID.Start_OpenExample); } }
        public string OpenExample_State_FetchingFileListFailed { get { return this.GetString(ID.OpenExample_State_FetchingFileListFailed); } }
        public string OpenExample_State_FetchingSingleFile { get { return this.GetString(ID.OpenExample_State_FetchingSingleFile); } }
        public string OpenExample_Open { get { return this.GetString(ID.OpenExample_Open); } }
        public string OpenExample_Save { get { return this.GetString(ID.OpenExample_Save); } }
        public string OpenExample_SaveWarning { get { return this.GetString(ID.OpenExample_SaveWarning); } }
        public string OpenExample_SelectedFileToDownload { get { return this.GetString(ID.OpenExample_SelectedFileToDownload); } }
        public string OpenExample_Filter { get { return this.GetString(ID.OpenExample_Filter); } }
        public string OpenExample_FilterHint { get { return this.GetString(ID.OpenExample_FilterHint); } }
        /// <summary>
        /// The three word-count texts cover several, none and one question. Only this one carries a
        /// placeholder, so formatting None or One with a count changes nothing.
        /// </summary>
        public string General_WordCount_Multi { get { return this.GetString(ID.General_WordCount_Multi); } }
        public string General_WordCount_None { get { return this.GetString(ID.General_WordCount_None); } }
        public string General_WordCount_One { get { return this.GetString(ID.General_WordCount_One); } }
        public string OpenExample_FileListCount_Multi { get { return this.GetString(ID.OpenExample_FileListCount_Multi); } }
        public string OpenExample_FileListCount_None { get { return this.GetString(ID.OpenExample_FileListCount_None); } }
        public string OpenExample_FileListCount_One { get { return this.GetString(ID.OpenExample_FileListCount_One); } }
        public string Settings_UseLiveTiles { get { return this.GetString(ID.Settings_UseLiveTiles); } }
        public string Settings_UseLiveTiles_Info { get { return this.GetString(ID.Settings_UseLiveTiles_Info); } }
        public string LanguageCodes { get { return this.GetString(ID.LanguageCodes); } }
        public string OpenExample_State_FetchingFileUpdateNeeded { get { return this.GetString(ID.OpenExample_State_FetchingFileUpdateNeeded); } }
        public string Result_Summary_AllRight { get { return this.GetString(ID.Result_Summary_AllRight); } }
        public string Result_Summary_AllWrong { get { return this.GetString(ID.Result_Summary_AllWrong); } }
        public string Result_Summary_SomeRight { get { return this.GetString(ID.Result_Summary_SomeRight); } }
        public string Editor_ListHeaderNumber { get { return this.GetString(ID.Editor_ListHeaderNumber); } }
        public string Editor_ListButtonAddSynonym { get { return this.GetString(ID.Editor_ListButtonAddSynonym); } }
        public string EditorCommandMore { get { return this.GetString(ID.EditorCommandMore); } }
        public string SettingsLanguage_InstallLanguagePack_Instruction { get { return this.GetString(ID.SettingsLanguage_InstallLanguagePack_Instruction); } }
        public string SettingsLanguage_InstallLanguagePack_LinkText { get { return this.GetString(ID.SettingsLanguage_InstallLanguagePack_LinkText); } }
        public string SettingsLanguage_InstallLanguagePack_Windows8Note { get { return this.GetString(ID.SettingsLanguage_InstallLanguagePack_Windows8Note); } }
        public string About_Homepage { get { return this.GetString(ID.About_Homepage); } }
        public string About_Support { get { return this.GetString(ID.About_Support); } }
        public string About_VersionInfo { get { return this.GetString(ID.About_VersionInfo); } }
        public string DocumentSettings_UseSpellChecking { get { return this.GetString(ID.DocumentSettings_UseSpellChecking); } }
        public string Settings_EnableSynonyms { get { return this.GetString(ID.Settings_EnableSynonyms); } }
        public string Settings_EnableSynonymsDescription { get { return this.GetString(ID.Settings_EnableSynonymsDescription); } }
        public string DocumentSettings_SpellCheckingNote { get { return this.GetString(ID.DocumentSettings_SpellCheckingNote); } }
        public string Tips_Tip_01 { get { return this.GetString(ID.Tips_Tip_01); } }
        public string Tips_Tip_02_WindowsStore { get { return this.GetString(ID.Tips_Tip_02_WindowsStore); } }
        public string Tips_Tip_03 { get { return this.GetString(ID.Tips_Tip_03); } }
        public string Tips_Tip_04 { get { return this.GetString(ID.Tips_Tip_04); } }
        public string Tips_Tip_05 { get { return this.GetString(ID.Tips_Tip_05); } }
        public string Tips_Tip_Title { get { return this.GetString(ID.Tips_Tip_Title); } }
        public string CharmMenu_PrivacyPolicy { get { return this.GetString(ID.CharmMenu_PrivacyPolicy); } }
        public string Settings_Header_Edit { get { return this.GetString(ID.Settings_Header_Edit); } }
        public string Settings_Header_General { get { return this.GetString(ID.Settings_Header_General); } }
        public string Settings_Header_LivePanel { get { return this.GetString(ID.Settings_Header_LivePanel); } }
        public string Settings_Header_Start { get { return this.GetString(ID.Settings_Header_Start); } }
        public string Settings_ShowTips { get { return this.GetString(ID.Settings_ShowTips); } }
        public string About_Info_WindowsStore { get { return this.GetString(ID.About_Info_WindowsStore); } }
        public string About_Info_Desktop { get { return this.GetString(ID.About_Info_Desktop); } }
        public string Editor_Group_Quiz_CommandFlashCard { get { return this.GetString(ID.Editor_Group_Quiz_CommandFlashCard); } }
        public string Quiz_Flashcard_AnswerRight { get { return this.GetString(ID.Quiz_Flashcard_AnswerRight); } }
        public string Quiz_Flashcard_AnswerWrong { get { return this.GetString(ID.Quiz_Flashcard_AnswerWrong); } }
        public string Quiz_Flashcard_Title { get { return this.GetString(ID.Quiz_Flashcard_Title); } }
        public string Quiz_Flashcard_Turn { get { return this.GetString(ID.Quiz_Flashcard_Turn); } }
        public string Editor_Group_Quiz_CommandLearning { get { return this.GetString(ID.Editor_Group_Quiz_CommandLearning); } }
        public string DocumentSettings_Miscellaneous { get { return this.GetString(ID.DocumentSettings_Miscellaneous); } }
        public string DocumentSettings_UseSpellCheckingOnNote { get { return this.GetString(ID.DocumentSettings_UseSpellCheckingOnNote); } }
        public string Editor_UpdateNotificationField_ClickToDownload { get { return this.GetString(ID.Editor_UpdateNotificationField_ClickToDownload); } }
        public string Editor_UpdateNotificationField_NewVersionFound { get { return this.GetString(ID.Editor_UpdateNotificationField_NewVersionFound); } }
        public string Editor_Header_RecentFiles { get { return this.GetString(ID.Editor_Header_RecentFiles); } }
        public string Editor_Ribbon_KeyTip_File { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File); } }
        public string Editor_Ribbon_KeyTip_File_About { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_About); } }
        public string Editor_Ribbon_KeyTip_File_Exit { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_Exit); } }
        public string Editor_Ribbon_KeyTip_File_New { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_New); } }
        public string Editor_Ribbon_KeyTip_File_Open { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_Open); } }
        public string Editor_Ribbon_KeyTip_File_OpenExample { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_OpenExample); } }
        public string Editor_Ribbon_KeyTip_File_Save { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_Save); } }
        public string Editor_Ribbon_KeyTip_File_SaveAs { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_SaveAs); } }
        public string Editor_Ribbon_KeyTip_File_Settings { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_Settings); } }
        public string Editor_Ribbon_KeyTip_Start { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start); } }
        public string Editor_Ribbon_KeyTip_Start_Clipboard_Copy { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Clipboard_Copy); } }
        public string Editor_Ribbon_KeyTip_Start_Clipboard_Cut { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Clipboard_Cut); } }
        public string Editor_Ribbon_KeyTip_Start_Clipboard_Paste { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Clipboard_Paste); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_Delete { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_Delete); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_DocumentProperties { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_DocumentProperties); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_Import { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_Import); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_MoveDown { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_MoveDown); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_MoveUp { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_MoveUp); } }
        public string Editor_Ribbon_KeyTip_Start_Organize_Swap { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Organize_Swap); } }
        public string Editor_Ribbon_KeyTip_Start_Stars_Clear { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Stars_Clear); } }
        public string Editor_Ribbon_KeyTip_Start_Stars_Set { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Stars_Set); } }
        public string Editor_Ribbon_KeyTip_Start_Stars_Toggle { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Stars_Toggle); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_1 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_1); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_2 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_2); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_3 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_3); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_Settings { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_Settings); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_SwapDirection { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_SwapDirection); } }
        public string Settings_AutoOpenLastUsedFile { get { return this.GetString(ID.Settings_AutoOpenLastUsedFile); } }
        public string Editor_Group_Quiz_CommandHangman { get { return this.GetString(ID.Editor_Group_Quiz_CommandHangman); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_4 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_4); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_5 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_5); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_6 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_6); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_7 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_7); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_8 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_8); } }
        public string Editor_Ribbon_KeyTip_Start_Quiz_9 { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Quiz_9); } }
        public string Editor_Group_Clipboard_CommandPasteAll { get { return this.GetString(ID.Editor_Group_Clipboard_CommandPasteAll); } }
        public string Tips_Close_Tooltip { get { return this.GetString(ID.Tips_Close_Tooltip); } }
        public string Tips_NextTip_Tooltip { get { return this.GetString(ID.Tips_NextTip_Tooltip); } }
        public string Settings_ShowTipsOnStart { get { return this.GetString(ID.Settings_ShowTipsOnStart); } }
        public string Tips_Tip_02_Desktop { get { return this.GetString(ID.Tips_Tip_02_Desktop); } }
        public string Import_List_Column_Filename { get { return this.GetString(ID.Import_List_Column_Filename); } }
        public string Editor_List_Title { get { return this.GetString(ID.Editor_List_Title); } }
        public string Editor_Group_Quiz_CommandFlashCard_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandFlashCard_Description); } }
        public string Editor_Group_Quiz_CommandHangman_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandHangman_Description); } }
        public string Editor_Group_Quiz_CommandLearning_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandLearning_Description); } }
        public string Editor_Group_Quiz_CommandNormal_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandNormal_Description); } }
        public string Editor_Group_Quiz_CommandQuizSettings_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandQuizSettings_Description); } }
        public string Editor_Group_Quiz_CommandAnagram { get { return this.GetString(ID.Editor_Group_Quiz_CommandAnagram); } }
        public string Editor_Group_Quiz_CommandAnagram_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandAnagram_Description); } }
        public string Editor_Group_Quiz_CommandQuizOrder { get { return this.GetString(ID.Editor_Group_Quiz_CommandQuizOrder); } }
        public string Editor_Ribbon_KeyTip_Start_Edit_Redo { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Edit_Redo); } }
        public string Editor_Ribbon_KeyTip_Start_Edit_Undo { get { return this.GetString(ID.Editor_Ribbon_KeyTip_Start_Edit_Undo); } }
        public string About_Section_About { get { return this.GetString(ID.About_Section_About); } }
        public string About_Section_Credits { get { return this.GetString(ID.About_Section_Credits); } }
        public string Tips_Tip_02_WindowsPhone { get { return this.GetString(ID.Tips_Tip_02_WindowsPhone); } }
        public string About_Credits_Fluent { get { return this.GetString(ID.About_Credits_Fluent); } }
        public string About_Translator_List_Column_Language { get { return this.GetString(ID.About_Translator_List_Column_Language); } }
        public string About_Translator_List_Column_Translator { get { return this.GetString(ID.About_Translator_List_Column_Translator); } }
        public string About_Translator_HowTo { get { return this.GetString(ID.About_Translator_HowTo); } }
        public string About_Translator_Info { get { return this.GetString(ID.About_Translator_Info); } }
        public string _Translator_Name { get { return this.GetString(ID._Translator_Name); } }
        public string About_Section_Translations { get { return this.GetString(ID.About_Section_Translations); } }
        public string About_Info_WindowsPhone { get { return this.GetString(ID.About_Info_WindowsPhone); } }
        public string Editor_Group_Quiz_CommandMultipleChoiche { get { return this.GetString(ID.Editor_Group_Quiz_CommandMultipleChoiche); } }
        public string Editor_Group_Quiz_CommandMultipleChoiche_Description { get { return this.GetString(ID.Editor_Group_Quiz_CommandMultipleChoiche_Description); } }
        public string Editor_Group_File_CommandSendEmail { get { return this.GetString(ID.Editor_Group_File_CommandSendEmail); } }
        public string Editor_SendEmail_Body { get { return this.GetString(ID.Editor_SendEmail_Body); } }
        public string Editor_SendEmail_Header { get { return this.GetString(ID.Editor_SendEmail_Header); } }
        public string Editor_Ribbon_KeyTip_File_SendEmail { get { return this.GetString(ID.Editor_Ribbon_KeyTip_File_SendEmail); } }
        public string Editor_Group_OnlineService_CommandSearch { get { return this.GetString(ID.Editor_Group_OnlineService_CommandSearch); } }
        public string Editor_Group_OnlineService_CommandTranslate { get { return this.GetString(ID.Editor_Group_OnlineService_CommandTranslate); } }
        public string Editor_Group_OnlineService__Title { get { return this.GetString(ID.Editor_Group_OnlineService__Title); } }
        public string Editor_Ribbon_KeyTip_OnlineService_Search { get { return this.GetString(ID.Editor_Ribbon_KeyTip_OnlineService_Search); } }
        public string Editor_Ribbon_KeyTip_OnlineService_Translate { get { return this.GetString(ID.Editor_Ribbon_KeyTip_OnlineService_Translate); } }
        /// <summary>
        /// This is the highest ID, 330, read from the last position, 316, of each language array. A
        /// new text needs ID 331, a new final entry in every language array, LanguageKeyCount
        /// raised to 318 and a property here.
        /// </summary>
        public string Editor_Group_Quiz_CommandMultipleChoiche_Wpf { get { return this.GetString(ID.Editor_Group_Quiz_CommandMultipleChoiche_Wpf); } }

        #endregion

        #region Id

        /// <summary>
        /// Resource keys needed by this function/
        /// </summary>
        public class ID
        {
            /// <summary>
            /// ID: About_Homepage_Url.
            /// </summary>
            public const int About_Homepage_Url = 0;
            /// <summary>
            /// ID: About_Support_Email.
            /// </summary>
            public const int About_Support_Email = 1;
            /// <summary>
            /// ID: AppName.
            /// Value: Vokabel 
            /// </summary>
            public const int AppName = 2;
            /// <summary>
            /// ID: DefaultFileFormat.
            /// Value: {0}-{1} {2} 
            /// </summary>
            public const int DefaultFileFormat = 3;
            /// <summary>
            /// ID: EditorWindowTitleWithFile.
            /// Value: {0} - Vokabel 
            /// </summary>
            public const int EditorWindowTitleWithFile = 4;
            /// <summary>
            /// ID: Extension_Txt.
            /// Value: txt 
            /// </summary>
            public const int ExtensionTxt = 5;
            /// <summary>
            /// ID: Extension_VokabelGls.
            /// Value: gls 
            /// </summary>
            public const int ExtensionVokabelGls = 6;
            /// <summary>
            /// ID: ShareProperty_DescriptionLine0.
            /// Value: {0} - {1} 
            /// </summary>
            public const int SharePropertyDescriptionLine0 = 7;
            /// <summary>
            /// ID: ShareProperty_DescriptionLine1_Author.
            /// Value: {0} 
            /// </summary>
            public const int SharePropertyDescriptionLine1Author = 8;
            /// <summary>
            /// ID: ShareProperty_DescriptionLine2_Comment.
            /// Value: {0} 
            /// </summary>
            public const int SharePropertyDescriptionLine2Comment = 9;
            /// <summary>
            /// ID: ShareProperty_Title.
            /// Value: {0} - {1} 
            /// </summary>
            public const int SharePropertyTitle = 10;
            /// <summary>
            /// ID: ShareProperty_TitleWithComment.
            /// Value: {0} - {1} ({2}) 
            /// </summary>
            public const int SharePropertyTitleWithComment = 11;
            /// <summary>
            /// ID: SpeechSetting_VoiceFormat.
            /// Value: ({0}) {1} 
            /// </summary>
            public const int SpeechSetting_VoiceFormat = 12;
            /// <summary>
            /// ID: Support_InstallLanguagePack_Link.
            /// Value: http://support.microsoft.com/kb/2607607 
            /// </summary>
            public const int Support_InstallLanguagePackLink = 13;
            /// <summary>
            /// ID: About_Title.
            /// Value: About Vokabel 
            /// </summary>
            public const int About_Title = 14;
            /// <summary>
            /// ID: CharmMenu_About.
            /// Value: About 
            /// </summary>
            public const int CharmMenu_About = 15;
            /// <summary>
            /// ID: CharmMenu_DocumentSettings.
            /// Value: Document properties 
            /// </summary>
            public const int CharmMenu_DocumentSettings = 16;
            /// <summary>
            /// ID: CharmMenu_QuizSettings.
            /// Value: Quiz settings 
            /// </summary>
            public const int CharmMenu_QuizSettings = 17;
            /// <summary>
            /// ID: CharmMenu_Settings.
            /// Value: App settings 
            /// </summary>
            public const int CharmMenu_Settings = 18;
            /// <summary>
            /// ID: DefaultSetting_Language_0.
            /// Value: English 
            /// </summary>
            public const int DefaultSetting_Language0 = 19;
            /// <summary>
            /// ID: DefaultSetting_Language_1.
            /// Value: French 
            /// </summary>
            public const int DefaultSetting_Language1 = 20;
            /// <summary>
            /// ID: Dialog_Question_Save_Title.
            /// Value: Save? 
            /// </summary>
            public const int Editor_Dialog_Question_Save_Title = 21;
            /// <summary>
            /// ID: DocumentSettings_SpeechSettings_0.
            /// Value: _Speech settings 
            /// </summary>
            public const int DocumentSettings_SpeechSettings0 = 22;
            /// <summary>
            /// ID: DocumentSettings_SpeechSettings_1.
            /// Value: S_peech settings 
            /// </summary>
            public const int DocumentSettings_SpeechSettings1 = 23;
            /// <summary>
            /// ID: Editor_BusyMode_Idle.
            /// Value: Idle 
            /// </summary>
            public const int Editor_BusyMode_Idle = 24;
            /// <summary>
            /// ID: Editor_BusyMode_Reading.
            /// Value: Reading... 
            /// </summary>
            public const int Editor_BusyMode_Reading = 25;
            /// <summary>
            /// ID: Editor_BusyMode_Saving.
            /// Value: Saving... 
            /// </summary>
            public const int Editor_BusyMode_Saving = 26;
            /// <summary>
            /// ID: Editor_Group_Organize_CommandDocumentProperties.
            /// Value: Properties 
            /// </summary>
            public const int Editor_Group_Organize_CommandDocumentProperties = 27;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandCopy.
            /// Value: Copy 
            /// </summary>
            public const int Editor_Group_Clipboard_CommandCopy = 28;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandCut.
            /// Value: Cut 
            /// </summary>
            public const int Editor_Group_Clipboard_CommandCut = 29;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandDelete.
            /// Value: Delete 
            /// </summary>
            public const int Editor_Group_Clipboard_CommandDelete = 30;
            /// <summary>
            /// ID: Editor_Group_Organize_CommandMoveDown.
            /// Value: Move down 
            /// </summary>
            public const int Editor_Group_Organize_CommandMoveDown = 31;
            /// <summary>
            /// ID: Editor_Group_Organize_CommandMoveUp.
            /// Value: Move up 
            /// </summary>
            public const int Editor_Group_Organize_CommandMoveUp = 32;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandPaste.
            /// Value: Paste 
            /// </summary>
            public const int Editor_Group_Clipboard_CommandPaste = 33;
            /// <summary>
            /// ID: Editor_Group_Edit__Title.
            /// Value: Edit 
            /// </summary>
            public const int Editor_Group_Edit__Title = 34;
            /// <summary>
            /// ID: Editor_Group_File_CommandExit.
            /// Value: Exit 
            /// </summary>
            public const int Editor_Group_File_CommandExit = 35;
            /// <summary>
            /// ID: Editor_Group_File_CommandNew.
            /// Value: New 
            /// </summary>
            public const int Editor_Group_File_CommandNew = 36;
            /// <summary>
            /// ID: Editor_Group_File_CommandOpen.
            /// Value: Open 
            /// </summary>
            public const int Editor_Group_File_CommandOpen = 37;
            /// <summary>
            /// ID: Editor_Group_File_CommandSave.
            /// Value: Save 
            /// </summary>
            public const int Editor_Group_File_CommandSave = 38;
            /// <summary>
            /// ID: Editor_Group_File_CommandSaveAs.
            /// Value: Save As 
            /// </summary>
            public const int Editor_Group_File_CommandSaveAs = 39;
            /// <summary>
            /// ID: Editor_Group_File__Title.
            /// Value: File 
            /// </summary>
            public const int Editor_Group_File__Title = 40;
            /// <summary>
            /// ID: Editor_Group_File_CommandAbout.
            /// Value: About 
            /// </summary>
            public const int Editor_Group_File_CommandAbout = 41;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandQuizSettings.
            /// Value: Quiz settings 
            /// </summary>
            public const int Editor_Group_Quiz_CommandQuizSettings = 42;
            /// <summary>
            /// ID: Editor_Group_File_CommandSettings.
            /// Value: Settings 
            /// </summary>
            public const int Editor_Group_File_CommandSettings = 43;
            /// <summary>
            /// ID: Editor_Group_Edit_CommandRedo.
            /// Value: Redo 
            /// </summary>
            public const int Editor_Group_Edit_CommandRedo = 44;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandNormal.
            /// Value: Normal 
            /// </summary>
            public const int Editor_Group_Quiz_CommandNormal = 45;
            /// <summary>
            /// ID: Editor_Group_Edit_CommandUndo.
            /// Value: Undo 
            /// </summary>
            public const int Editor_Group_Edit_CommandUndo = 46;
            /// <summary>
            /// ID: Editor_Dialog_File_Open_ErrorMessage.
            /// Value: Failed to open file {0}. Error message: {1} 
            /// </summary>
            public const int Editor_Dialog_File_Open_ErrorMessage = 47;
            /// <summary>
            /// ID: Editor_Dialog_File_Open_ErrorTitle.
            /// Value: Failed to open file 
            /// </summary>
            public const int Editor_Dialog_File_Open_ErrorTitle = 48;
            /// <summary>
            /// ID: Editor_Dialog_File_Save_ErrorMessage.
            /// Value: Failed to save {0}. Error message: {1} 
            /// </summary>
            public const int Editor_Dialog_File_Save_ErrorMessage = 49;
            /// <summary>
            /// ID: Editor_Dialog_File_Save_ErrorMessageAndContinue.
            /// Value: Failed to save {0}. Do you want to continue anyway? 
            /// </summary>
            public const int Editor_Dialog_File_Save_ErrorMessageAndContinue = 50;
            /// <summary>
            /// ID: Editor_Dialog_File_Save_ErrorTitle.
            /// Value: Failed to save file 
            /// </summary>
            public const int Editor_Dialog_File_Save_ErrorTitle = 51;
            /// <summary>
            /// ID: Editor_Dialog_Question_Save.
            /// Value: Save things before it's lost? 
            /// </summary>
            public const int Editor_Dialog_Question_Save = 52;
            /// <summary>
            /// ID: Editor_Dialog_File_Open_OpenButton.
            /// Value: _Open 
            /// </summary>
            public const int Editor_Dialog_File_Open_OpenButton = 53;
            /// <summary>
            /// ID: Editor_Dialog_File_Open_Title.
            /// Value: Open title 
            /// </summary>
            public const int Editor_Dialog_File_Open_Title = 54;
            /// <summary>
            /// ID: Editor_Dialog_File_Save_SaveButton.
            /// Value: _Save 
            /// </summary>
            public const int Editor_Dialog_File_Save_SaveButton = 55;
            /// <summary>
            /// ID: Editor_Dialog_File_Save_Title.
            /// Value: Save 
            /// </summary>
            public const int Editor_Dialog_File_Save_Title = 56;
            /// <summary>
            /// ID: Editor_Dialog_File_Type_All.
            /// Value: All types 
            /// </summary>
            public const int Editor_Dialog_File_Type_All = 57;
            /// <summary>
            /// ID: Editor_Dialog_File_Type_TextFile.
            /// Value: Text file 
            /// </summary>
            public const int Editor_Dialog_File_Type_TextFile = 58;
            /// <summary>
            /// ID: Editor_Dialog_File_Type_VokabelFile.
            /// Value: Vokabel file 
            /// </summary>
            public const int Editor_Dialog_File_Type_VokabelFile = 59;
            /// <summary>
            /// ID: Editor_List_Column_HeaderNote.
            /// Value: Note 
            /// </summary>
            public const int Editor_List_Column_HeaderNote = 60;
            /// <summary>
            /// ID: Editor_Group_Clipboard__Title.
            /// Value: Clipboard 
            /// </summary>
            public const int Editor_Group_Clipboard__Title = 61;
            /// <summary>
            /// ID: Editor_Group_Organize__Title.
            /// Value: Organize 
            /// </summary>
            public const int Editor_Group_Organize__Title = 62;
            /// <summary>
            /// ID: Editor_Group_Quiz__Title.
            /// Value: Quiz 
            /// </summary>
            public const int Editor_Group_Quiz__Title = 63;
            /// <summary>
            /// ID: Editor_Group_File_RecentFilesLabel.
            /// Value: Recent files 
            /// </summary>
            public const int Editor_Group_File_RecentFilesLabel = 64;
            /// <summary>
            /// ID: EditorRibbon_Tab_Start.
            /// Value: Start 
            /// </summary>
            public const int EditorRibbonTabStart = 65;
            /// <summary>
            /// ID: EditorShareError.
            /// Value: There is no text to share. 
            /// </summary>
            public const int EditorShareError = 66;
            /// <summary>
            /// ID: Editor_Header_Author.
            /// Value: _Author: 
            /// </summary>
            public const int Editor_Header_Author = 67;
            /// <summary>
            /// ID: Editor_Header_Comment.
            /// Value: _Comment: 
            /// </summary>
            public const int Editor_Header_Comment = 68;
            /// <summary>
            /// ID: Editor_Header_Label1.
            /// Value: Header _1: 
            /// </summary>
            public const int Editor_Header_Label1 = 69;
            /// <summary>
            /// ID: Editor_Header_Label2.
            /// Value: Header _2: 
            /// </summary>
            public const int Editor_Header_Label2 = 70;
            /// <summary>
            /// ID: Editor_Header_Title.
            /// Value: Properties 
            /// </summary>
            public const int Editor_Header_Title = 71;
            /// <summary>
            /// ID: General_Button_Cancel.
            /// Value: Cancel 
            /// </summary>
            public const int GeneralButtonCancel = 72;
            /// <summary>
            /// ID: General_Button_No.
            /// Value: No 
            /// </summary>
            public const int GeneralButtonNo = 73;
            /// <summary>
            /// ID: General_Button_OK.
            /// Value: OK 
            /// </summary>
            public const int GeneralButtonOK = 74;
            /// <summary>
            /// ID: General_Button_Yes.
            /// Value: Yes 
            /// </summary>
            public const int GeneralButtonYes = 75;
            /// <summary>
            /// ID: General_Command_Cancel.
            /// Value: Cancel 
            /// </summary>
            public const int GeneralCommandCancel = 76;
            /// <summary>
            /// ID: General_Command_OK.
            /// Value: OK 
            /// </summary>
            public const int GeneralCommandOK = 77;
            /// <summary>
            /// ID: Start_CreateFile.
            /// Value: Create new list 
            /// </summary>
            public const int Start_CreateFile = 78;
            /// <summary>
            /// ID: Start_Group_NewOpen.
            /// Value: New/Open 
            /// </summary>
            public const int Start_Group_NewOpen = 79;
            /// <summary>
            /// ID: Start_Group_OpenRecent.
            /// Value: Open recent 
            /// </summary>
            public const int Start_Group_OpenRecent = 80;
            /// <summary>
            /// ID: Start_OpenFile.
            /// Value: Open list 
            /// </summary>
            public const int Start_OpenFile = 81;
            /// <summary>
            /// ID: Start_OpenFileName.
            /// Value: Open {0} 
            /// </summary>
            public const int Start_OpenFileName = 82;
            /// <summary>
            /// ID: QuizSettings_Correction_CharacterCheck.
            /// Value: _Check characters: 
            /// </summary>
            public const int QuizSettings_Correction_CharacterCheck = 83;
            /// <summary>
            /// ID: QuizSettings_Correction_CharacterCheck_All.
            /// Value: All 
            /// </summary>
            public const int QuizSettings_Correction_CharacterCheck_All = 84;
            /// <summary>
            /// ID: QuizSettings_Correction_CharacterCheck_LetterAndSpaces.
            /// Value: Letter and spaces 
            /// </summary>
            public const int QuizSettings_Correction_CharacterCheck_LetterAndSpaces = 85;
            /// <summary>
            /// ID: QuizSettings_Correction_CharacterCheck_OnlyLetters.
            /// Value: Only letters 
            /// </summary>
            public const int QuizSettings_Correction_CharacterCheck_OnlyLetters = 86;
            /// <summary>
            /// ID: QuizSettings_Correction_CheckCase.
            /// Value: _Check case 
            /// </summary>
            public const int QuizSettings_Correction_CheckCase = 87;
            /// <summary>
            /// ID: QuizSettings_Correction_SeveralAnswers.
            /// Value: Several answers: 
            /// </summary>
            public const int QuizSettings_Correction_SeveralAnswers = 88;
            /// <summary>
            /// ID: QuizSettings_Correction_SeveralAnswers_AllAnswersRequired.
            /// Value: All answers are required 
            /// </summary>
            public const int QuizSettings_Correction_SeveralAnswers_AllAnswersRequired = 89;
            /// <summary>
            /// ID: QuizSettings_Correction_SeveralAnswers_OneIsEnough.
            /// Value: One answer is enough 
            /// </summary>
            public const int QuizSettings_Correction_SeveralAnswers_OneIsEnough = 90;
            /// <summary>
            /// ID: QuizSettings_Correction_SeveralAnswers_OneIsEnoughShowAnswer.
            /// Value: One answer is enough, but show all answers 
            /// </summary>
            public const int QuizSettings_Correction_SeveralAnswers_OneIsEnoughShowAnswer = 91;
            /// <summary>
            /// ID: QuizSettings_Correction_ShowAnswerIfWrong.
            /// Value: _Show answer if wrong 
            /// </summary>
            public const int QuizSettings_Correction_ShowAnswerIfWrong = 92;
            /// <summary>
            /// ID: QuizSettings_Correction_SoundIfRight.
            /// Value: Play sound when _right 
            /// </summary>
            public const int QuizSettings_Correction_SoundIfRight = 93;
            /// <summary>
            /// ID: QuizSettings_Correction_SoundIfWrong.
            /// Value: Play sound when _wrong 
            /// </summary>
            public const int QuizSettings_Correction_SoundIfWrong = 94;
            /// <summary>
            /// ID: QuizSettings_Correction_Title.
            /// Value: Correction 
            /// </summary>
            public const int QuizSettings_Correction_Title = 95;
            /// <summary>
            /// ID: QuizSettings_Quiz_Flags.
            /// Value: Include stared words: 
            /// </summary>
            public const int QuizSettings_Quiz_Flags = 96;
            /// <summary>
            /// ID: QuizSettings_Quiz_Flags_Always.
            /// Value: Always 
            /// </summary>
            public const int QuizSettings_Quiz_Flags_Always = 97;
            /// <summary>
            /// ID: QuizSettings_Quiz_Flags_Never.
            /// Value: Never 
            /// </summary>
            public const int QuizSettings_Quiz_Flags_Never = 98;
            /// <summary>
            /// ID: QuizSettings_Quiz_Flags_XPercent.
            /// Value: {0} % 
            /// </summary>
            public const int QuizSettings_Quiz_Flags_XPercent = 99;
            /// <summary>
            /// ID: QuizSettings_Quiz_NumberOfQuestions.
            /// Value: Number of _questions: 
            /// </summary>
            public const int QuizSettings_Quiz_NumberOfQuestions = 100;
            /// <summary>
            /// ID: QuizSettings_Quiz_NumberOfQuiz.
            /// Value: _Base quiz count: 
            /// </summary>
            public const int QuizSettings_Quiz_NumberOfQuiz = 101;
            /// <summary>
            /// ID: QuizSettings_Quiz_Order.
            /// Value: _Order: 
            /// </summary>
            public const int QuizSettings_Quiz_Order = 102;
            /// <summary>
            /// ID: QuizSettings_Quiz_Order_Backward.
            /// Value: Backward 
            /// </summary>
            public const int QuizSettings_Quiz_Order_Backward = 103;
            /// <summary>
            /// ID: QuizSettings_Quiz_Order_Random.
            /// Value: Random 
            /// </summary>
            public const int QuizSettings_Quiz_Order_Random = 104;
            /// <summary>
            /// ID: QuizSettings_Quiz_Order_Straight.
            /// Value: Normal 
            /// </summary>
            public const int QuizSettings_Quiz_Order_Straight = 105;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz.
            /// Value: Requiz: 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz = 106;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_AfterEachQuiz.
            /// Value: After each quiz 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_AfterEachQuiz = 107;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_AfterEachQuiz_Max1.
            /// Value: After each quiz (maximum one time) 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_AfterEachQuiz_Max1 = 108;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_AfterEachQuiz_Max2.
            /// Value: After each quiz (maximum two times) 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_AfterEachQuiz_Max2 = 109;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_AfterEachQuiz_Max3.
            /// Value: After each quiz (maximum three times) 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_AfterEachQuiz_Max3 = 110;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_AskImmediately.
            /// Value: Ask immediately 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_AskImmediately = 111;
            /// <summary>
            /// ID: QuizSettings_Quiz_Requiz_Never.
            /// Value: Never 
            /// </summary>
            public const int QuizSettings_Quiz_Requiz_Never = 112;
            /// <summary>
            /// ID: QuizSettings_Quiz_Result.
            /// Value: Result 
            /// </summary>
            public const int QuizSettings_Quiz_Result = 113;
            /// <summary>
            /// ID: QuizSettings_Quiz_Result_FlagIfRight
            /// Value: Set flag if all answers were right 
            /// </summary>
            public const int QuizSettings_Quiz_Result_FlagIfRight = 114;
            /// <summary>
            /// ID: QuizSettings_Quiz_Result_FlagIfWrong
            /// Value: Remove flag if some answer were wrong 
            /// </summary>
            public const int QuizSettings_Quiz_Result_FlagIfWrong = 115;
            /// <summary>
            /// ID: QuizSettings_Quiz_Title.
            /// Value: Quiz 
            /// </summary>
            public const int QuizSettings_Quiz_Title = 116;
            /// <summary>
            /// ID: QuizSettings_Title.
            /// Value: Quiz settings 
            /// </summary>
            public const int QuizSettings_Title = 117;
            /// <summary>
            /// ID: Quiz_Answer.
            /// Value: _Answer 
            /// </summary>
            public const int Quiz_Answer = 118;
            /// <summary>
            /// ID: Quiz_General_Dialog_Right_But_Synonyms_Message.
            /// Value: Right answer. You could also have replied: {0} 
            /// </summary>
            public const int Quiz_General_Dialog_Right_But_Synonyms_Message = 119;
            /// <summary>
            /// ID: Quiz_General_Dialog_Right_But_Synonyms_Title.
            /// Value: Right 
            /// </summary>
            public const int Quiz_General_Dialog_Right_But_Synonyms_Title = 120;
            /// <summary>
            /// ID: Quiz_General_Dialog_Wrong_Message.
            /// Value: Wrong. The correct answer is: {0} 
            /// </summary>
            public const int Quiz_General_Dialog_Wrong_Message = 121;
            /// <summary>
            /// ID: Quiz_General_Dialog_Wrong_Title.
            /// Value: Wrong answer 
            /// </summary>
            public const int Quiz_General_Dialog_Wrong_Title = 122;
            /// <summary>
            /// ID: Quiz_General_Multiple_Answer_Status_No_Answers.
            /// Value: {0} answers. 
            /// </summary>
            public const int Quiz_General_Multiple_Answer_Status_No_Answers = 123;
            /// <summary>
            /// ID: Quiz_General_Multiple_Answer_Status_Some_Answers.
            /// Value: {0} answers, {1} left. 
            /// </summary>
            public const int Quiz_General_Multiple_Answer_Status_Some_Answers = 124;
            /// <summary>
            /// ID: Quiz_Quit_Dialog_Warning_Message.
            /// Value: Do you want to leave this quiz? 
            /// </summary>
            public const int Quiz_Quit_Dialog_Warning_Message = 125;
            /// <summary>
            /// ID: Quiz_Quit_Dialog_Warning_Title.
            /// Value: Quit? 
            /// </summary>
            public const int Quiz_Quit_Dialog_Warning_Title = 126;
            /// <summary>
            /// ID: Quiz_Status_Progress.
            /// Value: Question {0} of {1}. Quiz {2} of {3}. {4} 
            /// </summary>
            public const int Quiz_Status_Progress = 127;
            /// <summary>
            /// ID: Quiz_Status_Progress_Requiz.
            /// Value: Requiz {0} of {1}. 
            /// </summary>
            public const int Quiz_Status_Progress_Requiz = 128;
            /// <summary>
            /// ID: Quiz_Status_Progress_Requiz_Infinite.
            /// Value: Requiz {0}. 
            /// </summary>
            public const int Quiz_Status_Progress_Requiz_Infinite = 129;
            /// <summary>
            /// ID: Quiz_Title.
            /// Value: Quiz 
            /// </summary>
            public const int Quiz_Title = 130;
            /// <summary>
            /// ID: Result_List_Column_Result.
            /// Value: Result 
            /// </summary>
            public const int Result_List_Column_Result = 131;
            /// <summary>
            /// ID: Result_Title.
            /// Value: Result 
            /// </summary>
            public const int Result_Title = 132;
            /// <summary>
            /// ID: Settings_ClearRecent.
            /// Value: _Clear recent list 
            /// </summary>
            public const int SettingsClearRecent = 133;
            /// <summary>
            /// ID: Settings_Dialog_ClearRecentMessage.
            /// Value: Do you want to clear the list of recent files? 
            /// </summary>
            public const int SettingsDialogClearRecentMessage = 134;
            /// <summary>
            /// ID: Settings_Dialog_ClearRecentTitle.
            /// Value: Clear recent list 
            /// </summary>
            public const int SettingsDialogClearRecentTitle = 135;
            /// <summary>
            /// ID: Settings_Language_Auto.
            /// Value: (Auto detect) 
            /// </summary>
            public const int SettingsLanguageAuto = 136;
            /// <summary>
            /// ID: Settings_Language_Label.
            /// Value: _Language: 
            /// </summary>
            public const int SettingsLanguageLabel = 137;
            /// <summary>
            /// ID: Settings_Title.
            /// Value: Settings 
            /// </summary>
            public const int Settings_Title = 138;
            /// <summary>
            /// ID: SpeechSettings_DefaultSampleText.
            /// Value: A B C 1 2 3 
            /// </summary>
            public const int SpeechSettings_DefaultSampleText = 139;
            /// <summary>
            /// ID: SpeechSettings_NoVoice.
            /// Value: (None) 
            /// </summary>
            public const int SpeechSettings_NoVoice = 140;
            /// <summary>
            /// ID: SpeechSettings_PlayTest.
            /// Value: Test 
            /// </summary>
            public const int SpeechSettings_PlayTest = 141;
            /// <summary>
            /// ID: SpeechSettings_Speed.
            /// Value: _Speed: 
            /// </summary>
            public const int SpeechSettings_Speed = 142;
            /// <summary>
            /// ID: SpeechSettings_Speed_ExstremelyFast.
            /// Value: Extremely fast 
            /// </summary>
            public const int SpeechSettings_Speed_ExstremelyFast = 143;
            /// <summary>
            /// ID: SpeechSettings_Speed_ExstremeSlow.
            /// Value: Extremely slow 
            /// </summary>
            public const int SpeechSettings_Speed_ExstremeSlow = 144;
            /// <summary>
            /// ID: SpeechSettings_Speed_Fast.
            /// Value: Fast 
            /// </summary>
            public const int SpeechSettings_Speed_Fast = 145;
            /// <summary>
            /// ID: SpeechSettings_Speed_Normal.
            /// Value: Normal 
            /// </summary>
            public const int SpeechSettings_Speed_Normal = 146;
            /// <summary>
            /// ID: SpeechSettings_Speed_Slow.
            /// Value: Slow 
            /// </summary>
            public const int SpeechSettings_Speed_Slow = 147;
            /// <summary>
            /// ID: SpeechSettings_Speed_VeryFast.
            /// Value: Very fast 
            /// </summary>
            public const int SpeechSettings_Speed_VeryFast = 148;
            /// <summary>
            /// ID: SpeechSettings_Speed_VerySlow.
            /// Value: Very slow 
            /// </summary>
            public const int SpeechSettings_Speed_VerySlow = 149;
            /// <summary>
            /// ID: SpeechSettings_TestText.
            /// Value: Test: 
            /// </summary>
            public const int SpeechSettings_TestText = 150;
            /// <summary>
            /// ID: SpeechSettings_Title.
            /// Value: Speech settings 
            /// </summary>
            public const int SpeechSettings_Title = 151;
            /// <summary>
            /// ID: SpeechSettings_Voice.
            /// Value: _Voice: 
            /// </summary>
            public const int SpeechSettings_Voice = 152;
            /// <summary>
            /// ID: SpeechSettings_Volume.
            /// Value: V_olume: 
            /// </summary>
            public const int SpeechSettings_Volume = 153;
            /// <summary>
            /// ID: QuizSettings_Speech_SpeechBrackets
            /// Value: Speech words in [brackets] 
            /// </summary>
            public const int QuizSettings_Speech_SpeechBrackets = 154;
            /// <summary>
            /// ID: QuizSettings_Speech_SpeechMode
            /// Value: In quiz speech: 
            /// </summary>
            public const int QuizSettings_Speech_SpeechMode = 155;
            /// <summary>
            /// ID: QuizSettings_Speech_SpeechMode_Answer
            /// Value: Answer 
            /// </summary>
            public const int QuizSettings_Speech_SpeechMode_Answer = 156;
            /// <summary>
            /// ID: QuizSettings_Speech_SpeechMode_None
            /// Value: Nothing 
            /// </summary>
            public const int QuizSettings_Speech_SpeechMode_None = 157;
            /// <summary>
            /// ID: QuizSettings_Speech_SpeechMode_Question
            /// Value: Question 
            /// </summary>
            public const int QuizSettings_Speech_SpeechMode_Question = 158;
            /// <summary>
            /// ID: QuizSettings_Speech_Title
            /// Value: Speech 
            /// </summary>
            public const int QuizSettings_Speech_Title = 159;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandSwapLanguageOrder
            /// Value: Swap order 
            /// </summary>
            public const int Editor_Group_Quiz_CommandSwapLanguageOrder = 160;
            /// <summary>
            /// ID: Editor_Group_Stars__Title
            /// Value: Stars 
            /// </summary>
            public const int Editor_Group_Stars__Title = 161;
            /// <summary>
            /// ID: Editor_Group_Stars_CommandStarsClear
            /// Value: Clear 
            /// </summary>
            public const int Editor_Group_Stars_CommandStarsClear = 162;
            /// <summary>
            /// ID: Editor_Group_Stars_CommandSet
            /// Value: Set 
            /// </summary>
            public const int Editor_Group_Stars_CommandSet = 163;
            /// <summary>
            /// ID: Editor_Group_Stars_CommandToggle
            /// Value: Toggle 
            /// </summary>
            public const int Editor_Group_Stars_CommandToggle = 164;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandCopyAll
            /// Value: All 
            /// </summary>
            public const int Editor_Group_Clipboard_CommandCopyAll = 165;
            /// <summary>
            /// ID: Editor_Group_Organize_CommandSwapLanguageData
            /// Value: Switch 
            /// </summary>
            public const int Editor_Group_Organize_CommandSwapLanguageData = 166;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Dialog_Cancel
            /// Value: Cancel 
            /// </summary>
            public const int SoftwareUpdateCheck_Command_Cancel = 167;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Dialog_Check
            /// Value: Search for update 
            /// </summary>
            public const int SoftwareUpdateCheck_Command_Check = 168;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Ribbon_Header
            /// Value: Updates 
            /// </summary>
            public const int SoftwareUpdateCheck_Ribbon_Header = 169;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Status_CheckFailed
            /// Value: Failed 
            /// </summary>
            public const int SoftwareUpdateCheck_Status_CheckFailed = 170;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Status_Checking
            /// Value: Checking... 
            /// </summary>
            public const int SoftwareUpdateCheck_Status_Checking = 171;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Status_UpdateFound
            /// Value: Update found 
            /// </summary>
            public const int SoftwareUpdateCheck_Status_UpdateFound = 172;
            /// <summary>
            /// ID: SoftwareUpdateCheck_Status_UpToDate
            /// Value: No update found 
            /// </summary>
            public const int SoftwareUpdateCheck_Status_UpToDate = 173;
            /// <summary>
            /// ID: Settings_UpdateCheck
            /// Value: _Check for software updates: 
            /// </summary>
            public const int Settings_UpdateCheck = 174;
            /// <summary>
            /// ID: Settings_UpdateCheck_Never
            /// Value: Never 
            /// </summary>
            public const int Settings_UpdateCheck_Never = 175;
            /// <summary>
            /// ID: Settings_UpdateCheck_OncePerDay
            /// Value: Once per day 
            /// </summary>
            public const int Settings_UpdateCheck_OncePerDay = 176;
            /// <summary>
            /// ID: Settings_UpdateCheck_OncePerMonth
            /// Value: Once per month 
            /// </summary>
            public const int Settings_UpdateCheck_OncePerMonth = 177;
            /// <summary>
            /// ID: Settings_UpdateCheck_OncePerWeek
            /// Value: Once per week 
            /// </summary>
            public const int Settings_UpdateCheck_OncePerWeek = 178;
            /// <summary>
            /// ID: Editor_Group_Organize_CommandImport
            /// Value: Import 
            /// </summary>
            public const int Editor_Group_Organize_CommandImport = 179;
            /// <summary>
            /// ID: Import_Add
            /// Value: _Add 
            /// </summary>
            public const int Import_Add = 180;
            /// <summary>
            /// ID: Import_Cancel
            /// Value: Cancel 
            /// </summary>
            public const int Import_Cancel = 181;
            /// <summary>
            /// ID: Import_Import
            /// Value: _Import 
            /// </summary>
            public const int Import_Import = 182;
            /// <summary>
            /// ID: Import_OK
            /// Value: OK 
            /// </summary>
            public const int Import_OK = 183;
            /// <summary>
            /// ID: Import_RemoveStars
            /// Value: _Remove stars 
            /// </summary>
            public const int Import_RemoveStars = 184;
            /// <summary>
            /// ID: Import_Title
            /// Value: Import 
            /// </summary>
            public const int Import_Title = 185;
            /// <summary>
            /// ID: Import_Status_DuplicateCount
            /// Value: Duplicates: 
            /// </summary>
            public const int Import_Status_DuplicateCount = 186;
            /// <summary>
            /// ID: Import_Status_FileCount
            /// Value: File: 
            /// </summary>
            public const int Import_Status_FileCount = 187;
            /// <summary>
            /// ID: Import_Status_NewWordCount
            /// Value: New items: 
            /// </summary>
            public const int Import_Status_NewWordCount = 188;
            /// <summary>
            /// ID: Import_FileDialog_OpenButton
            /// Value: Add 
            /// </summary>
            public const int Import_FileDialog_OpenButton = 189;
            /// <summary>
            /// ID: Import_FileDialog_OpenTitle
            /// Value: Select files to import 
            /// </summary>
            public const int Import_FileDialog_OpenTitle = 190;
            /// <summary>
            /// ID: Result_Section_Details
            /// Value: Details 
            /// </summary>
            public const int Result_Section_Details = 191;
            /// <summary>
            /// ID: Result_Section_Overview
            /// Value: Overview 
            /// </summary>
            public const int Result_Section_Overview = 192;
            /// <summary>
            /// ID: Editor_Group_File_CommandOpenExample
            /// Value: Open example 
            /// </summary>
            public const int Editor_Group_File_CommandOpenExample = 193;
            /// <summary>
            /// ID: OpenExample_State_FetchingFileList
            /// Value: Getting examples... 
            /// </summary>
            public const int OpenExample_State_FetchingFileList = 194;
            /// <summary>
            /// ID: OpenExample_Title
            /// Value: Open example 
            /// </summary>
            public const int OpenExample_Title = 195;
            /// <summary>
            /// ID: Start_OpenExample
            /// Value: Open example 
            /// </summary>
            public const int Start_OpenExample = 196;
            /// <summary>
            /// ID: OpenExample_State_FetchingFileListFailed
            /// Value: No example could be downloaded. Make sure you have Internet connection. 
            /// </summary>
            public const int OpenExample_State_FetchingFileListFailed = 197;
            /// <summary>
            /// ID: OpenExample_State_FetchingSingleFile
            /// Value: Reading... 
            /// </summary>
            public const int OpenExample_State_FetchingSingleFile = 198;
            /// <summary>
            /// ID: OpenExample_Open
            /// Value: _Open 
            /// </summary>
            public const int OpenExample_Open = 199;
            /// <summary>
            /// ID: OpenExample_Save
            /// Value: Save 
            /// </summary>
            public const int OpenExample_Save = 200;
            /// <summary>
            /// ID: OpenExample_SaveWarning
            /// Value: Before you can use this example you need to save it first. 
            /// </summary>
            public const int OpenExample_SaveWarning = 201;
            /// <summary>
            /// ID: OpenExample_SelectedFileToDownload
            /// Value: Select file to download. 
            /// </summary>
            public const int OpenExample_SelectedFileToDownload = 202;
            /// <summary>
            /// ID: OpenExample_Filter
            /// Value: _Filter: 
            /// </summary>
            public const int OpenExample_Filter = 203;
            /// <summary>
            /// ID: OpenExample_FilterHint
            /// Value: Enter your filter here 
            /// </summary>
            public const int OpenExample_FilterHint = 204;
            /// <summary>
            /// ID: General_WordCount_Multi
            /// Value: {0} questions. 
            /// </summary>
            public const int General_WordCount_Multi = 205;
            /// <summary>
            /// ID: General_WordCount_None
            /// Value: No questions. 
            /// </summary>
            public const int General_WordCount_None = 206;
            /// <summary>
            /// ID: General_WordCount_One
            /// Value: One question. 
            /// </summary>
            public const int General_WordCount_One = 207;
            /// <summary>
            /// ID: OpenExample_FileListCount_Multi
            /// Value: {0} examples found. 
            /// </summary>
            public const int OpenExample_FileListCount_Multi = 208;
            /// <summary>
            /// ID: OpenExample_FileListCount_None
            /// Value: No examples found. 
            /// </summary>
            public const int OpenExample_FileListCount_None = 209;
            /// <summary>
            /// ID: OpenExample_FileListCount_One
            /// Value: One example found. 
            /// </summary>
            public const int OpenExample_FileListCount_One = 210;
            /// <summary>
            /// ID: Settings_UseLiveTiles
            /// Value: Use live tiles 
            /// </summary>
            public const int Settings_UseLiveTiles = 211;
            /// <summary>
            /// ID: Settings_UseLiveTiles_Info
            /// Value: Enable this to show questions on your start screen. 
            /// </summary>
            public const int Settings_UseLiveTiles_Info = 212;
            /// <summary>
            /// ID: LanguageCodes
            /// Value: AR,Arabic;BN,Bengali;DA,Danish;DE,German;EL,Greek;EN,English;EO,Esperanto;ES,Spanish;ET,Estonian;FA,Persian;FI,Finnish;FR,French;GU,Gujarati;HI,Hindi;IA,Interlingua;IS,Icelandic;IT,Italian;JA,Japanese;JV,Javanese;KO,Korean;KU,Kurdish;MR,Marathi;NO,Norwegian;PA,Punjabi;PL,Polish;PT,Portuguese;RU,Russian;SV,Swedish;TA,Tamil;TE,Telugu;TH,Thai;TR,Turkish;UR,Urdu;VI,Vietnamese; 
            /// </summary>
            public const int LanguageCodes = 213;
            /// <summary>
            /// ID: OpenExample_State_FetchingFileUpdateNeeded.
            /// Value: You need to update Vokabel to be able to open examples.
            /// </summary>
            public const int OpenExample_State_FetchingFileUpdateNeeded = 214;
            /// <summary>
            /// ID: Result_Summary_AllRight.
            /// Value: All right
            /// </summary>
            public const int Result_Summary_AllRight = 215;
            /// <summary>
            /// ID: Result_Summary_AllWrong.
            /// Value: All wrong
            /// </summary>
            public const int Result_Summary_AllWrong = 216;
            /// <summary>
            /// ID: Result_Summary_SomeRight.
            /// Value: Some right
            /// </summary>
            public const int Result_Summary_SomeRight = 217;
            /// <summary>
            /// ID: Editor_ListHeaderNumber
            /// Value: No: 
            /// </summary>
            public const int Editor_ListHeaderNumber = 218;
            /// <summary>
            /// ID: Editor_ListButtonAddSynonym
            /// Value: Add synonym 
            /// </summary>
            public const int Editor_ListButtonAddSynonym = 219;
            /// <summary>
            /// ID: EditorCommandMore
            /// Value: More 
            /// </summary>
            public const int EditorCommandMore = 220;
            /// <summary>
            /// ID: SettingsLanguage_InstallLanguagePack_Instruction.
            /// Value: You can install language packs in Windows to get access to more voices in other languages. Not all language packs has voices but it's available for the largest languages.
            /// </summary>
            public const int SettingsLanguage_InstallLanguagePack_Instruction = 221;
            /// <summary>
            /// ID: SettingsLanguage_InstallLanguagePack_LinkText
            /// Value: Click here for instructions how to install language pack.
            /// </summary>
            public const int SettingsLanguage_InstallLanguagePack_LinkText = 222;
            /// <summary>
            /// ID: SettingsLanguage_InstallLanguagePack_Windows8Note
            /// Value: You need Windows 8 or later to be able to install language packs.
            /// </summary>
            public const int SettingsLanguage_InstallLanguagePack_Windows8Note = 223;
            /// <summary>
            /// ID: About_Homepage
            /// Value: Homepage:
            /// </summary>
            public const int About_Homepage = 224;
            /// <summary>
            /// ID: About_Support
            /// Value: Support:
            /// </summary>
            public const int About_Support = 225;
            /// <summary>
            /// ID: About_VersionInfo
            /// Value: Vokabel {0}
            /// </summary>
            public const int About_VersionInfo = 226;
            /// <summary>
            /// ID: DocumentSettings_UseSpellChecking
            /// Value: Use spellchecking
            /// </summary>
            public const int DocumentSettings_UseSpellChecking = 227;
            /// <summary>
            /// ID: Settings_EnableSynonyms
            /// Value: Enable _synonyms:
            /// </summary>
            public const int Settings_EnableSynonyms = 228;
            /// <summary>
            /// ID: Settings_EnableSynonymsDescription
            /// Value: Enable synonyms to be able to enter several options for a question or answer. Even if this setting is off you can always insert a synonym with Shift+Enter.
            /// </summary>
            public const int Settings_EnableSynonymsDescription = 229;
            /// <summary>
            /// ID: DocumentSettings_SpellCheckingNote
            /// Value: Spellchecking is used when you enter answers and questions with the virtual keyboard.
            /// </summary>
            public const int DocumentSettings_SpellCheckingNote = 230;
            /// <summary>
            /// ID: Tips_Tip_01
            /// Value: Save your lists on OneDrive. Then you could use your lists on other devices.
            /// </summary>
            public const int Tips_Tip_01 = 231;
            /// <summary>
            /// ID: Tips_Tip_02_WindowsStore
            /// Value: Vokabel is also available for the desktop in Windows and for Android devices. Visit;{minera-web}www.vokabel.example;to get more information.
            /// </summary>
            public const int Tips_Tip_02_WindowsStore = 232;
            /// <summary>
            /// ID: Tips_Tip_03
            /// Value: Do you want to have several answers on a question? Open;{settings}application settings;and activate synonyms.
            /// </summary>
            public const int Tips_Tip_03 = 233;
            /// <summary>
            /// ID: Tips_Tip_04
            /// Value: Words that are written inside [brackets] doesn't need to be entered in a quiz. If you for instance have "right [direction]" in list you only need to enter "right" in the quiz.
            /// </summary>
            public const int Tips_Tip_04 = 234;
            /// <summary>
            /// ID: Tips_Tip_05
            /// Value: You don't want to see more tips? Open;{settings}application settings;and disable tips.
            /// </summary>
            public const int Tips_Tip_05 = 235;
            /// <summary>
            /// ID: Tips_Tip_Title
            /// Value: Tip:
            /// </summary>
            public const int Tips_Tip_Title = 236;
            /// <summary>
            /// ID: CharmMenu_PrivacyPolicy
            /// Value: Privacy policy
            /// </summary>
            public const int CharmMenu_PrivacyPolicy = 237;
            /// <summary>
            /// ID: Settings_Header_Edit
            /// Value: Editing
            /// </summary>
            public const int Settings_Header_Edit = 238;
            /// <summary>
            /// ID: Settings_Header_General
            /// Value: General
            /// </summary>
            public const int Settings_Header_General = 239;
            /// <summary>
            /// ID: Settings_Header_LivePanel
            /// Value: Live panel
            /// </summary>
            public const int Settings_Header_LivePanel = 240;
            /// <summary>
            /// ID: Settings_Header_Start
            /// Value: Start
            /// </summary>
            public const int Settings_Header_Start = 241;
            /// <summary>
            /// ID: Settings_ShowTips
            /// Value: Show tips
            /// </summary>
            public const int Settings_ShowTips = 242;
            /// <summary>
            /// ID: About_Info_WindowsStore
            /// Value: Vokabel is also available as a desktop application and as an app for Android.
            /// </summary>
            public const int About_Info_WindowsStore = 243;
            /// <summary>
            /// ID: About_Info_Desktop
            /// Value: Vokabel is also available as an app for Windows 8.1 and Android.
            /// </summary>
            public const int About_Info_Desktop = 244;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandFlashCard
            /// Value: Flashcard
            /// </summary>
            public const int Editor_Group_Quiz_CommandFlashCard = 245;
            /// <summary>
            /// ID: Quiz_Flashcard_AnswerRight
            /// Value: I _know
            /// </summary>
            public const int Quiz_Flashcard_AnswerRight = 246;
            /// <summary>
            /// ID: Quiz_Flashcard_AnswerWrong
            /// Value: I _don't know
            /// </summary>
            public const int Quiz_Flashcard_AnswerWrong = 247;
            /// <summary>
            /// ID: Quiz_Flashcard_Title
            /// Value: Flashcard
            /// </summary>
            public const int Quiz_Flashcard_Title = 248;
            /// <summary>
            /// ID: Quiz_Flashcard_Turn
            /// Value: _Turn
            /// </summary>
            public const int Quiz_Flashcard_Turn = 249;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandLearning
            /// Value: Learning
            /// </summary>
            public const int Editor_Group_Quiz_CommandLearning = 250;
            /// <summary>
            /// ID: DocumentSettings_Miscellaneous
            /// Value: Miscellaneous
            /// </summary>
            public const int DocumentSettings_Miscellaneous = 251;
            /// <summary>
            /// ID: DocumentSettings_UseSpellCheckingOnNote
            /// Value: Use spellchecking on notes
            /// </summary>
            public const int DocumentSettings_UseSpellCheckingOnNote = 252;
            /// <summary>
            /// ID: Editor_UpdateNotificationField_ClickToDownload
            /// Value: Click here to download.
            /// </summary>
            public const int Editor_UpdateNotificationField_ClickToDownload = 253;
            /// <summary>
            /// ID: Editor_UpdateNotificationField_NewVersionFound
            /// Value: A new version of Vokabel was found.
            /// </summary>
            public const int Editor_UpdateNotificationField_NewVersionFound = 254;
            /// <summary>
            /// ID: Editor_Header_RecentFiles
            /// Value: Recent files
            /// </summary>
            public const int Editor_Header_RecentFiles = 255;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File
            /// Value: F
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File = 256;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_About
            /// Value: B
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_About = 257;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_Exit
            /// Value: X
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_Exit = 258;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_New
            /// Value: N
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_New = 259;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_Open
            /// Value: O
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_Open = 260;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_OpenExample
            /// Value: E
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_OpenExample = 261;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_Save
            /// Value: S
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_Save = 262;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_SaveAs
            /// Value: A
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_SaveAs = 263;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_Settings
            /// Value: I
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_Settings = 264;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start
            /// Value: S
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start = 265;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Clipboard_Copy
            /// Value: C
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Clipboard_Copy = 266;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Clipboard_Cut
            /// Value: X
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Clipboard_Cut = 267;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Clipboard_Paste
            /// Value: V
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Clipboard_Paste = 268;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_Delete
            /// Value: E
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_Delete = 269;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_DocumentProperties
            /// Value: P
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_DocumentProperties = 270;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_Import
            /// Value: I
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_Import = 271;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_MoveDown
            /// Value: D
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_MoveDown = 272;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_MoveUp
            /// Value: U
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_MoveUp = 273;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Organize_Swap
            /// Value: W
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Organize_Swap = 274;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Stars_Clear
            /// Value: R
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Stars_Clear = 275;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Stars_Set
            /// Value: S
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Stars_Set = 276;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Stars_Toggle
            /// Value: T
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Stars_Toggle = 277;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_1
            /// Value: Q1
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_1 = 278;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_2
            /// Value: Q2
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_2 = 279;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_3
            /// Value: Q3
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_3 = 280;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_Settings
            /// Value: G
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_Settings = 281;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_SwapDirection
            /// Value: O
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_SwapDirection = 282;
            /// <summary>
            /// ID: Settings_AutoOpenLastUsedFile
            /// Value: Open _latest used file on start:
            /// </summary>
            public const int Settings_AutoOpenLastUsedFile = 283;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandHangman
            /// Value: Hangman
            /// </summary>
            public const int Editor_Group_Quiz_CommandHangman = 284;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_4
            /// Value: Q4
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_4 = 285;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_5
            /// Value: Q5
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_5 = 286;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_6
            /// Value: Q6
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_6 = 287;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_7
            /// Value: Q7
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_7 = 288;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_8
            /// Value: Q8
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_8 = 289;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Quiz_9
            /// Value: Q9
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Quiz_9 = 290;
            /// <summary>
            /// ID: Editor_Group_Clipboard_CommandPasteAll
            /// Value: All
            /// </summary>
            public const int Editor_Group_Clipboard_CommandPasteAll = 291;
            /// <summary>
            /// ID: Tips_Close_Tooltip
            /// Value: Close
            /// </summary>
            public const int Tips_Close_Tooltip = 292;
            /// <summary>
            /// ID: Tips_NextTip_Tooltip
            /// Value: Next tip
            /// </summary>
            public const int Tips_NextTip_Tooltip = 293;
            /// <summary>
            /// ID: Settings_ShowTipsOnStart
            /// Value: Show _tips on start:
            /// </summary>
            public const int Settings_ShowTipsOnStart = 294;
            /// <summary>
            /// ID: Tips_Tip_02_Desktop
            /// Value: Vokabel is also available as an app for Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information.
            /// </summary>
            public const int Tips_Tip_02_Desktop = 295;
            /// <summary>
            /// ID: Import_List_Column_Filename
            /// Value: Filename
            /// </summary>
            public const int Import_List_Column_Filename = 296;
            /// <summary>
            /// ID: Editor_List_Title
            /// Value: Words
            /// </summary>
            public const int Editor_List_Title = 297;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandFlashCard_Description
            /// Value: Test and correct yourself.
            /// </summary>
            public const int Editor_Group_Quiz_CommandFlashCard_Description = 298;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandHangman_Description
            /// Value: Play hang man.
            /// </summary>
            public const int Editor_Group_Quiz_CommandHangman_Description = 299;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandLearning_Description
            /// Value: An ordinary quiz where you see the answer before you enter it.
            /// </summary>
            public const int Editor_Group_Quiz_CommandLearning_Description = 300;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandNormal_Description
            /// Value: An ordinary quiz where you enter the answer.
            /// </summary>
            public const int Editor_Group_Quiz_CommandNormal_Description = 301;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandQuizSettings_Description
            /// Value: Change settings.
            /// </summary>
            public const int Editor_Group_Quiz_CommandQuizSettings_Description = 302;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandAnagram
            /// Value: Anagram
            /// </summary>
            public const int Editor_Group_Quiz_CommandAnagram = 303;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandAnagram_Description
            /// Value: Play anagram
            /// </summary>
            public const int Editor_Group_Quiz_CommandAnagram_Description = 304;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandQuizOrder
            /// Value: Order:
            /// </summary>
            public const int Editor_Group_Quiz_CommandQuizOrder = 305;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Edit_Redo
            /// Value: Y
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Edit_Redo = 306;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_Start_Edit_Undo
            /// Value: Z
            /// </summary>
            public const int Editor_Ribbon_KeyTip_Start_Edit_Undo = 307;
            /// <summary>
            /// ID: About_Section_About
            /// Value: About
            /// </summary>
            public const int About_Section_About = 308;
            /// <summary>
            /// ID: About_Section_Credits
            /// Value: Credits
            /// </summary>
            public const int About_Section_Credits = 309;
            /// <summary>
            /// ID: Tips_Tip_02_WindowsPhone
            /// Value: Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information.
            /// </summary>
            public const int Tips_Tip_02_WindowsPhone = 310;
            /// <summary>
            /// ID: About_Credits_Fluent
            /// Value: Vokabel is using;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.;
            /// </summary>
            public const int About_Credits_Fluent = 311;
            /// <summary>
            /// ID: About_Translator_List_Column_Language
            /// Value: Language
            /// </summary>
            public const int About_Translator_List_Column_Language = 312;
            /// <summary>
            /// ID: About_Translator_List_Column_Translator
            /// Value: Translator
            /// </summary>
            public const int About_Translator_List_Column_Translator = 313;
            /// <summary>
            /// ID: About_Translator_HowTo
            /// Value: Do you speak another language and want to translate Vokabel?; {minera-email}Contact us;for more information. You don't need any programming knowledge to this.
            /// </summary>
            public const int About_Translator_HowTo = 314;
            /// <summary>
            /// ID: About_Translator_Info
            /// Value: Translations is made by:
            /// </summary>
            public const int About_Translator_Info = 315;
            /// <summary>
            /// ID of: _Translator_Name
            /// </summary>
            public const int _Translator_Name = 316;

            /// <summary>
            /// ID: About_Section_Translations.
            /// Value: Translations
            /// </summary>
            public const int About_Section_Translations = 317;
            /// <summary>
            /// ID: About_Info_WindowsPhone
            /// Value: Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices.
            /// </summary>
            public const int About_Info_WindowsPhone = 318;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandMultipleChoiche
            /// Value: Multiple choice
            /// </summary>
            public const int Editor_Group_Quiz_CommandMultipleChoiche = 319;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandMultipleChoiche_Description
            /// Value: Pick one of four
            /// </summary>
            public const int Editor_Group_Quiz_CommandMultipleChoiche_Description = 320;
            /// <summary>
            /// ID: Editor_Group_File_CommandSendEmail
            /// Value: Send e-mail
            /// </summary>
            public const int Editor_Group_File_CommandSendEmail = 321;
            /// <summary>
            /// ID: Editor_SendEmail_Body
            /// Value: Here is a file that I'm using with Vokabel ({0}). You can download Vokabel from http://www.vokabel.example.
            /// </summary>
            public const int Editor_SendEmail_Body = 322;
            /// <summary>
            /// ID: Editor_SendEmail_Header
            /// Value: File to Vokabel ({0})
            /// </summary>
            public const int Editor_SendEmail_Header = 323;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_File_SendEmail
            /// Value: M
            /// </summary>
            public const int Editor_Ribbon_KeyTip_File_SendEmail = 324;
            /// <summary>
            /// ID: Editor_Group_OnlineService_CommandSearch
            /// Value: Search
            /// </summary>
            public const int Editor_Group_OnlineService_CommandSearch = 325;
            /// <summary>
            /// ID: Editor_Group_OnlineService_CommandTranslate
            /// Value: Translate
            /// </summary>
            public const int Editor_Group_OnlineService_CommandTranslate = 326;
            /// <summary>
            /// ID: Editor_Group_OnlineService__Title
            /// Value: Online services
            /// </summary>
            public const int Editor_Group_OnlineService__Title = 327;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_OnlineService_Search
            /// Value: H
            /// </summary>
            public const int Editor_Ribbon_KeyTip_OnlineService_Search = 328;
            /// <summary>
            /// ID: Editor_Ribbon_KeyTip_OnlineService_Translate
            /// Value: L
            /// </summary>
            public const int Editor_Ribbon_KeyTip_OnlineService_Translate = 329;
            /// <summary>
            /// ID: Editor_Group_Quiz_CommandMultipleChoiche_Wpf
            /// Value: Multiple choice
            /// </summary>
            public const int Editor_Group_Quiz_CommandMultipleChoiche_Wpf = 330;
        }

        #endregion

        #region Strings
        /// <summary>
        /// This array is indexed directly by IDs 0 to 13 and is identical for every language. Its
        /// length has to equal CommonKeyCount. A shorter array makes the highest low IDs throw, and
        /// an extra entry can never be reached because ID 14 already reads the language array.
        /// Mnemonic removal and the null fallback do not apply to these entries.
        /// </summary>
        private static readonly string[] CommonStrings = new string[]
        {
            /* http://www.vokabel.example */ "http://www.vokabel.example",
            /* info@vokabel.example */ "info@vokabel.example",
            /* Vokabel */ "Vokabel",
            /* {0}-{1} {2} */ "{0}-{1} {2}",
            /* {0} - Vokabel */ "{0} - Vokabel",
            /* txt */ "txt",
            /* gls */ "gls",
            /* {0} - {1} */ "{0} - {1}",
            /* {0} */ "{0}",
            /* {0} */ "{0}",
            /* {0} - {1} */ "{0} - {1}",
            /* {0} - {1} ({2}) */ "{0} - {1} ({2})",
            /* ({0}) {1} */ "({0}) {1}",
            /* http://support.microsoft.com/kb/2607607 */ "http://support.microsoft.com/kb/2607607"
        };
        
        /// <summary>
        /// This array holds one entry per ID from 14 to 330, in ID order; the comment beside each
        /// entry plays no part in the lookup. It also backs DefaultLangagueSet, so a null here has
        /// no further fallback and GetString returns null for that ID in every language that also
        /// holds null. Entries built with System.Environment.NewLine are evaluated once, at type
        /// initialization, with the line separator of the running platform.
        /// </summary>
        private static readonly string[] Strings_en = new string[]
        {
            /* About */ "About Vokabel",
            /* About */ "About",
            /* Document properties */ "Document properties",
            /* Quiz settings */ "Quiz settings",
            /* App settings */ "App settings",
            /* English */ "English",
            /* French */ "French",
            /* Save? */ "Save?",
            /* Speech settings */ "_Speech settings",
            /* Speech settings */ "S_peech settings",
            /* Idle */ "Idle",
            /* Reading... */ "Reading...",
            /* Saving... */ "Saving...",
            /* Properties */ "Properties",
            /* Copy */ "Copy",
            /* Cut */ "Cut",
            /* Delete */ "Delete",
            /* Move down */ "Move down",
            /* Move up */ "Move up",
            /* Paste */ "Paste",
            /* Edit */ "Edit",
            /* Exit */ "Exit",
            /* New */ "New",
            /* Open */ "Open",
            /* Save */ "Save",
            /* Save As */ "Save As",
            /* File */ "File",
            /* About */ "About",
            /* Quiz settings */ "Quiz settings",
            /* Settings */ "Settings",
            /* Redo */ "Redo",
            /* Quiz */ "Quiz",
            /* Undo */ "Undo",
            /* Failed to open file {0}. {1}Error message: {2}*/ "Failed to open file {0}." + System.Environment.NewLine + System.Environment.NewLine + "Error message: {1}",
            /* Failed to open file */ "Failed to open file",
            /* Failed to save {0}.{1}Error message: {1}*/ "Failed to save {0}." + System.Environment.NewLine + System.Environment.NewLine + "Error message: {1}", 
            /* Failed to save {0}. Do you want to continue anyway?*/ "Failed to save {0}. Do you want to continue anyway?",
            /* Failed to save file */ "Failed to save file",
            /* Save things before it's lost? */ "Save things before it's lost?",
            /* _Open */ "_Open",
            /* Open title */ "Open title",
            /* _Save */ "_Save",
            /* Save */ "Save",
            /* All types */ "All types",
            /* Text file */ "Text file",
            /* Vokabel file */ "Vokabel file",
            /* Note */ "Note",
            /* Clipboard */ "Clipboard",
            /* Organize */ "Organize",
            /* Quiz */ "Quiz",
            /* Recent files */ "Recent files",
            /* Start */ "Start",
            /* There is no text to share. */ "There is no text to share.",
            /* _Author: */ "_Author:", 
            /* _Comment: */ "_Comment:",
            /* Header _1: */ "Header _1:",
            /* Header _2: */ "Header _2:",
            /* Properties */ "Properties",
            /* Cancel */ "Cancel",
            /* No */ "No",
            /* OK */ "OK",
            /* Yes */ "Yes",
            /* Cancel */ "Cancel",
            /* OK */ "OK",
            /* Create new list */ "Create new list",
            /* New/Open */ "New/Open",
            /* Open recent */ "Open recent",
            /* Open list */ "Open list",
            /* Open {0} */ "Open {0}",
            /* _Check characters: */ "_Check characters:",
            /* All */ "All",
            /* Letter and spaces */ "Letter and spaces", 
            /* Only letters */ "Only letters",
            /* _Check case */ "_Check case",
            /* Several answers: */ "Several answers:",
            /* All answers are required */ "All answers are required",
            /* One answer is enough */ "One answer is enough", 
            /* One answer is enough, but show all answers */ "One answer is enough, but show all answers",
            /* _Show answer if wrong */ "_Show answer if wrong",
            /* Play sound when _right */ "Play sound when _right",
            /* Play sound when _wrong */ "Play sound when _wrong",
            /* Correction */ "Correction",
            /* Include stared words: */ "Include stared words:",
            /* Always */ "Always",
            /* Never */ "Never",
            /* {0} % */ "{0} %",
            /* Number of _questions: */ "Number of _questions:",
            /* _Base quiz count: */ "_Base quiz count:",
            /* _Order: */ "_Order:",
            /* Backward */ "Backward", 
            /* Random */ "Random",
            /* Normal */ "Normal",
            /* Requiz: */ "Requiz:",
            /* After each quiz */ "After each quiz", 
            /* After each quiz (maximum one time) */ "After each quiz (maximum one time)",
            /* After each quiz (maximum two times) */ "After each quiz (maximum two times)",
            /* After each quiz (maximum three times) */ "After each quiz (maximum three times)",
            /* Ask immediately */ "Ask immediately",
            /* Never */ "Never",    
            /* Result */ "Result",
            /* Set flag if all answers were right */ "Set flag if all answers were right",
            /* Remove flag if some answer were wrong */ "Remove flag if some answer were wrong",
            /* #Quiz */ "Quiz",
            /* Quiz settings */ "Quiz settings",
            /* _Answer */ "_Answer",
            /* Right answer. You could also have replied: {0} */ "Right answer. You could also have replied: {0}",
            /* Right */ "Right",
            /* Wrong. The correct answer is: {0} */ "Wrong. The correct answer is: {0}", 
            /* Wrong answer */ "Wrong answer",
            /* {0} answers. */ "{0} answers.",
            /* {0} answers, {1} left. */ "{0} answers, {1} left.",
            /* Do you want to leave this quiz? */ "Do you want to leave this quiz?",
            /* Quit? */ "Quit?",
            /* Question {0} of {1}. Quiz {2} of {3}. {4} */ "Question {0} of {1}. Quiz {2} of {3}. {4}",
            /* Requiz {0} of {1}. */ "Requiz {0} of {1}.",
            /* Requiz {0}. */ "Requiz {0}.",
            /* Quiz */ "Quiz",
            /* Result */ "Result",
            /* Result */ "Result",
            /* _Clear recent list */ "_Clear recent list",
            /* Do you want to clear the list of recent files? */ "Do you want to clear the list of recent files?",
            /* Clear recent list */ "Clear recent list",
            /* (Auto detect) */ "(Auto detect)",
            /* _Language: */ "_Language:", 
            /* Settings */ "Settings",
            /* A B C 1 2 3 */ "A B C 1 2 3", 
            /* (None) */ "(None)",
            /* Test */ "Test",
            /* Speed: */ "Speed:",
            /* Extremely fast */ "Extremely fast",
            /* Extremely slow */ "Extremely slow",
            /* Fast */ "Fast",
            /* Normal */ "Normal",
            /* Slow */ "Slow",
            /* Very fast */ "Very fast",
            /* Very slow */ "Very slow",
            /* Test: */ "Test:",
            /* Speech settings */ "Speech settings",
            /* _Voice: */ "_Voice:", 
            /* V_olume: */ "V_olume:",
            /* Speech words in [brackets] */ "Speech words in [brackets]", 
            /* In quiz speech: */ "In quiz speech:",
            /* Answer */ "Answer",
            /* Nothing */ "Nothing",
            /* Question */ "Question", 
            /* Speech */ "Speech", 
            /* Swap order */ "Swap order", 
            /* Stars */ "Stars",
            /* Clear */ "Clear", 
            /* Set */ "Set", 
            /* Toggle */ "Toggle", 
            /* All */ "All",
            /* Switch */ "Switch",
            /* Cancel */ "Cancel", 
            /* Search for update */ "Search for update",
            /* Updates */ "Updates", 
            /* Failed */ "Failed", 
            /* Checking... */ "Checking...", 
            /* Update found */ "Update found", 
            /* No update found */ "No update found",
            /* _Check for software updates: */ "_Check for software updates:",
            /* Never */ "Never", 
            /* Once per day */ "Once per day", 
            /* Once per month */ "Once per month",
            /* Once per week */ "Once per week", 
            /* Import */ "Import",
            /* _Add */ "_Add", 
            /* Cancel */ "Cancel", 
            /* _Import */ "_Import", 
            /* OK */ "OK", 
            /* _Remove stars */ "_Remove stars",
            /* Import */ "Import",
            /* Duplicates: */ "Duplicates:", 
            /* File: */ "File:", 
            /* New items: */ "New items:", 
            /* Add */ "Add", 
            /* Select files to import */ "Select files to import",
            /* Details */ "Details",
            /* Overview */ "Overview", 
            /* Open example */ "Open example", 
            /* Getting examples... */ "Getting examples...", 
            /* Open example */ "Open example", 
            /* Open example */ "Open example",
            /* No example could be downloaded. Make sure you have Internet connection. */ "No example could be downloaded. Make sure you have Internet connection.", 
            /* Reading... */ "Reading...",
            /* _Open */ "_Open", 
            /* Save */ "Save", 
            /* Before you can use this example you need to save it first. */ "Before you can use this example you need to save it first.",
            /* Select file to download. */ "Select file to download.",
            /* _Filter: */ "_Filter:", 
            /* Enter your filter here */ "Enter your filter here", 
            /* {0} questions. */ "{0} questions.",
            /* No questions. */ "No questions.", 
            /* One question. */ "One question.",
            /* {0} examples found. */ "{0} examples found.",
            /* No examples found. */ "No examples found.",
            /* One example found. */ "One example found.",
            /* Use live tiles */ "Use live tiles",
            /* Enable this to show questions on your start screen. */ "Enable this to show questions on your start screen.",
            /* Language codes */ "AR,Arabic;BN,Bengali;DA,Danish;DE,German;EL,Greek;EN,English;EO,Esperanto;ES,Spanish;ET,Estonian;FA,Persian;FI,Finnish;FR,French;GU,Gujarati;HI,Hindi;IA,Interlingua;IS,Icelandic;IT,Italian;JA,Japanese;JV,Javanese;KO,Korean;KU,Kurdish;MR,Marathi;NO,Norwegian;PA,Punjabi;PL,Polish;PT,Portuguese;RU,Russian;SV,Swedish;TA,Tamil;TE,Telugu;TH,Thai;TR,Turkish;UR,Urdu;VI,Vietnamese;",
            /* You need to update Vokabel to be able to open examples. */ "You need to update Vokabel to be able to open examples.",
            /* All right */ "All right",
            /* All wrong */ "All wrong",
            /* Some right */ "Some right",
            /* No: */ "No:",
            /* Add synonym */ "Add synonym",
            /* More */ "More",
            /* You can install language packs in Windows to get access to more voices in other languages. Not all language packs has voices but it's available for the largest languages. */ "You can install language packs in Windows to get access to more voices in other languages. Not all language packs has voices but it's available for the largest languages.",
            /* Click here for instructions how to install language pack. */ "Click here for instructions how to install language pack.",
            /* You need Windows 8 or later to be able to install language packs. */ "You need Windows 8 or later to be able to install language packs.",
            /* Homepage: */ "Homepage:",
            /* Support: */ "Support:",
            /* Vokabel {0} */ "Vokabel {0}",
            /* Use spellchecking */ "Use spellchecking",
            /* Enable _synonyms: */ "Enable _synonyms:",
            /* Enable synonyms to be able to enter several options for a question or answer. Even if this setting is off you can always insert a synonym with Shift+Enter. */ "Enable synonyms to be able to enter several options for a question or answer. Even if this setting is off you can always insert a synonym with Shift+Enter.",
            /* Spellchecking is used when you enter answers and questions with the virtual keyboard. */ "Spellchecking is used when you enter answers and questions with the virtual keyboard.",
            /* Save your lists on OneDrive. Then you could use your lists on other devices. */ "Save your lists on OneDrive. Then you could use your lists on other devices.",
            /* Vokabel is also available for the desktop in Windows and for Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */ "Vokabel is also available for the desktop in Windows and for Android devices. Visit;{minera-web}www.vokabel.example;to get more information.",
            /* Do you want to have several answers on a question? Open;{settings}application settings;and activate synonyms. */ "Do you want to have several answers on a question? Open;{settings}application settings;and activate synonyms.",
            /* Words that are written inside [brackets] doesn't need to be entered in a quiz. If you for instance have "right [direction]" in list you only need to enter "right" in the quiz. */ "Words that are written inside [brackets] doesn't need to be entered in a quiz. If you for instance have \"right [direction]\" in list you only need to enter \"right\" in the quiz.",
            /* You don't want to see more tips? Open;{settings}application settings;and disable tips. */ "You don't want to see more tips? Open;{settings}application settings;and disable tips.",
            /* Tip: */ "Tip:",
            /* Privacy policy */ "Privacy policy",
            /* Editing */ "Editing",
            /* General */ "General",
            /* Live panel */ "Live panel",
            /* Start */ "Start",
            /* Show tips */ "Show tips",
            /* Vokabel is also available as a desktop application and as an app for Android. */ "Vokabel is also available as a desktop application and as an app for Android.",
            /* Vokabel is also available as an app for Windows 8.1 and Android. */ "Vokabel is also available as an app for Windows 8.1 and Android.",
            /* Flashcard */ "Flashcard",
            /* I _know */ "I _know",
            /* I _don't know */ "I _don't know",
            /* Flashcard */ "Flashcard",
            /* _Turn */ "_Turn",
            /* Learning */ "Learning",
            /* Miscellaneous */ "Miscellaneous",
            /* Use spellchecking on notes */ "Use spellchecking on notes",
            /* Click here to download. */ "Click here to download.",
            /* A new version of Vokabel was found. */ "A new version of Vokabel was found.",
            /* Editor_Header_RecentFiles */ "Recent files",
            /* F */ "F",
            /* B */ "B",
            /* X */ "X",
            /* N */ "N",
            /* O */"O",
            /* E */ "E",
            /* S */ "S",
            /* A */ "A",
            /* I */ "I",
            /* S */ "S",
            /* C */ "C",
            /* X */ "X",
            /* V */ "V",
            /* E */ "E",
            /* P */ "P",
            /* I */ "I",
            /* D */ "D",
            /* U */ "U",
            /* W */ "W",
            /* R */ "R",
            /* S */ "S",
            /* T */ "T",
            /* Q1 */ "Q1",
            /* Q2 */ "Q2",
            /* Q3 */ "Q3",
            /* G */ "G",
            /* O */ "O",
            /* Open _latest used file on start: */ "Open _latest used file on start:",
            /* Hangman */ "Hangman",
            /* Q4 */ "Q4",
            /* Q5 */ "Q5",
            /* Q6 */ "Q6",
            /* Q7 */ "Q7",
            /* Q8 */ "Q8",
            /* Q9 */ "Q9",
            /* All */ "All",
            /* Close*/ "Close",
            /* Next tip*/ "Next tip",
            /* Show _tips on start: */"Show _tips on start:",
            /* Vokabel is also available as an app for Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */"Vokabel is also available as an app for Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information.",
            /* Imports_List_Column_Filename */"Filename",
            /* Words */"Words",
            /* Quiz_FlashCard_Description */"Test and correct yourself.",
            /* Quiz_HangMan_Description */"Play hang man.",
            /* Quiz_Learning_Description */"An ordinary quiz where you see the answer before you enter it.",
            /* Quiz_Normal_Description */"An ordinary quiz where you enter the answer.",
            /* Quiz_QuizSettings_Description */"Change settings.",
            /* Anagram */"Anagram",
            /* Anagram_Description */"Play anagram",
            /* Order: */"Order:",
            /* O */ "O",
            /* N */ "N",
            /* Section_About */"About",
            /* Section_Credits */"Credits",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */"Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information.",
            /* Vokabel is using;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.; */"Vokabel is using;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.;",
            /* Language */"Language",
            /* Translator */"Translator",
            /* Editor_About_TranslatorHowTo */"Do you speak another language and want to translate Vokabel?; {minera-email}Contact us;for more information. You don't need any programming knowledge to this.",
            /* Editor_About_TranslatorInfo */"Translations is made by:",
            /* _Translator_Name */ "Sample Studio", 
            /* Translations */"Translations",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. */"Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices.",
            /* Multiple choice( */"Multiple choice",
            /* Pick one of four */"Pick one of four",
            /* Send e-mail */"Send e-mail",
            /* Here is a file that I'm using with Vokabel ({0}). You can download Vokabel from http://www.vokabel.example. */"Here is a file that I'm using with Vokabel ({0}). You can download Vokabel from http://www.vokabel.example.",
            /* File to Vokabel ({0}) */"File to Vokabel ({0})",
            /* Editor_Ribbon_KeyTip_File_SendEmail */"M",
            /* Search */"Search",
            /* Translate */"Translate",
            /* Online services */"Online services",
            /* Editor_Ribbon_KeyTip_OnlineService_Search */"H",
            /* Editor_Ribbon_KeyTip_OnlineService_Translate */"L",
            /* Multiple choice (Wpf) */"Multiple choice",
         };
        
        /// <summary>
        /// This array has to hold as many entries as Strings_en, in the same order, because the
        /// same position is read from both. A position left null shows the English text. An array
        /// that ends early throws IndexOutOfRangeException for the IDs past its end instead of
        /// falling back. Swapping or inserting entries compiles and runs without error but shows
        /// each moved text under another ID.
        /// </summary>
        private static readonly string[] Strings_sv = new string[]
         {
            /* About */ "Om Vokabel",
            /* About */ "Om",
            /* Document properties */ "Dokumentegenskaper",
            /* Quiz settings */ "Förhörsinställningar",
            /* App settings */ "Appinställningar",
            /* English */ "Svenska",
            /* French */ "Engelska",
            /* Save? */ "Spara?",
            /* Speech settings */ "_Röstinställningar",
            /* Speech settings */ "Rö_stinställningar",
            /* Idle */ "Klar",
            /* Reading... */ "Öppnar...",
            /* Saving... */ "Sparar...",
            /* Properties */ "Egenskaper",
            /* Copy */ "Kopiera",
            /* Cut */ "Klipp ut",
            /* Delete */ "Ta bort",
            /* Move down */ "Flytta ned",
            /* Move up */ "Flytta upp",
            /* Paste */ "Klistra in",
            /* Edit */ "Redigera",
            /* Exit */ "Avsluta",
            /* New */ "Ny",
            /* Open */ "Öppna",
            /* Save */ "Spara",
            /* Save As */ "Spara som",
            /* File */ "Arkiv",
            /* About */ "Om",
            /* Quiz settings */ "Förhörsinställningar",
            /* Settings */ "Inställningar",
            /* Redo */ "Gör om",
            /* Quiz */ "Standard",
            /* Undo */ "Ångra",
            /* Failed to open file {0}. {1}Error message: {2}*/ "Det gick inte att läsa {0}." + System.Environment.NewLine + System.Environment.NewLine + "Felmeddelande: {1}",
            /* Failed to open file */ "Inläsning misslyckades",
            /* Failed to save {0}.{1}Error message: {1}*/ "Det gick inte att spara {0}." + System.Environment.NewLine + System.Environment.NewLine + "Felmeddelande: {1}", 
            /* Failed to save {0}. Do you want to continue anyway?*/ "Det gick inte att spara {0}. Vill du fortsätta ändå?",
            /* Failed to save file */ "Sparning misslyckades",
            /* Save things before it's lost? */ "Vill du spara dina ändringar?",
            /* _Open */ "_Öppna",
            /* Open title */ "Öppna",
            /* _Save */ "_Spara",
            /* Save */ "Spara",
            /* All types */ "Alla filer",
            /* Text file */ "Textdokument",
            /* Vokabel file */ "Vokabelfil",
            /* Note */ "Anteckning",
            /* Clipboard */ "Urklipp",
            /* Organize */ "Organisera",
            /* Quiz */ "Förhör",
            /* Recent files */ "Nyligen använda dokument",
            /* Start */ "Start",
            /* There is no text to share. */ "Det finns ingen text att dela.",
            /* _Author: */ "_Författare:", 
            /* _Comment: */ "_Kommentar:",
            /* Header _1: */ "Rubrik _1:",
            /* Header _2: */ "Rubrik _2:",
            /* Properties */ "Egenskaper",
            /* Cancel */ "Avbryt",
            /* No */ "Nej",
            /* OK */ "OK",
            /* Yes */ "Ja",
            /* Cancel */ "Avbryt",
            /* OK */ "OK",
            /* Create new list */ "Skapa ny lista",
            /* New/Open */ "Ny/Öppna",
            /* Open recent */ "Öppna tidigare",
            /* Open list */ "Öppna lista",
            /* Open {0} */ "Öppna {0}",
            /* _Check characters: */ "Tecken som ska _rättas:",
            /* All */ "Alla",
            /* Letter and spaces */ "Bokstäver och mellanslag", 
            /* Only letters */ "Endast bokstäver",
            /* _Check case */ "_Kontrollera versaler/gemener",
            /* Several answers: */ "Frågor med flera svar:",
            /* All answers are required */ "Alla svar krävs",
            /* One answer is enough */ "Ett svar räcker", 
            /* One answer is enough, but show all answers */ "Ett svar räcker, men visa alla svar",
            /* _Show answer if wrong */ "_Visa svar vid fel",
            /* Play sound when _right */ "Spela ljud vid _rätt",
            /* Play sound when _wrong */ "Spela ljud vid _fel",
            /* Correction */ "Rättning",
            /* Include stared words: */ "Ta med _flaggade ord:",
            /* Always */ "Alltid",
            /* Never */ "Aldrig",
            /* {0} % */ "{0} %",
            /* Number of _questions: */ "Antal fr_ågor:",
            /* _Base quiz count: */ "Antal _förhör:",
            /* _Order: */ "_Sortering:",
            /* Backward */ "Baklänges", 
            /* Random */ "Blandat",
            /* Normal */ "Normal",
            /* Requiz: */ "_Omförhör:",
            /* After each quiz */ "Efter varje förhör", 
            /* After each quiz (maximum one time) */ "Efter varje förhör (max en gång)",
            /* After each quiz (maximum two times) */ "Efter varje förhör (max två gånger)",
            /* After each quiz (maximum three times) */ "Efter varje förhör (max tre gånger)",
            /* Ask immediately */ "Fråga om direkt",
            /* Never */ "Aldrig",    
            /* Result */ "Resultat",
            /* Set flag if all answers were right */ "Flagga om alla svar var _rätt",
            /* Remove flag if some answer were wrong */ "Ta bort flagga om något svar var _fel",
            /* Quiz */ "Förhör",
            /* Quiz settings */ "Förhörsinställningar",
            /* _Answer */ "_Svara",
            /* Right answer. You could also have replied: {0} */ "Rätt svarat. Du kunde också ha svarat: {0}",
            /* Right */ "Rätt",
            /* Wrong. The correct answer is: {0} */ "Fel. Rätt svar är: {0}", 
            /* Wrong answer */ "Fel svar",
            /* {0} answers. */ "{0} svar",
            /* {0} answers, {1} left. */ "{0} svar, {1} kvar.",
            /* Do you want to leave this quiz? */ "Vill du avsluta det här förhöret?",
            /* Quit? */ "Avsluta?",
            /* Question {0} of {1}. Quiz {2} of {3}. {4} */ "Fråga {0} av {1}. Förhör {2} av {3}. {4}",
            /* Requiz {0} of {1}. */ "Omförhör {0} av {1}.",
            /* Requiz {0}. */ "Omförhör {0}.",
            /* Quiz */ "Förhör",
            /* Result */ "Resultat",
            /* Result */ "Resultat",
            /* _Clear recent list */ "_Rensa tidigare",
            /* Do you want to clear the list of recent files? */ "Vill du tömma listan med tidigare filer?",
            /* Clear recent list */ "Rensa tidigare filer",
            /* (Auto detect) */ "(Automatiskt)",
            /* _Language: */ "_Språk:", 
            /* Settings */ "Inställningar",
            /* A B C 1 2 3 */ "A B C 1 2 3", 
            /* (None) */ "(Ingen)",
            /* Test */ "_Testa",
            /* Speed: */ "_Hastighet:",
            /* Extremely fast */ "Extremt snabbt",
            /* Extremely slow */ "Extremt långsamt",
            /* Fast */ "Snabbt",
            /* Normal */ "Normal",
            /* Slow */ "Långsamt",
            /* Very fast */ "Mycket snabbt",
            /* Very slow */ "Mycket långsamt",
            /* Test: */ "Test:",
            /* Speech settings */ "Röstinställningar",
            /* _Voice: */ "_Röst:", 
            /* V_olume: */ "_Volym:",
            /* Speech words in [brackets] */ "Uttala ord i [klamrar]", 
            /* In quiz speech: */ "Uttala:",
            /* Answer */ "Svaret",
            /* Nothing */ "Inget",
            /* Question */ "Frågan", 
            /* Speech */ "Röstinställningar", 
            /* Swap order */ "Växla ordning", 
            /* Stars */ "Stjärnor", 
            /* Clear */ "Rensa",
            /* Set */ "Sätt", 
            /* Toggle */ "Växla", 
            /* All */ "Allt",
            /* Switch */ "Växla",
            /* Cancel */ "Avbryt", 
            /* Search for update */ "Sök efter uppdateringar",
            /* Updates */ "Uppdateringar", 
            /* Failed */ "Kontroll misslyckades", 
            /* Checking... */ "Kontrollerar...", 
            /* Update found */ "Uppdatering hittades", 
            /* No update found */ "Ingen uppdatering tillgänglig",
            /* _Check for software updates: */ "S_ök efter uppdateringar:",
            /* Never */ "Aldrig", 
            /* Once per day */ "En gång per dag", 
            /* Once per month */ "En gång per månad",
            /* Once per week */ "En gång per vecka", 
            /* Import */ "Importera",
            /* _Add */ "_Lägg till", 
            /* Cancel */ "Avbryt", 
            /* _Import */ "_Importera", 
            /* OK */ "OK", 
            /* _Remove stars */ "Ta bort stjärnor",
            /* Import */ "Importera",
            /* Duplicates: */ "Dubbletter:", 
            /* File: */ "Fil:", 
            /* New items: */ "Antal nya:", 
            /* Add */ "Lägg till", 
            /* Select files to import */ "Välj filer som ska importeras",
            /* Details */ "Detaljer",
            /* Overview */ "Översikt", 
            /* Open example */ "Öppna exempel", 
            /* Getting examples... */ "Hämtar exempel...", 
            /* Open example */ "Öppna exempel", 
            /* Open example */ "Öppna exempel",
            /* No example could be downloaded. Make sure you have Internet connection. */ "Det gick inte att hämta några exempel. Kontrollera att du har anslutning till Internet.", 
            /* Reading... */ "Läser...",
            /* _Open */ "_Öppna", 
            /* Save */ "Spara", 
            /* Before you can use this example you need to save it first. */ "Innan du kan använda den här filen måste du först spara den.",
            /* Select file to download. */ "Välj en fil.",
            /* _Filter: */ "_Filter:", 
            /* Enter your filter here */ "Skriv här för att filtrera", 
            /* {0} questions. */ "{0} frågor.",
            /* No questions. */ "Inga frågor.", 
            /* One question. */ "En fråga.",
            /* {0} examples found. */ "{0} exempel hittades.",
            /* No examples found. */ "Inga exempel hittades.",
            /* One example found. */ "Ett exempel hittades.",
            /* Use live tiles */ "Använd levande panel",
            /* Enable this to show questions on your start screen. */ "Aktivera detta för att visa frågor på startskärmen.",
            /* Language codes */ "AR,Arabiska;BN,Bengaliska;DA,Danska;DE,Tyska;EL,Grekiska;EN,Engelska;EO,Esperanto;ES,Spanska;ET,Estniska;FA,Persiska;FI,Finska;FR,Franska;GU,Gujarati;HI,Hindi;IA,Interlingua;IS,Isländska;IT,Italienska;JA,Japanska;JV,Javanesiska;KO,Koreanska;KU,Kurdiska;MR,Marathi;NO,Norska;PA,Punjabi;PL,Polish;PT,Portugisiska;RU,Ryska;SV,Svenska;TA,Tamilska;TE,Telugiska;TH,Thai;TR,Turkiska;UR,Urdu;VI,Vietnamesiskt;",
            /* You need to update Vokabel to be able to open examples. */ "Du behöver uppdatera Vokabel för att kunna öppna exempel.",
            /* All right */ "Alla rätt",
            /* All wrong */ "Alla fel",
            /* Some right */ "Några rätt",
            /* No: */ "Nr:",
            /* Add synonym */ "Lägg till synonym",
            /* More */ "Mer",
            /* You can install language packs in Windows to get access to more voices in other languages. Not all language packs has voices but it's available for the largest languages. */ "Du kan få fler röster på andra språk om du installerar språkpaket i Windows. Alla språkpaket innehåller inte röster men det finns för de största språken.",
            /* Click here for instructions how to install language pack. */ "Läs här hur man installerar språkpaket.",
            /* You need Windows 8 or later to be able to install language packs. */ "Det går endast att installera språkpaket i Windows 8 eller senare.",
            /* Homepage: */ "Hemsida:",
            /* Support: */ "Support:",
            /* Vokabel {0} */ "Vokabel {0}",
            /* Use spellchecking */ "Använd rättstavning",
            /* Enable _synonyms: */ "Aktivera stöd för _synonymer:",
            /* Enable synonyms to be able to enter several options for a question or answer. Even if this setting is off you can always insert a synonym with Shift+Enter. */ "Med synonymer blir det möjligt att skriva in flera alternativ för frågor eller svar. Du kan alltid lägga till en synonym med Shift+Enter, även om den här inställningen är avstängd.",
            /* Spellchecking is used when you enter answers and questions with the virtual keyboard. */ "Rättstavning används när du skriver in frågor och svar med det virtuella tangentbordet.",
            /* Save your lists on OneDrive. Then you could use your lists on other devices. */ "Om du sparar dina listor på OneDrive kan du öppna dom på andra enheter.",
            /* Vokabel is also available for the desktop in Windows and for Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */ "Vokabel finns också i en version för skrivbordet om du föredrar det. Du kan också köra Vokabel på Androidenheter. Besök;{minera-web}www.vokabel.example;för mer information.",
            /* Do you want to have several answers on a question? Open;{settings}application settings;and activate synonyms. */ "Vill du ha flera svarsalternativ på en fråga? Öppna;{settings}programinställningarna;och välj att aktivera synonymer.",
            /* Words that are written inside [brackets] doesn't need to be entered in a quiz. If you for instance have "right [direction]" in list you only need to enter "right" in the quiz. */ "Saker som du skriver innanför [klamrar] behöver inte skrivas in vid förhör. Om du t ex skriver \"val [djur]\" i din lista räcker det med att skriva in \"val\" i förhöret.",
            /* You don't want to see more tips? Open;{settings}application settings;and disable tips. */ "Vill du inte se fler tips? Öppna;{settings}programinställningarna;och stäng av tipsen.",
            /* Tip: */ "Tips:",
            /* Privacy policy */ "Sekretesspolicy",
            /* Editing */ "Redigering",
            /* General */ "Allmänt",
            /* Live panel */ "Levande panel",
            /* Start */ "Start",
            /* Show tips */ "Visa tips",
            /* Vokabel is also available as a desktop application and as an app for Android. */ "Vokabel finns också i en version för skrivbordet och som app för Android.",
            /* Vokabel is also available as an app for Windows 8.1 and Android. */ "Vokabel finns också som app för Windows 8.1 och Android.",
            /* Flashcard */ "Bildspel",
            /* I _know */ "Jag _kan",
            /* I _don't know */ "Jag kan _inte",
            /* Flashcard */ "Bildspel",
            /* _Turn */ "_Vänd",
            /* Learning */ "Inlärning",
            /* Miscellaneous */ "Övrigt",
            /* Use spellchecking on notes */ "Använd rättstavning på anteckningar",
            /* Click here to download. */ "Klicka här för att ladda ned.",
            /* A new version of Vokabel was found. */ "En ny version av Vokabel hittades.",
            /* Editor_Header_RecentFiles */ "Nyligen använda dokument",
            /* F */ "A",
            /* B */ "O",
            /* X */ "A",
            /* N */ "N",
            /* O */ "Ö",
            /* E */ "E",
            /* S */ "S",
            /* A */ "M",
            /* I */ "I",
            /* S */ "S",
            /* C */ "C",
            /* X */ "X",
            /* V */ "V",
            /* E */ "B",
            /* P */ "E",
            /* I */ "I",
            /* D */ "N",
            /* U */ "U",
            /* W */ "Ä",
            /* R */ "R",
            /* S */ "S",
            /* T */ "L",
            /* Q1 */ "F1",
            /* Q2 */ "F2",
            /* Q3 */ "F3",
            /* G */ "Ö",
            /* O */ "L",
            /* Open _latest used file on start: */ "Öppna _automatiskt senast använda fil:",
            /* Hangman */ "Hänga gubbe",
            /* Q4 */ "F4",
            /* Q5 */ "F5",
            /* Q6 */ "F6",
            /* Q7 */ "F7",
            /* Q8 */ "F8",
            /* Q9 */ "F9",
            /* All */ "Allt",
            /* Close*/ "Stäng",
            /* Next tip*/ "Nästa tips",
            /* Show _tips on start: */ "Visa _tips när Vokabel startar:",
            /* Vokabel is also available as an app for Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */"Vokabel finns också som app för Windows 8.1 och för Android. Besök;{minera-web}www.vokabel.example;för mer information.",
            /* Imports_List_Column_Filename */"Filnamn",
            /* Words */"Frågor",
            /* Quiz_FlashCard_Description */"Förhör och rätta dig själv",
            /* Quiz_HangMan_Description */"Spela hänga gubbe",
            /* Quiz_Learning_Description */"Ett vanligt förhör där du få se svaret innan du skriver det.",
            /* Quiz_Normal_Description */"Ett vanligt förhör där du skriver in svaret.",
            /* Quiz_QuizSettings_Description */"Ändra inställningar för förhör.",
            /* Anagram */"Anagram",
            /* Anagram_Description */"Spela anagram",
            /* Order: */"Förhörsordning:",
            /* O */ "G",
            /* N */ "Å",
            /* Section_About */"Om",
            /* Section_Credits */"Tack till",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */"Vokabel finns också som app för skrivbordet, Windows 8.1 och för Android. Besök;{minera-web}www.vokabel.example;för mer information.",
            /* Vokabel is using;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.; */"Vokabel använder sig av;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.;",
            /* Language */"Språk",
            /* Translator */"Översättare",
            /* Editor_About_TranslatorHowTo */"Talar du ett annat språk och vill översätta Vokabel till det?; {minera-email}Kontakta oss;för mer information. Du behöver inga kunskaper i programmering för att göra detta.",
            /* Editor_About_TranslatorInfo */"Översättningar är gjorda av:",
            /* _Translator_Name */ "Sample Studio", 
            /* Translations */"Översättningar",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. */"Vokabel finns också som app för skrivbordet, Windows 8.1 och för Android.",
            /* Multiple choice( */"Flervalsfrågor",
            /* Pick one of four */"Välj en av fyra",
            /* Send e-mail */"Skicka med e-post",
            /* Here is a file that I'm using with Vokabel ({0}). You can download Vokabel from http://www.vokabel.example. */"Här kommer en fil som jag har gjort för Vokabel ({0}). Vokabel kan laddas ned från http://www.vokabel.example.",
            /* File to Vokabel ({0}) */"Fil för Vokabel ({0})",
            /* Editor_Ribbon_KeyTip_File_SendEmail */"P",
            /* Search */"Sök",
            /* Translate */"Översätt",
            /* Online services */"Webbtjänster",
            /* Editor_Ribbon_KeyTip_OnlineService_Search */"K",
            /* Editor_Ribbon_KeyTip_OnlineService_Translate */"T",
            /* Multiple choice (Wpf) */"Flervals- frågor",
         };
        
        /// <summary>
        /// The same length and order rule as for Strings_sv applies. The underscores here mark each
        /// language's own access keys and may sit on different words than in the English text, or
        /// be absent.
        /// </summary>
        private static readonly string[] Strings_de = new string[]
         {
            /* About */ "Über Vokabel",
            /* About */ "Über",
            /* Document properties */ "Dokumenteigenschaften",
            /* Quiz settings */ "Abfrageeinstellungen",
            /* App settings */ "App-Einstellungen",
            /* English */ "Deutsch",
            /* French */ "Englisch",
            /* Save? */ "Speichern?",
            /* Speech settings */ "_Spracheinstellungen",
            /* Speech settings */ "S_pracheinstellungen",
            /* Idle */ "Bereit",
            /* Reading... */ "Lese …",
            /* Saving... */ "Speichere ...",
            /* Properties */ "Eigenschaften",
            /* Copy */ "Kopie",
            /* Cut */ "Ausschneiden",
            /* Delete */ "Löschen",
            /* Move down */ "Nach unten schieben",
            /* Move up */ "Nach oben schieben", 
            /* Paste */ "Einfügen",
            /* Edit */ "Bearbeiten",
            /* Exit */ "Verlassen",
            /* New */ "Neu",
            /* Open */ "Öffnen",
            /* Save */ "Speichern",
            /* Save As */ "Speichern unter",
            /* File */ "Datei",
            /* About */ "Über",
            /* Quiz settings */ "Abfrageeinstellungen",
            /* Settings */ "Einstellungen",
            /* Redo */ "Nochmal",
            /* Quiz */ "Abfragen",
            /* Undo */ "Rückgängig",
            /* Failed to open file {0}. {1}Error message: {2}*/ "Fehler beim Öffnen der Datei {0}." + System.Environment.NewLine + System.Environment.NewLine + "Fehlermeldung: {1}",
            /* Failed to open file */ "Konnte die Datei nicht öffnen",
            /* Failed to save {0}.{1}Error message: {1}*/ "Fehler beim Speichern {0}." + System.Environment.NewLine + System.Environment.NewLine + "Fehlermeldung: {1}", 
            /* Failed to save {0}. Do you want to continue anyway?*/ "Fehler beim Speichern {0}. Willst du trotzdem fortfahren?",
            /* Failed to save file */ "Fehler beim Speichern der Datei",
            /* Save things before it's lost? */ "Speichere Inhalte bevor sie verloren gehen?",
            /* _Open */ "_Öffnen",
            /* Open title */ "Öffne Titel",
            /* _Save */ "_Speichern",
            /* Save */ "Speichern",
            /* All types */ "Alle Typen",
            /* Text file */ "Textdatei",
            /* Vokabel file */ "Vokabel-Datei",
            /* Note */ "Notiz",
            /* Clipboard */ "Zwischenablage",
            /* Organize */ "Organisieren",
            /* Quiz */ "Abfragen",
            /* Recent files */ "Letzte Dateien",
            /* Start */ "Start",
            /* There is no text to share. */ "Es gibt keinen Text zu teilen.",
            /* _Author: */ "_Autor:", 
            /* _Comment: */ "_Kommentar:",
            /* Header _1: */ "Kopfzeile _1:",
            /* Header _2: */ "Kopfzeile _2:",
            /* Properties */ "Eigenschaften",
            /* Cancel */ "Abbrechen",
            /* No */ "Nein",
            /* OK */ "OK",
            /* Yes */ "Ja",
            /* Cancel */ "Abbrechen",
            /* OK */ "OK",
            /* Create new list */ "Erstelle eine neue Liste",
            /* New/Open */ "Neu / Öffnen",
            /* Open recent */ "Öffnen letzte Liste",
            /* Open list */ "Öffnen Liste",
            /* Open {0} */ "Öffnen {0}",
            /* _Check characters: */ "_Zeichenüberprüfung:",
            /* All */ "Alle",
            /* Letter and spaces */ "Buchstaben und Leerzeichen", 
            /* Only letters */ "Nur Buchstaben",
            /* _Check case */ "_Groß-/Kleinschreibung prüfen",
            /* Several answers: */ "_Mehrere Antworten:",
            /* All answers are required */ "Alle Antworten erforderlich",
            /* One answer is enough */ "Eine Antwort genügt", 
            /* One answer is enough, but show all answers */ "Eine Antwort genügt, aber zeige alle Antworten",
            /* _Show answer if wrong */ "_Antwort anzeigen, wenn falsch",
            /* Play sound when _right */ "Ton abspielen, wenn Antwort _richtig",
            /* Play sound when _wrong */ "Ton abspielen, wenn Antwort _falsch",
            /* Correction */ "Verbesserungen",
            /* Include stared words: */ "_Verwende Wörter mit Sternmarkierung:",
            /* Always */ "Immer",
            /* Never */ "Nie",
            /* {0} % */ "{0}%",
            /* Number of _questions: */ "Anzahl der _Fragen:",
            /* _Base quiz count: */ "Anzahl der _Abfragerunden:",
            /* _Order: */ "_Reihenfolge:",
            /* Backward */ "Von hinten", 
            /* Random */ "Zufällig",
            /* Normal */ "Von vorne",
            /* Requiz: */ "A_bfragewiederholung:",
            /* After each quiz */ "Nach jeder Abfragerunde", 
            /* After each quiz (maximum one time) */ "Nach jeder Abfragerunde (maximal einmal)",
            /* After each quiz (maximum two times) */ "Nach jeder Abfragerunde (maximal zweimal)",
            /* After each quiz (maximum three times) */ "Nach jeder Abfragerunde (maximal dreimal)",
            /* Ask immediately */ "Frage sofort",
            /* Never */ "Nie",    
            /* Result */ "Ergebnis",
            /* Set flag if all answers were right */ "Setze das Kennzeichen, wenn alle Antworten _richtig waren",
            /* Remove flag if some answer were wrong */ "Entferne das Kennzeichen, wenn einige Antwort _falsch waren",
            /* Quiz */ "Abfrage",
            /* Quiz settings */ "Abfrageeinstellungen",
            /* _Answer */ "_Antwort",
            /* Right answer. You could also have replied: {0} */ "Richtige Antwort. Weitere mögliche Antworten: {0}",
            /* Right */ "Richtig",
            /* Wrong. The correct answer is: {0} */ "Falsch. Die richtige Antwort ist: {0}", 
            /* Wrong answer */ "Falsche Antwort",
            /* {0} answers. */ "{0} Antworten.",
            /* {0} answers, {1} left. */ "{0} Antworten, {1} verbleibend.",
            /* Do you want to leave this quiz? */ "Willst du diese Abfrage verlassen?",
            /* Quit? */ "Beenden?",
            /* Question {0} of {1}. Quiz {2} of {3}. {4} */ "Frage {0} von {1}. Abfragerunde {2} von {3}. {4}",
            /* Requiz {0} of {1}. */ "Abfragewiederholung {0} von {1}.",
            /* Requiz {0}. */ "Abfragewiederholung {0}.",
            /* Quiz */ "Abfrage",
            /* Result */ "Ergebnis",
            /* Result */ "Ergebnis",
            /* _Clear recent list */ "Leere aktuelle Liste",
            /* Do you want to clear the list of recent files? */ "Willst du die Liste der zuletzt verwendeten Dateien leeren?",
            /* Clear recent list */ "Leere aktuelle Liste",
            /* (Auto detect) */ "(Automatische Erkennung)",
            /* _Language: */ "_Sprache:", 
            /* Settings */ "Einstellungen",
            /* A B C 1 2 3 */ "A B C 1 2 3", 
            /* (None) */ "(Keine)",
            /* Test */ "Test",
            /* Speed: */ "Geschwindigkeit:",
            /* Extremely fast */ "Extrem schnell",
            /* Extremely slow */ "Extrem langsam",
            /* Fast */ "Schnell",
            /* Normal */ "Normal",
            /* Slow */ "Langsam",
            /* Very fast */ "Sehr schnell",
            /* Very slow */ "Sehr langsam",
            /* Test: */ "Testen:",
            /* Speech settings */ "Spracheinstellungen",
            /* _Voice: */ "Stimme:", 
            /* V_olume: */ "Lautstärke:",
            /* Speech words in [brackets] */ "_Lese Wörter in [Klammern] vor", 
            /* In quiz speech: */ "_Vorlesen:",
            /* Answer */ "Antwort",
            /* Nothing */ "Nichts",
            /* Question */ "Frage", 
            /* Speech */ "Vorlesesprache", 
            /* Swap order */ "Reihenfolge umdrehen", 
            /* Stars */ "Sterne",
            /* Clear */ "Leeren", 
            /* Set */ "Setzen", 
            /* Toggle */ "Umdrehen", 
            /* All */ "Alle",
            /* Switch */ "Vertauschen", 
            /* Cancel */ "Abbrechen", 
            /* Search for update */ "Aktualisierungen suchen",
            /* Updates */ "Aktualisierungen", 
            /* Failed */ "Fehlgeschlagen", 
            /* Checking... */ "Überprüfen ...", 
            /* Update found */ "Aktualisierung gefunden", 
            /* No update found */ "Keine Aktualisierung gefunden",
            /* _Check for software updates: */ "_Auf Software-Updates prüfen:",
            /* Never */ "Nie", 
            /* Once per day */ "Einmal täglich", 
            /* Once per month */ "Einmal im Monat",
            /* Once per week */ "Einmal pro Woche", 
            /* Import */ "Importieren",
            /* _Add */ "_Hinzufügen", 
            /* Cancel */ "Abbrechen", 
            /* _Import */ "_Importieren", 
            /* OK */ "OK", 
            /* _Remove stars */ "Sterne entfernen",
            /* Import */ "Importieren",
            /* Duplicates: */ "Doppelte:", 
            /* File: */ "Datei:", 
            /* New items: */ "Neue Einträge:", 
            /* Add */ "Hinzufügen", 
            /* Select files to import */ "Wähle die zu importierenden Dateien",
            /* Details */ "Einzelheiten",
            /* Overview */ "Überblick", 
            /* Open example */ "Beispiel öffnen", 
            /* Getting examples... */ "Beispiele holen...", 
            /* Open example */ "Öffne Beispiel", 
            /* Open example */ "Öffnen Beispiel",
            /* No example could be downloaded. Make sure you have Internet connection. */ "Es konnten keine Beispiele heruntergeladen werden. Prüfe deine Internet-Verbindung.", 
            /* Reading... */ "Lese...",
            /* _Open */ "_Öffnen", 
            /* Save */ "Speichern", 
            /* Before you can use this example you need to save it first. */ "Bevor du dieses Beispiel verwenden kannst musst du es zuerst speichern.",
            /* Select file to download. */ "Wähle eine Datei zum Herunterladen.",
            /* _Filter: */ "_Filter:", 
            /* Enter your filter here */ "Deinen Filter hier eingeben", 
            /* {0} questions. */ "{0} Fragen.",
            /* No questions. */ "Keine Fragen.", 
            /* One question. */ "Eine Frage.",
            /* {0} examples found. */ "{0} Beispiele gefunden.",
            /* No examples found. */ "Keine Beispiele gefunden.",
            /* One example found. */ "Ein Beispiel gefunden.",
            /* Use live tiles */ "Verwende Live-Kacheln",
            /* Enable this to show questions on your start screen. */ "Aktiviere diese Option um Fragen auf dem Startbildschirm zu zeigen.",
            /* Language codes */ "AR,Arabisch;BN,Bengali;DA,Dänisch;DE,Deutsch;EL,Griechisch;EN,Englisch;EO,Esperanto;ES,Spanisch;ET,Estnisch;FA,Persisch;FI,Finnisch;FR,Französisch;GU,Gujarati;HI,Hindi;IA,Interlingua;IS,Isländisch;IT,Italienisch;JA,japanisch;JV,Javaner;KO,Koreanisch;KU,Kurdisch;MR,Marathi;NO,Norwegisch;PA,Panjabi;PL,Polnisch;PT,Portugiesisch;RU,Russisch;SV,Schwedisch;TA,Tamilisch;TE,Telugu;TH,Thailändisch;TR,Türkisch;UR,Urdu;VI,Vietnamesisch;",
            /* You need to update Vokabel to be able to open examples. */ "Du musst Vokabel aktualisieren um die Beispiele öffnen zu können.",
            /* All right */ "Alles richtig",
            /* All wrong */ "Alles falsch",
            /* Some right */ "Einige richtig",
            /* No: */ "Nr:",
            /* Add synonym */ "Alternative hinzufügen",
            /* More */ "Mehr",
            /* You can install language packs in Windows to get access to more voices in other languages. Not all language packs has voices but it's available for the largest languages. */ "Du kannst Sprachpakete in Windows installieren, um mehr Stimmen in anderen Sprachen zu erhalten. Nicht alle Sprachpakete haben Stimmen, doch für die verbreiteten Sprachen sind Stimmen verfügbar.",
            /* Click here for instructions how to install language pack. */ "Klicke hier für Anweisungen wie man Sprachpakete installieren.",
            /* You need Windows 8 or later to be able to install language packs. */ "Du benötigst mindestens Windows 8 um Sprachpakete zu installieren.",
            /* Homepage: */ "Webseite:",
            /* Support: */ "Unterstützung:",
            /* Vokabel {0} */ "Vokabel {0}",
            /* Use spellchecking */ "Verwende die Rechtschreibprüfung",
            /* Enable _synonyms: */ "_Alternativen zu aktivieren:",
            /* Enable synonyms to be able to enter several options for a question or answer. Even if this setting is off you can always insert a synonym with Shift+Enter. */ "Alternativen aktivieren um mehrere Möglichkeiten für eine Frage oder Antwort eingeben zu können. Auch wenn diese Einstellung deaktiviert ist,  kannst du immer eine Alternative mit Hochstelltaste + Eingabe einfügen.",
            /* Spellchecking is used when you enter answers and questions with the virtual keyboard. */ "Die Rechtschreibprüfung wird verwendet, wenn Antworten und Fragen mit der virtuellen Tastatur eingegeben werden.",
            /* Save your lists on OneDrive. Then you could use your lists on other devices. */ "Speichere deine Listen auf Microsoft OneDrive. Dann kannst du deine Listen auf anderen Geräten verwenden.",
            /* Vokabel is also available for the desktop in Windows and for Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */ "Vokabel steht auch für den Windows Desktop und für Android-Geräte zur Verfügung. Besuchen; {minera-web}www.vokabel.example;um mehr zu erfahren.",
            /* Do you want to have several answers on a question? Open;{settings}application settings;and activate synonyms. */ "Willst du mehrere Antworten auf eine Frage? Öffnen;{settings}Anwendungseinstellungen;und aktivieren Alternativen.",
            /* Words that are written inside [brackets] doesn't need to be entered in a quiz. If you for instance have "right [direction]" in list you only need to enter "right" in the quiz. */ "Wörter die in [Klammern] geschrieben werden müssen in einem Quiz nicht eingegeben werden. Wenn du zum Beispiel \"rechts [Richtung]\" in der Liste stehen hast musst du nur \"rechts\" im Quiz eingeben.",
            /* You don't want to see more tips? Open;{settings}application settings;and disable tips. */ "Du willst keine weiteren Tipps sehen? Öffne;{settings}Anwendungseinstellungen;und schalte Tipps aus.",
            /* Tip: */ "Tipp:",
            /* Privacy policy */ "Datenschutz-Bestimmungen",
            /* Editing */ "Bearbeitung",
            /* General */ "Allgemein",
            /* Live panel */ "Live-Kachel",
            /* Start */ "Start",
            /* Show tips */ "Tipps anzeigen",
            /* Vokabel is also available as a desktop application and as an app for Android. */ "Vokabel steht auch als Desktop-Anwendung und als App für Android zur Verfügung.",
            /* Vokabel is also available as an app for Windows 8.1 and Android. */ "Vokabel steht auch als App für Windows 8.1 und Android zur Verfügung.",
            /* Flashcard */ "Karteikarte",
            /* I _know */ "Weiß ich",
            /* I _don't know */ "Weiß ich nicht",
            /* Flashcard */ "Karteikarte",
            /* _Turn */ "_Umdrehen",
            /* Learning */ "Lernen",
            /* Miscellaneous */ "Verschiedenes",
            /* Use spellchecking on notes */ "Verwende die Rechtschreibprüfung für Notizen",
            /* Click here to download. */ "Zum Herunterladen hier klicken.",
            /* A new version of Vokabel was found. */ "Eine neue Version von Vokabel wurde gefunden.",
            /* Editor_Header_RecentFiles */ "Letzte Dateien",
            /* F */ "D",
            /* B */ "B",
            /* X */ "V",
            /* N */ "N",
            /* O */ "Ö",
            /* E */ "F",
            /* S */ "S",
            /* A */ "U",
            /* I */ "E",
            /* S */ "S",
            /* C */ "C",
            /* X */ "X",
            /* V */ "V",
            /* E */ "L",
            /* P */ "E",
            /* I */ "I",
            /* D */ "U",
            /* U */ "O",
            /* W */ "V",
            /* R */ "N",
            /* S */ "S",
            /* T */ "M",
            /* Q1 */ "Q1",
            /* Q2 */ "Q2",
            /* Q3 */ "Q3",
            /* G */ "A",
            /* O */ "O",
            /* Open _latest used file on start: */ "_Öffne die zuletzt verwendete Datei beim Start:",
            /* Hangman */ "Galgenspiel",
            /* Q4 */ "Q4",
            /* Q5 */ "Q5",
            /* Q6 */ "Q6",
            /* Q7 */ "Q7",
            /* Q8 */ "Q8",
            /* Q9 */ "Q9",
            /* All */ "Alle",
            /* Close*/ "Schließen",
            /* Next tip*/ "Nächster Tipp",
            /* Show _tips on start: */ "_Tipps beim Start anzeigen:",
            /* Vokabel is also available as an app for Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */ "Vokabel ist auch als App für Windows 8.1 und Android-Geräte verfügbar. Besuche; {minera-web}www.vokabel.example;um mehr zu erfahren.",
            /* Imports_List_Column_Filename */"Dateiname",
            /* Words */"Wörter",
            /* Quiz_FlashCard_Description */"Abfragen und selbst korrigieren.",
            /* Quiz_HangMan_Description */"Spiele das Galgenspiel.",
            /* Quiz_Learning_Description */"Ein einfacher Test bei dem du die Antwort siehst bevor du sie eingibst.",
            /* Quiz_Normal_Description */"Ein einfacher Test, in dem du die Antwort eingibst.",
            /* Quiz_QuizSettings_Description */"Einstellungen ändern.",
            /* Anagram */"Anagramm",
            /* Anagram_Description */"Anagramm spielen",
            /* Order: */"Reihenfolge:",
            /* O */ "W",
            /* N */ "R",
            /* Section_About */"Über",
            /* Section_Credits */"Danksagungen",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. Visit;{minera-web}www.vokabel.example;to get more information. */"Vokabel ist auch als App für Windows-Desktop, Windows 8.1 und Android-Geräte verfügbar. Besuche; {minera-web}www.vokabel.example;um mehr zu erfahren.",
            /* Vokabel is using;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.; */"Vokabel verwendet;{https://github.com/fluentribbon/Fluent.Ribbon}Fluent Ribbon Control Suite.;",
            /* Language */"Sprache",
            /* Translator */"Übersetzer",
            /* Editor_About_TranslatorHowTo */"Sprichst du eine andere Sprache und willst helfen Vokabel zu übersetzen?;{minera-email}Kontaktiere uns;um weitere Informationen zu erhalten. Dazu benötigst du keine Programmierkenntnisse.",
            /* Editor_About_TranslatorInfo */"Übersetzungen wurden erstellt von:",
            /* _Translator_Name */ "Alex Muster", 
            /* Translations */"Übersetzungen",
            /* Vokabel is also available as an app for Windows desktop, Windows 8.1 and Android devices. */"Vokabel steht auch als App für Windows-Desktop, Windows 8.1 und für Android-Geräte zur Verfügung.",
            /* Multiple choice( */"Multiple Choice",
            /* Pick one of four */"Wähle eine von vier",
            /* Send e-mail */"E-Mail senden",
            /* Here is a file that I'm using with Vokabel ({0}). You can download Vokabel from http://www.vokabel.example. */"Hier eine Datei die ich mit Vokabel verwende ({0})." + System.Environment.NewLine + System.Environment.NewLine + "Du kannst Vokabeln von http://www.vokabel.example runterladen.",
            /* File to Vokabel ({0}) */"Datei an Vokabeln ({0})",
            /* Editor_Ribbon_KeyTip_File_SendEmail */"M",
            /* Search */"Suche",
            /* Translate */"Übersetze",
            /* Online services */"Online Dienste",
            /* Editor_Ribbon_KeyTip_OnlineService_Search */"H",
            /* Editor_Ribbon_KeyTip_OnlineService_Translate */"B",
            /* Multiple choice (Wpf) */"Multiple Choice",
         };

        #endregion

        #region Langauge set
        /// <summary>
        /// Static field initializers run in the order they are written. This set and LangagueSets
        /// therefore have to stay below the three string arrays and above Instance. If they were
        /// moved above the arrays, they would capture null arrays, and every language lookup would
        /// throw NullReferenceException. If Instance were placed above them, the constructor would
        /// run while LangagueSets is still null, and SetSystemLanguage would throw during type
        /// initialization. This set shares Strings_en with LangagueSets[0] but is a separate
        /// object. GetLanguageSetPosition therefore returns -1 for it, including whenever
        /// SetSystemLanguage has fallen back to it. GetString also reads it as the source of
        /// replacement text when a language array holds null at some position.
        /// </summary>
        private static LangagueSet DefaultLangagueSet = new LangagueSet("en", null, Strings_en);

        /// <summary>
        /// The order of this array defines the positions used by SetActiveLanguageSet(int) and
        /// GetLanguageSetPosition. Inserting an entry shifts every later position that a caller may
        /// have stored. CheckLanguageSupport scans the array front to back in each of its two
        /// passes and takes the first match, so when two entries share a language code, the earlier
        /// one wins. Every entry here has a null culture. A system culture with a region part, such
        /// as "sv-SE", can therefore only reach LanguageSupport, never LanguageAndCultureSupport.
        /// The Instance field below relies on this array being initialized before it.
        /// </summary>
        public static LangagueSet[] LangagueSets = new LangagueSet[]
        {
            new LangagueSet("en", null, Strings_en),
            new LangagueSet("sv", null, Strings_sv),
            new LangagueSet("de", null, Strings_de),
        };

        /// <summary>
        /// Shared instance.
        /// </summary>
        public static Strings Instance = new Strings();
        #endregion
    }
}
