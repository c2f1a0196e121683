/*
 * Builds a new list of the types a serializer must know about beyond the declared member types:
 * SharedObjects, the IFileReference interface and the document, file action, quiz, quiz result,
 * import and example view models. Each call returns a fresh list, so a caller may change it
 * without affecting other callers.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.FileAction;
using com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.FlashCard;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.NormalQuiz;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Result;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.Import;
using System.Collections.Generic;

namespace com.minera.Mvvm.Vokabel.Library.Utilities
{
    public class SerializingHelper
    {
        /// <summary>
        /// Get known types
        /// </summary>
        public static List<System.Type> GetKnownTypes()
        {
            // SharedObjects keeps its values typed as object, and a DataContract serializer only
            // restores such values when their runtime type has been made known to it. Any type
            // that may sit in that dictionary would need to be listed here.
            return new List<System.Type>()
            {
                typeof(SharedObjects),
                typeof(VokabelDocumentViewModel),
                typeof(com.minera.Mvvm.Services.File.IFileReference),
                typeof(FileActionViewModel),
                typeof(NormalQuizViewModel),
                typeof(FlashCardViewModel),
                typeof(HangManViewModel),
                typeof(AnagramViewModel),
                typeof(MultipleChoiceViewModel),
                typeof(QuizResultViewModel),
                typeof(ImportViewModel),
                typeof(OpenExampleViewModel)
            };
        }
    }
}
