/*
 * Drives a two-sided flash card over the current quiz questions and answers, built on
 * BaseQuizViewModel. Side A starts lazily with CurrentQuestions, and each turn moves State between
 * ShowSideB and ShowSideA. Before a turn, SetStrings loads text onto the side about to be shown.
 * The turn command flips to the answers and back, and the right and wrong commands score the card,
 * then load CurrentQuestions again onto the side that comes up next. Init resets both sides, the
 * answer flag and the state to Start.
 */
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using System;
using System.Runtime.Serialization;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.FlashCard
{
    [DataContract]
    public class FlashCardViewModel : BaseQuizViewModel.BaseQuizViewModel
    {
        /// <summary>
        /// Start is the state before the first turn; Turn treats it like ShowSideA, so the first
        /// turn always goes to ShowSideB.
        /// </summary>
        public enum FlashCardState
        {
            Start,
            ShowSideB,
            ShowSideA,
        }

        public FlashCardViewModel()
        { }

        public FlashCardViewModel(Models.VokabelCore.Quiz quiz, string bookDocId) : base(quiz, bookDocId)
        { }

        /// <summary>
        /// True once the answers have been written by CommandTurn, so the next turn only flips back
        /// to the other side without rewriting it.
        /// </summary>
        private bool _BackTextIsSet = false;

        private FlashCardState _State;

        public FlashCardState State
        {
            get
            {
                return _State;
            }
            set
            {
                // StateString is derived from _State, so its change is raised only when
                // SetPropertyValue reports that the state changed.
                if(SetPropertyValue(ref _State, value))
                {
                    NotifyPropertyChanged(() => StateString);
                }
            }
        }

        public String StateString
        {
            get
            {
                return _State.ToString();
            }
        }

        /// <summary>
        /// Writes to the side that is not shown: side A while showing B, otherwise side B (also
        /// from Start). Callers then call Turn, which moves to that side, so the new text comes up.
        /// </summary>
        private void SetStrings(string[] strings)
        {
            if(State == FlashCardState.ShowSideB)
            {
                SideAStrings = strings;
            }
            else
            {
                SideBStrings = strings;
            }
        }

        protected override void Init()
        {
            base.Init();

            SideAStrings = null;
            SideBStrings = null;
            _BackTextIsSet = false;
            State = FlashCardState.Start;
        }

        private void Turn()
        {
            if(State == FlashCardState.ShowSideB)
            {
                State = FlashCardState.ShowSideA;
            }
            else
            {
                State = FlashCardState.ShowSideB;
            }
        }

        public String[] SideAStrings
        {
            get
            {
                // Sample text so the designer has something to lay out.
                if (SerializableBaseViewModel.IsInDesignMode)
                {
                    return new String[]
                    {
                        "Alfa Alfa Alfa Alfa Alfa  Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa Alfa ",
                        "Beta",
                        "Gamma",
                        "Delta",
                    };
                }

                // After Init clears it, the first read refills side A from CurrentQuestions.
                if (_SideAStrings == null)
                {
                    _SideAStrings = CurrentQuestions;
                }

                return _SideAStrings;
            }
            set
            {
                SetPropertyValue(ref _SideAStrings, value);
            }
        }

        private String[] _SideAStrings;

        public String[] SideBStrings
        {
            get
            {
                return _SideBStrings;
            }
            set
            {
                SetPropertyValue(ref _SideBStrings, value);
            }
        }

        private String[] _SideBStrings;

        RelayCommand _CommandTurn;

        public RelayCommand CommandTurn
        {
            get
            {

                return _CommandTurn
                    ?? (_CommandTurn = new RelayCommand(
                        () =>
                        {
                            // From Start: answers go to side B and the state becomes ShowSideB; a
                            // second turn only flips to ShowSideA; a third writes the answers to
                            // side B again and shows it.
                            if (!_BackTextIsSet)
                            {
                                SetStrings(CurrentAnswers);
                                _BackTextIsSet = true;
                            }
                            else
                            {
                                _BackTextIsSet = false;
                            }

                            Turn();
                        }));
            }
        }

        RelayCommand _CommandSetRight;

        public RelayCommand CommandSetRight
        {
            get
            {

                return _CommandSetRight
                    ?? (_CommandSetRight = new RelayCommand(
                        () =>
                        {
                            AnswerRight();
                            // After scoring, CurrentQuestions is read again and put on the hidden
                            // side, which Turn then shows; nothing is loaded once the quiz is
                            // done.
                            if (!IsDone)
                            {
                                _BackTextIsSet = false;
                                SetStrings(CurrentQuestions);
                                Turn();
                            }
                        }));
            }
        }

        RelayCommand _CommandSetWrong;

        public RelayCommand CommandSetWrong
        {
            get
            {

                return _CommandSetWrong
                    ?? (_CommandSetWrong = new RelayCommand(
                        async () =>
                        {
                            // The lambda is async, so the card is only reloaded after AnswerWrong
                            // completes.
                            await AnswerWrong(false);
                            if (!IsDone)
                            {
                                _BackTextIsSet = false;
                                SetStrings(CurrentQuestions);
                                Turn();
                            }
                        }));
            }
        }
    }
}
