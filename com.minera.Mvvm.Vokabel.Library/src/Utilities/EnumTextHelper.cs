/*
 * Pairs settings enum values with localized labels as TextValue arrays for settings screens, and
 * converts between the two sides. Each property builds a new array on every read and takes its
 * labels from Strings.Instance at that moment, so the labels follow the active language.
 * GetStrings and GetValues split an array into parallel text and value arrays that share indices.
 * GetString and GetObject map one side to the other by linear search and throw when nothing
 * matches.
 */
using com.minera.Mvvm.Vokabel.Library.Models;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using System;
using System.Linq;

namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    /// <summary>
    /// All members are static and the class holds no state.
    /// </summary>
    public class EnumTextHelper
    {
        #region Character Checking Mode

        /// <summary>
        /// Three entries in the order All, LetterAndSpaces, OnlyLetters. An entry's array position
        /// is the index that GetStrings and GetValues outputs share.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] CharacterCheckingModeTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        CharacterCheckingMode.All,
                        Strings.Instance.QuizSettings_Correction_CharacterCheck_All),
                    new Library.ViewModels.Settings.TextValue(
                        CharacterCheckingMode.LetterAndSpaces,
                        Strings.Instance.QuizSettings_Correction_CharacterCheck_LetterAndSpaces),
                    new Library.ViewModels.Settings.TextValue(
                        CharacterCheckingMode.OnlyLetters,
                        Strings.Instance.QuizSettings_Correction_CharacterCheck_OnlyLetters)
                };
            }
        }

        #endregion

        #region Speech mode

        /// <summary>
        /// Three entries: speech off, speak the question, speak the answer.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] QuizSpeechModeTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        QuizSpeechSettings.SpeechMode.Off,
                        Strings.Instance.QuizSettings_Speech_SpeechMode_None),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSpeechSettings.SpeechMode.SpeechQuestion,
                        Strings.Instance.QuizSettings_Speech_SpeechMode_Question),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSpeechSettings.SpeechMode.SpeechAnswer,
                        Strings.Instance.QuizSettings_Speech_SpeechMode_Answer)
                };
            }
        }

        #endregion

        #region Quiz Order

        /// <summary>
        /// Three entries in the order straight, random, backward.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] QuizOrderTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        QuizOrder.StraightOrder,
                        Strings.Instance.QuizSettings_Quiz_Order_Straight),
                    new Library.ViewModels.Settings.TextValue(
                        QuizOrder.RandomOrder,
                        Strings.Instance.QuizSettings_Quiz_Order_Random),
                    new Library.ViewModels.Settings.TextValue(
                        QuizOrder.BackwardOrder,
                        Strings.Instance.QuizSettings_Quiz_Order_Backward)
                };
            }
        }

        #endregion

        #region Requiz Mode

        /// <summary>
        /// Six entries. The three AfterEachQuiz Max variants differ only in enum value and label
        /// resource.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] RequizModeTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.Never,
                        Strings.Instance.QuizSettings_Quiz_Requiz_Never),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.AskImmediately,
                        Strings.Instance.QuizSettings_Quiz_Requiz_AskImmediately),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.AfterEachQuiz,
                        Strings.Instance.QuizSettings_Quiz_Requiz_AfterEachQuiz),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.AfterEachQuizMax1,
                        Strings.Instance.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max1),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.AfterEachQuizMax2,
                        Strings.Instance.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max2),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.RequizSetting.AfterEachQuizMax3,
                        Strings.Instance.QuizSettings_Quiz_Requiz_AfterEachQuiz_Max3)
                };
            }
        }

        #endregion

        #region Flag include Mode

        /// <summary>
        /// Eleven entries from Never to Always. The nine percentage labels share one format string
        /// with the number as argument 0, so Percent30 gets that string formatted with 30. These
        /// step by 10 from 10 to 90.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] IncludeFlagTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Never,
                        Strings.Instance.QuizSettings_Quiz_Flags_Never),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent10,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 10)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent20,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 20)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent30,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 30)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent40,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 40)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent50,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 50)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent60,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 60)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent70,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 70)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent80,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 80)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Percent90,
                        string.Format(Strings.Instance.QuizSettings_Quiz_Flags_XPercent, 90)),
                    new Library.ViewModels.Settings.TextValue(
                        QuizSettings.IncludeFlags.Always,
                        Strings.Instance.QuizSettings_Quiz_Flags_Always),
                };
            }
        }

        #endregion

        #region Several Answers

        /// <summary>
        /// Three entries: one answer is enough, one answer is enough but all are shown, and all
        /// answers are required.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] SeveralAnswersTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough,
                        Strings.Instance.QuizSettings_Correction_SeveralAnswers_OneIsEnough),
                    new Library.ViewModels.Settings.TextValue(
                        CorrectionSettings.SeveralAnswersSetting.OneAnswerEnoughButShowAllAnswers,
                        Strings.Instance.QuizSettings_Correction_SeveralAnswers_OneIsEnoughShowAnswer),
                    new Library.ViewModels.Settings.TextValue(
                        CorrectionSettings.SeveralAnswersSetting.AllAnswersRequired,
                        Strings.Instance.QuizSettings_Correction_SeveralAnswers_AllAnswersRequired)
                };
            }
        }

        #endregion

        #region Software Update Check

        /// <summary>
        /// Four entries: never, daily, weekly and monthly.
        /// </summary>
        public static Library.ViewModels.Settings.TextValue[] SoftwareUpdateCheckIntervallTexts
        {
            get
            {
                return new Library.ViewModels.Settings.TextValue[]
                {
                    new Library.ViewModels.Settings.TextValue(
                        MainSettings.SoftwareUpdateCheckIntervallEnum.Never,
                        Strings.Instance.Settings_UpdateCheck_Never),
                    new Library.ViewModels.Settings.TextValue(
                        MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerDay,
                        Strings.Instance.Settings_UpdateCheck_OncePerDay),
                    new Library.ViewModels.Settings.TextValue(
                        MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerWeek,
                        Strings.Instance.Settings_UpdateCheck_OncePerWeek),
                    new Library.ViewModels.Settings.TextValue(
                        MainSettings.SoftwareUpdateCheckIntervallEnum.OncePerMonth,
                        Strings.Instance.Settings_UpdateCheck_OncePerMonth)
                };
            }
        }

        #endregion

        #region Seeting methods

        /// <summary>
        /// Copies each entry's Text into a new array of the same length and order, so strings[i]
        /// pairs with GetValues(values)[i]. An empty input gives an empty array, and a null input
        /// throws.
        /// </summary>
        public static string[] GetStrings(Library.ViewModels.Settings.TextValue[] values)
        {
            string[] strings = new string[values.Length];

            for (int i = 0; i < strings.Length; i++)
            {
                strings[i] = values[i].Text;
            }

            return strings;
        }

        /// <summary>
        /// Copies each entry's Value into a new object array, keeping the same index order as
        /// GetStrings.
        /// </summary>
        public static object[] GetValues(Library.ViewModels.Settings.TextValue[] values)
        {
            object[] objects = new object[values.Length];

            for (int i = 0; i < objects.Length; i++)
            {
                objects[i] = values[i].Value;
            }

            return objects;
        }

        /// <summary>
        /// Linear search that calls Equals on each stored Value, so whether a match is found
        /// depends on that value type's equality. With duplicates, the first matching entry wins.
        /// </summary>
        public static string GetString(Library.ViewModels.Settings.TextValue[] values, object value)
        {
            foreach (Library.ViewModels.Settings.TextValue tp in values)
            {
                if (tp.Value.Equals(value))
                {
                    return tp.Text;
                }
            }

            // A missing value raises a plain Exception that includes the value, not a null result,
            // so callers must pass a value that is in the array.
            throw new Exception("Didn't found " + value);
        }

        /// <summary>
        /// Reverse lookup that compares each label with the given object through Equals. A matching
        /// string must have the exact text of the current labels, and with duplicates the first
        /// entry wins.
        /// </summary>
        public static object GetObject(Library.ViewModels.Settings.TextValue[] values, object text)
        {
            foreach (Library.ViewModels.Settings.TextValue tp in values)
            {
                if (tp.Text.Equals(text))
                {
                    return tp.Value;
                }
            }

            // As in GetString, an unknown text throws instead of returning null.
            throw new Exception("Didn't found " + text);
        }

        #endregion

    }
}
