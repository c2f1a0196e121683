/*
 * Checks the rules under the quizzes through the path a user takes. Settings are changed in the
 * settings dialog via QuizDriver.Settings before the quiz starts, then answers are typed or
 * pressed. The cases cover grading and its dialogs, requiz order, the editor's direction switch,
 * star changes and where the right alternative stands. They also cover presses while a wrong
 * answer's dialog is held open, fade ratios, closing with confirmation and which voice speaks.
 * app.Dialogs.Titles lists the dialogs shown and SoundPlayer.Played the sounds.
 */
using com.minera.Mvvm.Misc;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.Models.Settings;
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Services.Speech;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.BaseQuizViewModel;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.NormalQuiz;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Result;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Settings;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Quizzes
{
    /// <summary>
    /// The rules the quizzes rest on: the user's settings reaching the quiz, requiz, stars,
    /// where the right alternative stands, closing early and speaking.
    /// </summary>
    public class QuizRuleTests
    {
        /// <summary>
        /// The word is "house" with answers "Haus * Heim". Lower-case answers pass unless CheckCase
        /// is on. In All mode, "Haus!" is wrong. With "Heim" alone, one answer is enough, or enough
        /// plus the synonyms dialog, or, when all are required, the word waits with no count.
        /// "Hütte" with dialogs and sounds off counts wrong silently.
        /// </summary>
        [Theory]
        [InlineData(false, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough, true, "haus * heim", 1, 0, null)]
        [InlineData(true, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough, true, "haus * heim", 0, 1, "wrong")]
        [InlineData(false, CharacterCheckingMode.All, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough, true, "Haus! * Heim", 0, 1, "wrong")]
        [InlineData(false, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough, true, "Heim", 1, 0, null)]
        [InlineData(false, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnoughButShowAllAnswers, true, "Heim", 1, 0, "synonyms")]
        [InlineData(false, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.AllAnswersRequired, true, "Heim", 0, 0, null)]
        [InlineData(false, CharacterCheckingMode.LetterAndSpaces, CorrectionSettings.SeveralAnswersSetting.OneAnswerEnough, false, "Hütte", 0, 1, null)]
        public void An_answer_is_checked_by_the_correction_settings_chosen_in_the_dialog(bool checkCase, CharacterCheckingMode mode,
            CorrectionSettings.SeveralAnswersSetting several, bool showAndSound, string answer, int right, int wrong, string dialog)
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "house=Haus * Heim");
            QuizDriver.Settings(s =>
            {
                s.CorrectionSettings.CheckCase = checkCase;
                s.CorrectionSettings.CharacterCheckingModeValue = mode;
                s.CorrectionSettings.SeveralAnswersSettingMode = several;
                // The chained assignment gives all three switches the same value.
                s.CorrectionSettings.ShowAnswerIfWrong = s.CorrectionSettings.SoundIfWrong = s.CorrectionSettings.SoundIfRight = showAndSound;
            });
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);

            quiz.Answer = answer;
            quiz.CommandAnswer.Execute(null);

            Assert.Equal(new[] { right, wrong }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            // A word that needs all its answers waits with one of them given.
            Assert.Equal(right + wrong == 0 ? 1 : 0, quiz.CurrentWordAnswerCount);
            // The row's dialog text picks the expected title; null means no dialog is shown at
            // all.
            string title = dialog == "wrong" ? Strings.Instance.Quiz_General_Dialog_Wrong_Title
                : dialog == "synonyms" ? Strings.Instance.Quiz_General_Dialog_Right_But_Synonyms_Title : null;
            Assert.Equal(title, app.Dialogs.Titles.SingleOrDefault());
            // Sounds are checked only when they are switched off; with them on, the played list is
            // not compared.
            if (!showAndSound)
            {
                Assert.Empty(app.SoundPlayer.Played);
            }
        }

        /// <summary>
        /// The learner types the hint of the learning mode, except for cat the first two times.
        /// </summary>
        [Theory]
        [InlineData(QuizSettings.RequizSetting.Never, "dog cat cow")]
        [InlineData(QuizSettings.RequizSetting.AskImmediately, "dog cat cat cat cow")]
        [InlineData(QuizSettings.RequizSetting.AfterEachQuiz, "dog cat cow cat cat")]
        [InlineData(QuizSettings.RequizSetting.AfterEachQuizMax1, "dog cat cow cat")]
        public void Requiz_asks_wrong_words_again(QuizSettings.RequizSetting requiz, string asked)
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh");
            QuizDriver.Settings(s => s.QuizSettings.Requiz = requiz);
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizLearning, ViewTypes.Quiz_Normal);
            List<string> questions = new List<string>();

            // The cap of 10 questions makes a quiz that keeps asking fail the assertion instead of
            // looping forever.
            while (!quiz.IsDone && questions.Count < 10)
            {
                questions.Add(quiz.CurrentQuestion);
                // "cat" gets the wrong answer "Kater" the first two times it is asked, and every
                // other question gets PlaceHolderText. AskImmediately repeats cat at once, giving
                // cat cat cat. AfterEachQuiz brings it back after the round until it is right.
                // AfterEachQuizMax1 brings it back only once, even though that answer is wrong
                // again.
                quiz.Answer = quiz.CurrentQuestion == "cat" && questions.Count(q => q == "cat") <= 2 ? "Kater" : quiz.PlaceHolderText;
                quiz.CommandAnswer.Execute(null);
            }

            Assert.Equal(asked, string.Join(" ", questions));
        }

        [Fact]
        public void The_direction_chosen_in_the_editors_quiz_menu_asks_the_second_language_and_the_result_lists_it_first()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze");
            // Language1To0 on the editor's quiz settings asks German and expects English.
            editor.QuizSettings.Language1To0 = true;
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);

            Assert.Equal("Hund", quiz.CurrentQuestion);
            quiz.Answer = "dog";
            quiz.CommandAnswer.Execute(null);
            quiz.Answer = "cat";
            quiz.CommandAnswer.Execute(null);

            QuizResultViewModel result = QuizDriver.Result(app, editor);
            Assert.Equal(new[] { "German", "English" }, new[] { result.Language0, result.Language1 });
            Assert.Equal(new[] { "Hund", "dog" }, new[] { result.AllWords[0].Language0Strings[0], result.AllWords[0].Language1Strings[0] });
            // The stars land on side 1, the side that was asked, and are listed by their German
            // text.
            Assert.Equal("Hund,Katze", string.Join(",", editor.Document.Words.Where(w => w.Words[1].Flagged).Select(w => w.Words[1].ToString())));
        }

        /// <summary>
        /// dog has a star and is answered wrong, cat and cow are answered right.
        /// </summary>
        [Theory]
        [InlineData(true, true, "cat,cow", 1)]
        [InlineData(true, false, "dog,cat,cow", 2)]
        [InlineData(false, true, "", -1)]
        [InlineData(false, false, "dog", 0)]
        public void Stars_change_by_the_result_settings(bool starIfRight, bool unstarIfWrong, string stars, int difference)
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh");
            // dog's side 0 carries a star before the quiz. IncludeFlags.Always makes sure it is
            // still asked.
            editor.Document.setFlag(0, 0, true);
            QuizDriver.Settings(s =>
            {
                s.QuizSettings.IncludeFlagMode = QuizSettings.IncludeFlags.Always;
                s.ResultSettings.FlagIfRight = starIfRight;
                s.ResultSettings.UnflagIfWrong = unstarIfWrong;
            });
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);

            foreach (string answer in new[] { "Hündin", "Katze", "Kuh" })
            {
                quiz.Answer = answer;
                quiz.CommandAnswer.Execute(null);
            }

            // With "Hündin" wrong for dog and cat and cow right: starring right and unstarring
            // wrong gives +2-1=1. Starring only gives +2 and stars all three. Unstarring only
            // gives -1 and leaves none. Neither leaves dog's star, a difference of 0.
            Assert.Equal(difference, QuizDriver.Result(app, editor).StarDiffCount);
            Assert.Equal(stars, QuizDriver.Stars(editor, 0));
        }

        [Fact]
        public void The_right_alternative_stands_at_changing_places()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh", "horse=Pferd", "pig=Schwein", "hen=Huhn");
            // Six words asked over four rounds: the test expects 6 x 4 = 24 right answers.
            QuizDriver.Settings(s => s.QuizSettings.QuizCount = 4);
            MultipleChoiceViewModel quiz = QuizDriver.Start<MultipleChoiceViewModel>(app, editor.CommandStartQuizMultipleChoice, ViewTypes.Quiz_Alternatives);
            HashSet<int> places = new HashSet<int>();

            while (!quiz.IsDone)
            {
                QuizDriver.Settle(quiz.GuessCommand);
                int right = Array.FindIndex(quiz.GuessCommand, b => b.Tag == "Right");
                Assert.Equal(quiz.CurrentAnswers, quiz.GuessCommand[right].Lines);
                places.Add(right);
                quiz.HandleKeyPress((right + 1).ToString());
            }

            Assert.Equal(24, quiz.TotalRightCount);
            // The set holds the 0-based positions of the right button. More than one distinct
            // value shows that it does not always stand in the same place.
            Assert.True(places.Count > 1);
        }

        /// <summary>
        /// The learner presses the same wrong tile, alternative or letter again while the wrong
        /// answer's dialog is still open.
        /// </summary>
        [Theory]
        [InlineData("anagram")]
        [InlineData("multiple choice")]
        [InlineData("hangman")]
        public void A_press_while_a_wrong_answer_is_shown_counts_for_nothing(string quizType)
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh", "horse=Pferd");
            // Held stays unset, so the wrong answer's dialog is still open when the second press
            // arrives.
            app.Dialogs.Held = new TaskCompletionSource<DialogManagerButton>();
            BaseQuizViewModel quiz;
            Action pressWrong;

            if (quizType == "anagram")
            {
                AnagramViewModel anagram = QuizDriver.Start<AnagramViewModel>(app, editor.CommandStartQuizAnagram, ViewTypes.Quiz_Anagram);
                // The view's first read of the line starts the round.
                Assert.NotNull(anagram.Line);
                QuizDriver.Settle(anagram.GuessCommand);
                // A button whose first letter differs from the answer's first letter is wrong for
                // the first place.
                AnagramGuessCharacter wrong = anagram.GuessCommand.First(b => b.Text[0] != anagram.CurrentAnswer[0]);
                pressWrong = () => anagram.HandleKeyPress((Array.IndexOf(anagram.GuessCommand, wrong) + 1).ToString());
                quiz = anagram;
            }
            else if (quizType == "multiple choice")
            {
                MultipleChoiceViewModel choice = QuizDriver.Start<MultipleChoiceViewModel>(app, editor.CommandStartQuizMultipleChoice, ViewTypes.Quiz_Alternatives);
                QuizDriver.Settle(choice.GuessCommand);
                int wrong = Array.FindIndex(choice.GuessCommand, b => b.Tag != "Right");
                pressWrong = () => choice.HandleKeyPress((wrong + 1).ToString());
                quiz = choice;
            }
            else
            {
                HangManViewModel hangman = QuizDriver.Start<HangManViewModel>(app, editor.CommandStartQuizHangman, ViewTypes.Quiz_Hangman);
                // None of the four answers contains q, so each guess is a wrong letter.
                pressWrong = () => { hangman.GuessText = "q"; hangman.CommandGuess.Execute(null); };
                quiz = hangman;
            }

            pressWrong();
            pressWrong();

            // Two presses bring one error and one dialog; the press made while the dialog was open
            // counted for nothing.
            Assert.Equal(new[] { 0, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            Assert.Single(app.Dialogs.Titles);

            // The test ends once the quiz has gone on from the closed dialog.
            app.Dialogs.Held.SetResult(DialogManagerButton.OK);
        }

        [Fact]
        public void Letters_of_a_one_letter_answer_fade_in_at_a_ratio_from_0_to_1()
        {
            GameLine line = new GameLine("a", false, null);

            // The pattern is drawn at random each time.
            for (int i = 0; i < 50; i++)
            {
                GameFadeHelper.FadeIn(line);
                // InRange is inclusive, so both 0 and 1 are allowed.
                Assert.InRange(line.Letters[0].FadeRatio, 0.0, 1.0);
            }
        }

        [Fact]
        public void Closing_a_started_quiz_asks_first_and_yes_ends_it_with_its_result()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze");
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);
            ExecuteCloseCommandArgs close = new ExecuteCloseCommandArgs();
            // Before any answer, closing goes ahead without a dialog.
            quiz.CommandClose.Execute(close);
            Assert.False(close.CancelClose);
            Assert.Empty(app.Dialogs.Titles);

            quiz.Answer = "Hund";
            quiz.CommandAnswer.Execute(null);
            close = new ExecuteCloseCommandArgs();
            quiz.CommandClose.Execute(close);
            // After one answer, closing asks first. With no button queued for that dialog, the
            // close is cancelled.
            Assert.True(close.CancelClose);

            // The queued Yes answers the next dialog, so this close goes through and the quit
            // warning has been shown twice.
            app.Dialogs.Answers.Enqueue(DialogManagerButton.Yes);
            close = new ExecuteCloseCommandArgs();
            quiz.CommandClose.Execute(close);
            Assert.False(close.CancelClose);
            Assert.Equal(Enumerable.Repeat(Strings.Instance.Quiz_Quit_Dialog_Warning_Title, 2), app.Dialogs.Titles);

            QuizResultViewModel result = QuizDriver.Result(app, editor);
            Assert.Equal(new[] { "dog" }, result.AllRightWords.Select(w => w.Language0Strings[0]));
            // cat was never asked before closing, so it is listed among the words with no answer.
            Assert.Equal(new[] { "cat" }, result.NoAnswersWords.Select(w => w.Language0Strings[0]));
        }

        [Fact]
        public void Speaking_goes_to_the_voice_chosen_for_the_spoken_language()
        {
            TestApp app = new TestApp();
            // The added voice has the id "de-voice"; the settings dialog below finds it by that
            // id.
            app.Speech.Voices.Add(new SpeechData("de-voice", "Anna", false, "", "de"));
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund");
            // The voice is chosen for the language named "German", the editor's side 1.
            SpeechSettingsViewModel voice = new SpeechSettingsViewModel("German");
            voice.SelectedVoice = voice.Voices.Single(v => v.Id == "de-voice");
            voice.OkCommand.Execute(null);

            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);
            // With the speech mode as it stands before the settings change, speaking is disabled.
            Assert.False(quiz.CommandSpeak.CanExecute(null));

            // SpeechAnswer mode makes Speak available, and it speaks the answer "Hund" through the
            // chosen voice.
            QuizDriver.Settings(s => s.QuizSpeechSetting.SpeechModeValue = QuizSpeechSettings.SpeechMode.SpeechAnswer);
            quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);
            Assert.True(quiz.CommandSpeak.CanExecute(null));
            quiz.CommandSpeak.Execute(null);

            // Trim drops any whitespace around the recorded text before it is compared.
            Assert.Equal("Hund", app.Speech.Spoken.Single().Trim());
        }
    }
}
