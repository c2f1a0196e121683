/*
 * Holds one running vocabulary quiz and turns its progress into bindable properties and commands
 * for a quiz view. Derived classes call the protected answer methods. Each one passes input to the
 * Quiz, raises change notifications, may play a sound or show a dialog, and then either starts the
 * next question or closes and opens the results. For serialization the quiz is written to
 * _QuizData. It is rebuilt lazily on the first QuizManager read, using the document view model
 * found in SharedObjects under _BookManagerId. Init loads the settings and runs after either
 * constructor and after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Misc;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Utilities.ByteData;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Services.View;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Services.Media;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel
{
    using Quiz = com.minera.Mvvm.Vokabel.Library.Models.VokabelCore.Quiz;

    /// <summary>
    /// Only the two DataMember fields are persisted. Settings, commands and cached values are
    /// rebuilt by Init or created lazily.
    /// </summary>
    [DataContract]
    public class BaseQuizViewModel : SerializableBaseViewModel, IViewModelCloseEvent, IViewModelCloseCommand, IViewModelNavigatedFrom
    {
        #region Member

        /// <summary>
        /// Key into SharedObjects.Objects for the owning VokabelDocumentViewModel. Both
        /// VokabelDocument and the lazy quiz rebuild depend on it.
        /// </summary>
        [DataMember]
        private String _BookManagerId;

        /// <summary>
        /// Serialized quiz state. OnSerializing fills it, and the QuizManager getter consumes it
        /// and sets it back to null.
        /// </summary>
        [DataMember]
        private byte[] _QuizData;

        /// <summary>
        /// Live quiz. It is null after deserialization until QuizManager is first read. ShowResult
        /// reads this field directly rather than through the property.
        /// </summary>
        private Quiz _QuizManager;

        /// <summary>
        /// Created and read from stored settings in Init. AnswerSingleAnswerRight can overwrite its
        /// several-answers mode, and that change lasts until Init runs again.
        /// </summary>
        protected CorrectionSettings _CorrectionSettings;

        private RelayCommand _CommandClose;

        /// <summary>
        /// Set while the quit confirmation dialog is being awaited, so that a second close request
        /// returns at once instead of opening another dialog. It is reset in the finally block.
        /// </summary>
        private bool _IsExecutingClose = false;

        /// <summary>
        /// Cached IsSpeakable result, where null means not yet computed. Once set, it is never
        /// recomputed for this instance.
        /// </summary>
        private bool? _IsSpeakable = null;

        private RelayCommand _CommandSpeak;

        private QuizSpeechSettings _QuizSpeechSettings;
        /// <summary>
        /// Invoked through ActionHelper.ExecuteAction by Close.
        /// </summary>
        public Action OnViewModelClose
        {
            get;
            set;
        }

        /// <summary>
        /// Invoked by every answer method and by NextQuestion whenever the quiz is not yet done
        /// after that step.
        /// </summary>
        public Action OnNewQuestionStarted
        {
            get;
            set;
        }

        #endregion

        #region Help variables
        /// <summary>
        /// On first access after deserialization, rebuilds the quiz from the stored bytes and the
        /// document. Clearing _QuizData afterwards means the byte copy only exists between
        /// deserialization (or serialization) and this first read. _BookManagerId must already
        /// resolve in SharedObjects at that point.
        /// </summary>
        protected Quiz QuizManager
        {
            get
            {
                if (_QuizManager == null)
                {
                    SharedObjects so = IoC.Resolve<SharedObjects>();
                    _QuizManager = new Quiz(new ByteDataReader(_QuizData), VokabelDocument.Document);
                    _QuizData = null;
                }

                return _QuizManager;
            }
        }

        /// <summary>
        /// Looked up on every access and not cached. The explicit cast throws InvalidCastException
        /// if the entry under _BookManagerId is not a VokabelDocumentViewModel.
        /// </summary>
        protected VokabelDocumentViewModel VokabelDocument
        {
            get
            {
                SharedObjects so = IoC.Resolve<SharedObjects>();
                return (VokabelDocumentViewModel)so.Objects[_BookManagerId];
            }
        }

        public override ObjectSerializingType SerializingType
        {
            get
            {
                return ObjectSerializingType.ViewDependent;
            }
        }

        /// <summary>
        /// When false, finishing the quiz only raises notifications and leaves closing to the
        /// caller. Init sets it back to true, so a derived class that wants false has to assign it
        /// after base Init has run.
        /// </summary>
        protected bool AutoClose = true;

        #endregion

        #region Constructor
        /// <summary>
        /// In design mode this builds a four-word sample book and feeds four answers to the quiz,
        /// so the designer shows a quiz that already has progress. Outside design mode _QuizManager
        /// stays null and is filled from _QuizData on first use.
        /// </summary>
        public BaseQuizViewModel()
        {
            if (BaseViewModel.IsInDesignMode)
            {
                Book BM = new Book();
                BM.Language0 = "Swedish";
                BM.Language1 = "English";
                BM.addWord("häst d lakjsdlkajsdlaöksd alöksd jalöksdj lökqjwe lökasjf ljkrtlaksdj aölskdj alökqjwe alöksjd asd asd qwe * hoppande ko askld jalskd jalöskdj alsdkj alkdja sdlkja sdlkajs dlöakjsd alksjda ölsdj asda sdw qwe wet ewr sdf qew qwe qwerwer werwer wer ", "horse", false, false, "");
                BM.addWord("hund", "dog", false, false, "");
                BM.addWord("katt", "cat", false, false, "");
                BM.addWord("fisk", "fish", false, false, "");

                _QuizManager = new Quiz(BM, 3, 10, RequizTypeMode.None, 3, true, QuizOrder.StraightOrder, true, IncludeFlagMode.IncludeFlags, 100, CharacterCheckingMode.OnlyLetters, false, null);
                _QuizManager.answer("horse", false);
                _QuizManager.answer("dog", false);
                _QuizManager.answer("c", false);
                _QuizManager.answer("f", false);
            }

            // Runs in both modes so that the correction settings exist before any answer method
            // reads them.
            Init();
        }

        /// <summary>
        /// Starts a view model for a new quiz. bookManagerId must be the SharedObjects key of the
        /// document view model, because VokabelDocument and ShowResult look the document up through
        /// it.
        /// </summary>
        public BaseQuizViewModel(Quiz quiz, String bookManagerId)
        {
            _BookManagerId = bookManagerId;
            _QuizManager = quiz;
            Init();
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Writes the quiz into _QuizData before the data contract serializer reads that field.
        /// Going through QuizManager first rebuilds a quiz that was never touched since an earlier
        /// deserialization, so its state survives repeated round trips.
        /// </summary>
        protected override void OnSerializing(StreamingContext context)
        {
            ByteDataWriter wbdr = new ByteDataWriter();
            QuizManager.serialize(wbdr);
            _QuizData = wbdr.Data;

            base.OnSerializing(context);   
        }

        /// <summary>
        /// Reloads the settings. The quiz itself stays as bytes until QuizManager is first
        /// accessed.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            Init();
        }
        #endregion

        #region init
        /// <summary>
        /// Overrides should call this base method, because the answer and sound methods read
        /// _CorrectionSettings, which is only created here.
        /// </summary>
        protected virtual void Init()
        {
            _CorrectionSettings = new CorrectionSettings();
            _CorrectionSettings.ReadSettings();

            AutoClose = true;
        }
        #endregion

        #region Properties
        public Strings T
        {
            get
            {
                return Strings.Instance;
            }
        }

        /// <summary>
        /// The progress properties are computed getters with no change events of their own. Every
        /// step that moves the quiz therefore calls this to refresh all of them at once.
        /// </summary>
        protected void NotifyProgressChanged()
        {
            NotifyPropertyChanged(() => CurrentQuestion);
            NotifyPropertyChanged(() => CurrentQuestions);
            NotifyPropertyChanged(() => CurrentAnswer);
            NotifyPropertyChanged(() => CurrentAnswers);
            NotifyPropertyChanged(() => CurrentQuizWordPosition);
            NotifyPropertyChanged(() => CurrentQuizWordCount);
            NotifyPropertyChanged(() => TotalRightCount);
            NotifyPropertyChanged(() => TotalErrorCount);
            NotifyPropertyChanged(() => TotalAnsweredWordCount);
            NotifyPropertyChanged(() => HasAnswered);
            NotifyPropertyChanged(() => RightPercent);
            NotifyPropertyChanged(() => CurrentQuizType);
            NotifyPropertyChanged(() => CurrentQuiz);
            NotifyPropertyChanged(() => CurrentRequiz);
            NotifyPropertyChanged(() => IsDone);
            NotifyPropertyChanged(() => ProgressStatus);
            NotifyPropertyChanged(() => HasMultipleAnswers);
            NotifyPropertyChanged(() => MultipleAnswersStatus);
            NotifyPropertyChanged(() => CurrentWordAnswerCount);
            NotifyPropertyChanged(() => CurrentWordTotalAnswerCount);
        }

        public String AnswerLanguage
        {
            get
            {
                return QuizManager.getAnswerLanguage();
            }
        }

        public String QuestionLanguage
        {
            get
            {
                return QuizManager.getQuestionLanguage();
            }
        }

        /// <summary>
        /// Joins the question's words through WordUnit.ToString. CurrentQuestions exposes the same
        /// words one by one.
        /// </summary>
        public String CurrentQuestion
        {
            get
            {
                return QuizManager.getCurrentQuestion().ToString();
            }
        }

        public String[] CurrentQuestions
        {
            get
            {
                return QuizManager.getCurrentQuestion().Words;
            }
        }

        public String CurrentAnswer
        {
            get
            {
                return QuizManager.getCurrentAnswer().ToString();
            }
        }

        public String[] CurrentAnswers
        {
            get
            {
                return QuizManager.getCurrentAnswer().Words;
            }
        }

        /// <summary>
        /// The quiz counts positions from zero, so 1 is added for display: internal position 0 is
        /// shown as 1. CurrentQuiz and CurrentRequiz do the same.
        /// </summary>
        public int CurrentQuizWordPosition
        {
            get
            {
                return 1 + QuizManager.CurrentWordQuizPosition;
            }
        }

        public int CurrentQuizWordCount
        {
            get
            {
                return QuizManager.getCurrentQuizWordCount();
            }
        }

        public int TotalRightCount
        {
            get
            {
                return QuizManager.RightCount;
            }
        }

        public int TotalErrorCount
        {
            get
            {
                return QuizManager.ErrorCount;
            }
        }

        /// <summary>
        /// Sum of the quiz's right and error counters. HasAnswered and RightPercent build on it.
        /// </summary>
        public int TotalAnsweredWordCount
        {
            get
            {
                return (QuizManager.ErrorCount + QuizManager.RightCount);
            }
        }

        public bool HasAnswered
        {
            get
            {
                return TotalAnsweredWordCount > 0;
            }
        }

        /// <summary>
        /// Example: 7 right and 3 errors give 7 * 100.0 / 10 = 70.0. With nothing answered it
        /// returns 0.0 instead of dividing by zero.
        /// </summary>
        public double RightPercent
        {
            get
            {
                if (TotalAnsweredWordCount > 0)
                {
                    return (TotalRightCount * 100.0 / TotalAnsweredWordCount);
                }
                else
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// Counts distinct quiz words that have at least one right or wrong answer, and is the
        /// denominator of the three percentages below. Returning double makes those divisions
        /// floating point.
        /// </summary>
        private double CountOfWordsThatHasBeenAnswered
        {
            get
            {
                return QuizManager.TotalQuizWords.Where(v => v.RightAnswers > 0 || v.WrongAnswers > 0).Count();
            }
        }

        /// <summary>
        /// Together with the next two properties, this splits the answered words into all-right,
        /// mixed and all-wrong groups, so the three percentages add up to 100. Example: 10 answered
        /// words, of which 6 were never wrong, 3 mixed and 1 never right, give 60, 30 and 10.
        /// </summary>
        public double WordsWithAllRightPercent
        {
            get
            {
                int Count = QuizManager.TotalQuizWords.Where(v => v.RightAnswers > 0 && v.WrongAnswers == 0).Count();
                return Count * 100.0 / CountOfWordsThatHasBeenAnswered;
            }
        }

        public double WordsWithSomeWrongPercent
        {
            get
            {
                int Count = QuizManager.TotalQuizWords.Where(v => v.RightAnswers > 0 && v.WrongAnswers > 0).Count();
                return Count * 100.0 / CountOfWordsThatHasBeenAnswered;
            }
        }

        public double WordsWithAllWrongPercent
        {
            get
            {
                int Count = QuizManager.TotalQuizWords.Where(v => v.RightAnswers == 0 && v.WrongAnswers > 0).Count();
                return Count * 100.0 / CountOfWordsThatHasBeenAnswered;
            }
        }

        public QuizMode CurrentQuizType
        {
            get
            {
                return QuizManager.CurrentQuizType;
            }
        }
        
        public int CurrentQuiz
        {
            get
            {
                return QuizManager.CurrentQuiz + 1;
            }
        }

        public int CurrentRequiz
        {
            get
            {
                return QuizManager.CurrentRequiz + 1;
            }
        }

        public bool IsDone
        {
            get
            {
                return QuizManager.allQuizIsDone();
            }
        }

        /// <summary>
        /// The requiz part stays empty unless a requiz is running. A negative RequizCount means
        /// there is no fixed number of requizzes, so the infinite format omits the total. The final
        /// format receives position, word count, quiz number, quiz count and the requiz text.
        /// </summary>
        public string ProgressStatus
        {
            get
            {
                String RequizStatus = "";
                if (CurrentQuizType == QuizMode.RunningRequiz)
                {
                    if (QuizManager.RequizCount < 0)
                    {
                        RequizStatus = String.Format(T.Quiz_Status_Progress_Requiz_Infinite, CurrentRequiz);
                    }
                    else
                    {
                        RequizStatus = String.Format(T.Quiz_Status_Progress_Requiz, CurrentRequiz, QuizManager.RequizCount);
                    }
                }

                return String.Format(T.Quiz_Status_Progress, CurrentQuizWordPosition, CurrentQuizWordCount, CurrentQuiz, QuizManager.QuizCount, RequizStatus);
            }
        }


        /// <summary>
        /// The format gets the total number of answers and the number still missing. Example: a
        /// word with 3 answers and 1 already given yields 3 and 2. The "some answers" text is
        /// chosen only once at least one answer of a multi-answer word has been given.
        /// </summary>
        public string MultipleAnswersStatus
        {
            get
            {
                String Msg = T.Quiz_General_Multiple_Answer_Status_No_Answers;
                if (HasMultipleAnswers && CurrentWordAnswerCount > 0)
                {
                    Msg = T.Quiz_General_Multiple_Answer_Status_Some_Answers;
                }

                return String.Format(Msg, CurrentWordTotalAnswerCount, CurrentWordTotalAnswerCount - CurrentWordAnswerCount);
            }
        }

        /// <summary>
        /// Returns true in design mode so the designer shows the multiple-answer layout.
        /// </summary>
        public bool HasMultipleAnswers
        {
            get
            {
                if (SerializableBaseViewModel.IsInDesignMode)
                {
                    return true;
                }

                return CurrentWordTotalAnswerCount > 1;
            }
        }

        public int CurrentWordAnswerCount
        {
            get
            {
                return QuizManager.getCurrentAnswerCount();
            }
        }

        public int CurrentWordTotalAnswerCount
        {
            get
            {
                return QuizManager.getCurrentAnswerTotalCount();
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Submits the next correct answer not yet given, indexed by how many are already given:
        /// with 3 answers and 1 given, Words[1] is sent. Notifications are raised before the
        /// NeedMoreAnswers check so the count updates even while the word is still open. The sound
        /// and the next question follow only once the word is complete.
        /// </summary>
        protected void AnswerSingleAnswerRight(bool forceCheckEveryAnswer)
        {
            if (forceCheckEveryAnswer)
            {
                // This assignment persists on the shared settings object, which also changes how
                // AnswerAsync later handles SomeRight results.
                _CorrectionSettings.SeveralAnswersSettingMode = CorrectionSettings.SeveralAnswersSetting.OneAnswerEnoughButShowAllAnswers;
            }

            WordUnit CorrectAnswer = QuizManager.getCurrentAnswer();

            Quiz.AnswerResult AR = QuizManager.answer(CorrectAnswer.Words[CurrentWordAnswerCount], false);

            NotifyProgressChanged();

            if (AR == Quiz.AnswerResult.NeedMoreAnswers)
            {
                // Wait for more answers
                return;
            }

            PlayRightSound();

            if (QuizManager.allQuizIsDone())
            {
                if (AutoClose)
                {
                    CloseAndShowResult();
                }
            }
            else
            {
                if (OnNewQuestionStarted != null)
                {
                    OnNewQuestionStarted();
                }
            }
        }

        /// <summary>
        /// Sends the whole correct answer, joined by WordUnit.ToString, as the user's input.
        /// </summary>
        protected void AnswerRight()
        {
            WordUnit CorrectAnswer = QuizManager.getCurrentAnswer();

            QuizManager.answer(CorrectAnswer.ToString(), false);

            PlayRightSound();

            NotifyProgressChanged();

            if (QuizManager.allQuizIsDone())
            {
                if (AutoClose)
                {
                    CloseAndShowResult();
                }
            }
            else
            {
                if (OnNewQuestionStarted != null)
                {
                    OnNewQuestionStarted();
                }
            }
        }

        /// <summary>
        /// A wrong answer is recorded by submitting an empty string. The correct answer is read
        /// first, because the dialog must show the word that was just failed, and answering may
        /// advance the quiz.
        /// </summary>
        protected async Task AnswerWrong(bool showPopup)
        {
            WordUnit CorrectAnswer = QuizManager.getCurrentAnswer();

            QuizManager.answer("", false);

            PlayWrongSound();

            NotifyProgressChanged();

            // The dialog is shown only when both the stored setting and the caller's showPopup
            // allow it.
            if (_CorrectionSettings.ShowAnswerIfWrong && showPopup)
            {
                string Title = T.Quiz_General_Dialog_Wrong_Title;

                String NewLine = "";

                // For answers with several words, a blank line goes before the list, and each word
                // is placed on its own line by ToString(Environment.NewLine).
                if (CorrectAnswer.Words.Length > 1)
                {
                    NewLine = Environment.NewLine + Environment.NewLine;
                }

                string Message = String.Format(T.Quiz_General_Dialog_Wrong_Message, NewLine + CorrectAnswer.ToString(Environment.NewLine));

                // Awaited, so closing or the next question waits until the dialog is dismissed.
                await IoC.Resolve<IDialogManager>().OpenOKDialogAsync(Title, Message, T.GeneralButtonOK, DialogManagerImage.Warning);
            }

            if (QuizManager.allQuizIsDone())
            {
                if (AutoClose)
                {
                    CloseAndShowResult();
                }
            }
            else
            {
                if (OnNewQuestionStarted != null)
                {
                    OnNewQuestionStarted();
                }
            }
        }

        /// <summary>
        /// Branches on the quiz's result. AllRight plays the right sound. Wrong plays the wrong
        /// sound and may prepare the correct-answer dialog. SomeRight only prepares a dialog
        /// listing every synonym when the settings ask to show all answers. Any other result gets
        /// no sound or dialog. Unlike AnswerWrong, notifications are raised here only after the
        /// dialog closes.
        /// </summary>
        protected async Task AnswerAsync(String answer, Boolean allAnswersHasToBeAnsweredOtherwiseWrong)
        {
            WordUnit CorrectAnswer = QuizManager.getCurrentAnswer();

            Quiz.AnswerResult AR = QuizManager.answer(answer, allAnswersHasToBeAnsweredOtherwiseWrong);

            string Title = null;
            string Message = null;

            if (AR == Quiz.AnswerResult.AllRight)
            {
                PlayRightSound();
            }
            else if (AR == Quiz.AnswerResult.Wrong)
            {
                PlayWrongSound();

                if (_CorrectionSettings.ShowAnswerIfWrong)
                {
                    Title = T.Quiz_General_Dialog_Wrong_Title;

                    String NewLine = "";
                    if (CorrectAnswer.Words.Length > 1)
                    {
                        NewLine = Environment.NewLine + Environment.NewLine;
                    }

                    Message = String.Format(T.Quiz_General_Dialog_Wrong_Message, NewLine + CorrectAnswer.ToString(Environment.NewLine));
                }
            }
            else if (AR == Quiz.AnswerResult.SomeRight && _CorrectionSettings.SeveralAnswersSettingMode == CorrectionSettings.SeveralAnswersSetting.OneAnswerEnoughButShowAllAnswers)
            {
                Title = T.Quiz_General_Dialog_Right_But_Synonyms_Title;
                Message = String.Format(T.Quiz_General_Dialog_Right_But_Synonyms_Message, CorrectAnswer.ToString(Environment.NewLine));
            }

            // Message stays null unless one of the branches above prepared a dialog.
            if (Message != null)
            {
                await IoC.Resolve<IDialogManager>().OpenOKDialogAsync(Title, Message, T.GeneralButtonOK, DialogManagerImage.Warning);
            }

            NotifyProgressChanged();

            if (QuizManager.allQuizIsDone())
            {
                if (AutoClose)
                {
                    CloseAndShowResult();
                }
            }
            else
            {
                if (OnNewQuestionStarted != null)
                {
                    OnNewQuestionStarted();
                }
            }
        }

        /// <summary>
        /// Moves to the next word without submitting an answer, then applies the same end-of-quiz
        /// handling as the answer methods.
        /// </summary>
        protected void NextQuestion()
        {
            QuizManager.nextWord();

            NotifyProgressChanged();

            if (QuizManager.allQuizIsDone())
            {
                if (AutoClose)
                {
                    CloseAndShowResult();
                }
            }
            else
            {
                if (OnNewQuestionStarted != null)
                {
                    OnNewQuestionStarted();
                }
            }
        }

        /// <summary>
        /// Plays only when the sound setting loaded by Init is enabled. The embedded resource is
        /// located relative to the VokabelDocumentViewModel type. PlayRightSound works the same
        /// way.
        /// </summary>
        protected void PlayWrongSound()
        {
            if (_CorrectionSettings.SoundIfWrong)
            {
                IoC.Resolve<ISoundPlayerService>().PlaySound(typeof(VokabelDocumentViewModel), "com.minera.Mvvm.Vokabel.Library.Resources.Sound.wrong.wav");
            }
        }

        protected void PlayRightSound()
        {
            if (_CorrectionSettings.SoundIfRight)
            {
                IoC.Resolve<ISoundPlayerService>().PlaySound(typeof(VokabelDocumentViewModel), "com.minera.Mvvm.Vokabel.Library.Resources.Sound.right.wav");
            }
        }


        public RelayCommand CommandClose
        {
            get
            {
                // Created once and then reused, so bindings always see the same command instance.
                _CommandClose = _CommandClose ?? new RelayCommand(ExecuteCommandClose);
                return _CommandClose;
            }
        }

        /// <summary>
        /// If nothing has been answered or the quiz is done, closing goes ahead without asking.
        /// When close arguments are passed, the caller is only allowed to proceed; without them,
        /// Close is called directly. Otherwise CancelClose is set to true before the await, so the
        /// caller holds the close while the dialog is open. On Yes the close is allowed again and
        /// the results are shown.
        /// </summary>
        protected virtual async void ExecuteCommandClose(Object parameter)
        {
            ExecuteCloseCommandArgs CCA = parameter as ExecuteCloseCommandArgs;

            if (TotalAnsweredWordCount <= 0 || QuizManager.allQuizIsDone())
            {
                if (CCA != null)
                {
                    CCA.CancelClose = false;
                }
                else
                {
                    Close();
                }

                return;
            }

            // Placed after the early exit, so a close that needs no confirmation is never blocked
            // by this flag.
            if (_IsExecutingClose)
            {
                return;
            }

            try
            {
                _IsExecutingClose = true;

                if (CCA != null)
                {
                    CCA.CancelClose = true;
                }

                DialogManagerButton DMB;

                // On Windows Phone a yes/no dialog is shown; elsewhere a yes/no/cancel dialog. In
                // both, No is the default, so a dismissed dialog keeps the quiz open.
                if (Platform.IsWindowsPhone)
                {
                    DMB = await IoC.Resolve<IDialogManager>().OpenYesNoDialogAsync(T.Quiz_Quit_Dialog_Warning_Title, T.Quiz_Quit_Dialog_Warning_Message, T.GeneralButtonYes, T.GeneralButtonNo, DialogManagerImage.Question, DialogManagerButton.No, DialogManagerButton.No);
                }
                else
                {
                    DMB = await IoC.Resolve<IDialogManager>().OpenYesNoCancelDialogAsync(T.Quiz_Quit_Dialog_Warning_Title, T.Quiz_Quit_Dialog_Warning_Message, T.GeneralButtonYes, T.GeneralButtonNo, T.GeneralButtonCancel, DialogManagerImage.Question, DialogManagerButton.No, DialogManagerButton.Cancel);
                }

                // Only Yes ends the quiz; no and cancel both leave it running.
                if (DMB == DialogManagerButton.Yes)
                {
                    if (CCA != null)
                    {
                        CCA.CancelClose = false;
                        ShowResult();
                    }
                    else
                    {
                        CloseAndShowResult();
                    }
                }
            }
            finally
            {
                _IsExecutingClose = false;
            }
        }

        /// <summary>
        /// Only raises OnViewModelClose. Removing this view model from SharedObjects happens in
        /// OnNavigatedFrom.
        /// </summary>
        protected void Close()
        {
            ActionHelper.ExecuteAction(OnViewModelClose);
        }

        public void OnNavigatedFrom(NavigationFromReason navigationReason)
        {
            // Only on closing the view is this view model removed from the shared objects; other
            // navigation keeps it so the page can return to it.
            if (navigationReason == NavigationFromReason.CurrentViewClosed)
            {
                SharedObjects so = IoC.Resolve<SharedObjects>();
                so.Objects.Remove(ObjectId);
            }
        }

        /// <summary>
        /// The order of closing and showing results depends on the platform. On desktop the result
        /// is prepared and queued on the document before this view closes. Elsewhere this view
        /// closes first and the result view opens afterwards.
        /// </summary>
        protected void CloseAndShowResult()
        {
            if (Platform.IsWindowsDesktop)
            {
                ShowResult();
            }

            Close();

            if (!Platform.IsWindowsDesktop)
            {
                ShowResult();
            }
        }

        /// <summary>
        /// Does nothing when no answers were given. It updates the book's flags from the result
        /// settings and passes the change in the flag count to the result view model. Example: 12
        /// flags before and 15 after report 3. The value is negative when more flags are removed
        /// than added.
        /// </summary>
        void ShowResult()
        {
            if (TotalAnsweredWordCount > 0)
            {
                ResultSettings RSettings = new ResultSettings();
                RSettings.ReadSettings();

                int previousFlags = VokabelDocument.Document.GetFlagCount(_QuizManager.LanguageQuery);
                
                // Mark flagged words
                _QuizManager.updateBookFlagList(RSettings.FlagIfRight, RSettings.UnflagIfWrong);

                int currentNumberOfFlags = VokabelDocument.Document.GetFlagCount(_QuizManager.LanguageQuery);
                int wordsHasBeenFlagged = currentNumberOfFlags - previousFlags;

                // Present result dialog

                Result.QuizResultViewModel QRVD = new Result.QuizResultViewModel(_QuizManager, _BookManagerId, wordsHasBeenFlagged);

                // Registered in SharedObjects before the view opens, so the result view can find
                // its view model by ObjectId.
                IoC.Resolve<SharedObjects>().Add(QRVD);

                OpenViewData OVD = new OpenViewData(ViewTypes.Quiz_Result, QRVD, QRVD.ObjectId);

                // On desktop the result view opens when the document view regains focus instead of
                // immediately.
                if (Platform.IsWindowsDesktop)
                {
                    VokabelDocument.SetViewToOpenOnFocus(OVD);
                }
                else
                {
                    IoC.Resolve<IViewOpener>().OpenView(OVD);
                }
            }
        }

        #endregion

        #region speech

        /// <summary>
        /// Computed once from the speech mode: Off gives false, SpeechQuestion checks the question
        /// language, and any other mode checks the answer language. Design mode always returns
        /// true.
        /// </summary>
        public bool IsSpeakable
        {
            get
            {
                if (BaseViewModel.IsInDesignMode)
                {
                    return true;
                }

                if (!_IsSpeakable.HasValue)
                {
                    if (QuizSpeechSettings.SpeechModeValue == QuizSpeechSettings.SpeechMode.Off)
                    {
                        _IsSpeakable = false;
                    }
                    else if (QuizSpeechSettings.SpeechModeValue == QuizSpeechSettings.SpeechMode.SpeechQuestion)
                    {
                        _IsSpeakable = SpeechHelper.IsLanguageSpeakable(QuestionLanguage);
                    }
                    else
                    {
                        _IsSpeakable = SpeechHelper.IsLanguageSpeakable(AnswerLanguage);
                    }
                }

                return _IsSpeakable.Value;
            }
        }

        public RelayCommand CommandSpeak
        {
            get
            {
                // Can-execute is tied to IsSpeakable. Because that value is cached, the command's
                // availability is fixed after the first evaluation.
                _CommandSpeak = _CommandSpeak ?? new RelayCommand(ExecuteCommandSpeak, CanExecuteCommandSpeak);
                return _CommandSpeak;
            }
        }

        private bool CanExecuteCommandSpeak()
        {
            return IsSpeakable;
        }

        /// <summary>
        /// IsSpeakable is checked again, so a direct call without the can-execute check still does
        /// nothing when speech is unavailable. The same speech-mode test as in IsSpeakable chooses
        /// question or answer, and the words are spoken as one text, one word per line.
        /// </summary>
        private void ExecuteCommandSpeak()
        {
            if (!IsSpeakable)
            {
                return;
            }

            WordUnit WU = null;
            string CurrentLanguage;

            if (QuizSpeechSettings.SpeechModeValue == QuizSpeechSettings.SpeechMode.SpeechQuestion)
            {
                WU = QuizManager.getCurrentQuestion();
                CurrentLanguage = QuestionLanguage;
            }
            else
            {
                WU = QuizManager.getCurrentAnswer();
                CurrentLanguage = AnswerLanguage;
            }

            StringBuilder Total = new StringBuilder();

            foreach (string line in WU.Words)
            {
                Total.AppendLine(line);
            }

            SpeechHelper.FindLanguageAndSpeech(Total.ToString(), CurrentLanguage, QuizSpeechSettings.SpeechBrackets);
        }

        /// <summary>
        /// Created and read from stored settings only on first access, then reused by IsSpeakable
        /// and the speak command.
        /// </summary>
        public QuizSpeechSettings QuizSpeechSettings
        {
            get
            {
                if (_QuizSpeechSettings == null)
                {
                    _QuizSpeechSettings = new QuizSpeechSettings();
                    _QuizSpeechSettings.ReadSettings();
                }

                return _QuizSpeechSettings;
            }
        }
        # endregion
    }
}
