/*
 * Keeps a list of per-language speech settings (voice id, language, rate, volume), newest first,
 * and mirrors it into local settings as up to ten JSON strings under the keys Voice0 to Voice9.
 * ReadSettings rebuilds the list from those keys and skips empty or unparsable slots. Add replaces
 * the entry for a language, puts it at the front, writes all slots back and raises
 * OnSpeechSettingChanged. FindSpeechSetting and HasActiveSpeechSetting look entries up by
 * language, ignoring case. Items starts empty, so lookups find nothing until ReadSettings or Add
 * has run.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.Json;
using com.minera.Mvvm.Services.Settings;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Settings
{
    public class SpeechSettings : BaseViewModel
    {
        public const int MaxItemCount = 10;
        public const int SavePosThreashold = 2;
        private const string SavePrefix = "Voice";

        /// <summary>
        /// The entry at index i is saved under the key SavePrefix + i. Add can grow the list past
        /// MaxItemCount, and entries from index ten on are kept in memory only.
        /// </summary>
        private List<SpeechSettingItem> Items = new List<SpeechSettingItem>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SpeechSettings()
        {

        }

        /// <summary>
        /// Read all settings
        /// </summary>
        public void ReadSettings()
        {
            SettingsReadWriterAbstract Settings = IoC.Resolve<ISettingsTypeResolver>().LocalSettings;

            // The list is cleared first, so a second call replaces the list instead of appending
            // to it. A blank slot does not end the loop, so later slots are still read and the
            // list closes the gap: filled Voice0 and Voice2 give a list of two.
            Items.Clear();
            for (int i = 0; i < MaxItemCount; i++)
            {
                string JsonData = Settings.ValueAsString(
                    SavePrefix + i,
                    null);

                if (!string.IsNullOrEmpty(JsonData))
                {
                    SpeechSettingItem Item = SpeechSettingItem.Parse(JsonData);
                    if (Item != null)
                    {
                        Items.Add(Item);
                    }
                }
            }
        }
        /// <summary>
        /// Save all settings
        /// </summary>
        public void SaveSettings()
        {
            SettingsReadWriterAbstract Settings = IoC.Resolve<ISettingsTypeResolver>().LocalSettings;

            // All ten slots are always written. Slots past Items.Count are set to an empty string
            // so entries from an earlier, longer list do not come back on the next ReadSettings.
            // Entries at index ten or higher are not written.
            for (int i = 0; i < MaxItemCount; i++)
            {
                if (i < Items.Count)
                {
                    Settings[SavePrefix + i] = Items[i].SaveString;
                }
                else
                {
                    Settings[SavePrefix + i] = "";
                }
            }
        }

        /// <summary>
        /// Find the speech setting item for a locale.
        /// </summary>
        public SpeechSettingItem FindSpeechSetting(string language, bool save = true)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Language.Equals(language, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only an entry at index ten or beyond, which no slot holds, is moved. With
                    // save true it goes to the front and is saved into Voice0, which pushes the
                    // old tenth entry out of the saved slots.
                    if (save && i >= MaxItemCount)
                    {
                        SpeechSettingItem Item = Items[i];
                        Items.RemoveAt(i);
                        Items.Insert(0, Item);

                        SaveSettings();

                        return Item;
                    }

                    return Items[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Check if this language has an active speech setting
        /// </summary>
        public bool HasActiveSpeechSetting(string language)
        {
            SpeechSettingItem Item = FindSpeechSetting(language, false);
            // An entry with an empty ID counts as no voice chosen. SpeechSettingsViewModel saves
            // such an entry when its "no voice" item is selected.
            if (Item != null && !string.IsNullOrEmpty(Item.ID))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Add a new item. This will remove any old items for the same item.
        /// </summary>
        public void Add(SpeechSettingItem item)
        {
            // Remove old item
            int i;
            // Only the first entry for the language is removed before the loop stops. Entries that
            // Add created are never duplicated, but a list loaded by ReadSettings is not checked
            // for duplicates.
            for (i = 0; i < Items.Count; i++)
            {
                if (Items[i].Language.Equals(item.Language, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    Items.RemoveAt(i);
                    break;
                }
            }

            // Add this item.
            Items.Insert(0, item);

            // Saving comes before the event, so handlers that read local settings already see the
            // new entry.
            SaveSettings();

            if (OnSpeechSettingChanged != null)
                OnSpeechSettingChanged(this, System.EventArgs.Empty);
        }


        public event System.EventHandler OnSpeechSettingChanged;

        /// <summary>
        /// Each item becomes one JSON string in one settings slot. Its fields are readonly and set
        /// only by the constructor, so a changed setting means building a new item.
        /// </summary>
        [DataContract()]
        public class SpeechSettingItem
        {
            [DataMember()]
            public readonly string ID;
            [DataMember()]
            public readonly string Language;
            /// <summary>
            /// Volume is stored as a fraction. SpeechSettingsViewModel divides its 0–100 value by
            /// 100, so 75 is stored as 0.75.
            /// </summary>
            [DataMember()]
            public readonly double Volume;
            [DataMember()]
            public readonly double Rate;

            /// <summary>
            /// Constructor.
            /// </summary>
            public SpeechSettingItem(string id, string language, double rate, double volume)
            {
                ID = id;
                Language = language;
                Rate = rate;
                Volume = volume;
            }

            /// <summary>
            /// Get json data as string.
            /// </summary>
            public string SaveString
            {
                get
                {
                    try
                    {
                        return JsonHelper.Serialize(this);
                    }
                    catch
                    {
                        // After Debugger.Break, the getter returns null, and SaveSettings then
                        // writes that null into the slot.
                        System.Diagnostics.Debugger.Break();
                        return null;
                    }
                }
            }

            /// <summary>
            /// Parse a json string and get the item it represents.
            /// </summary>
            public static SpeechSettingItem Parse(string data)
            {
                try
                {
                    return JsonHelper.DeserializeObject<SpeechSettingItem>(data);
                }
                catch
                {
                    // Returning null on a parse failure makes ReadSettings skip that slot.
                    System.Diagnostics.Debugger.Break();
                    return null;
                }
            }
        }
    }
}
