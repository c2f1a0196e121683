/*
 * String keys naming the program's views, from settings, import and editor screens to each quiz
 * kind and the quiz result page.
 */
namespace com.minera.Mvvm.Vokabel.Library
{
    public class ViewTypes
    {
        /// <summary>
        /// These are public static fields, not constants or readonly, so code can reassign them at
        /// run time; callers see the current value, which is compared as a string.
        /// </summary>
        public static string AboutView = "about";
        public static string SettingsView = "settings";
        public static string QuizSettingsView = "quizsettings";
        public static string EditorView = "editor";
        public static string DocumentProperites = "documentproperties";
        public static string SpeechSettings = "speechsettings";
        public static string ImportView = "import";
        public static string OpenExampleView = "openexample";
        public static string Quiz_Normal = "quiznormal";
        public static string Quiz_Flashcard = "quizflashcard";
        public static string Quiz_Hangman = "quizhangman";
        public static string Quiz_Anagram = "quizanagram";
        public static string Quiz_Alternatives = "quizalternatives";
        public static string Quiz_Result = "quizresult";
    }
}
