/*
 * Drives a typed-answer quiz screen on top of the shared quiz base: the user's text in Answer is
 * submitted through CommandAnswer and then cleared for the next question. In learning mode the
 * expected answer from CurrentAnswer is offered as placeholder text, shown only while Answer is
 * empty. For that reason both Answer's setter and the command raise change notices for the
 * placeholder properties.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using System;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.NormalQuiz
{
    [DataContract]
    public class NormalQuizViewModel : BaseQuizViewModel.BaseQuizViewModel
    {
        /// <summary>
        /// Part of the data contract, so the learning mode travels with the serialized view model.
        /// </summary>
        [DataMember]
        private bool _LearningMode;

        public NormalQuizViewModel()
        {
        }

        public NormalQuizViewModel(Vokabel.Library.Models.VokabelCore.Quiz quiz, string bookDocId, bool learningMode)
            : base(quiz, bookDocId)
        {
            _LearningMode = learningMode;
        }

        public string PlaceHolderText
        {
            get
            {
                if (_LearningMode)
                    return CurrentAnswer;
                else
                    return "";
            }

        }

        public bool IsPlaceHolderTextVisible
        {
            get
            {
                return _LearningMode && String.IsNullOrEmpty(Answer);
            }
        }

        private string _Answer;
        public string Answer
        {
            get
            {
                if (IsInDesignMode)
                    return "This is a very long answer for the question that may be right or may be wrong. One two three four five six seven eight nine ten eleven twelve thirteen";

                return _Answer;
            }
            set
            {
                // Only a reported change re-evaluates placeholder visibility, e.g. typing the
                // first letter hides the hint and clearing the box shows it again.
                if (SetPropertyValue(ref _Answer, value))
                    NotifyPropertyChanged(() => IsPlaceHolderTextVisible);
            }
        }

        private RelayCommand _CommandAnswer;

        public RelayCommand CommandAnswer
        {
            get
            {
                return _CommandAnswer
                    ?? (_CommandAnswer = new RelayCommand(
                    async () =>
                    {
                        // Answer is cleared only after the awaited call finishes, so the submitted
                        // text stays in place until the answer step is done.
                        await AnswerAsync(Answer, false);

                        Answer = "";
                        // PlaceHolderText has no setter, so the view is told here to reread it
                        // after the answer step.
                        NotifyPropertyChanged(() => PlaceHolderText);
                    }));
            }
        }
    }
}
