/*
 * Plays each quiz type from the editor's start command to its result. The test answers in the
 * user's place, then restores the editor so the queued result view opens. It checks the counts,
 * dialogs, sounds and which words gained a star on side 0. QuizDriver.Editor sets the quiz count
 * to 1 before each start. The game quizzes wait on fades the views would report, so the tests call
 * QuizDriver.Settle and FadeOut in place of the controls.
 */
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Library;
using com.minera.Mvvm.Vokabel.Library.Resources;
using com.minera.Mvvm.Vokabel.Library.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.FlashCard;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.HangMan;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.NormalQuiz;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Result;
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using System;
using System.Linq;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Quizzes
{
    /// <summary>
    /// Each quiz from the editor's command to its result and the book's stars.
    /// </summary>
    public class QuizJobTests
    {
        /// <summary>
        /// Resource names of the two sounds. SoundPlayer.Played records them in the order they were
        /// played.
        /// </summary>
        private const string Right = "com.minera.Mvvm.Vokabel.Library.Resources.Sound.right.wav";
        private const string Wrong = "com.minera.Mvvm.Vokabel.Library.Resources.Sound.wrong.wav";

        [Fact]
        public void A_normal_quiz_counts_typed_answers_and_its_result_opens_on_the_editor_with_the_stars_set()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh");
            NormalQuizViewModel quiz = QuizDriver.Start<NormalQuizViewModel>(app, editor.CommandStartQuizNormal, ViewTypes.Quiz_Normal);
            bool closed = false;
            // OnViewModelClose is expected to run when the last answer ends the quiz.
            quiz.OnViewModelClose = () => closed = true;
            // The started quiz is found in SharedObjects under its own ObjectId.
            Assert.Same(quiz, IoC.Resolve<SharedObjects>().Objects[quiz.ObjectId]);

            foreach (string answer in new[] { "Hund", "Kater", "Kuh" })
            {
                quiz.Answer = answer;
                quiz.CommandAnswer.Execute(null);
            }

            Assert.Equal(new[] { 2, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            // Only the wrong answer "Kater" brings up a dialog, the one titled as wrong.
            Assert.Equal(new[] { Strings.Instance.Quiz_General_Dialog_Wrong_Title }, app.Dialogs.Titles);
            Assert.Equal(new[] { Right, Wrong, Right }, app.SoundPlayer.Played);
            Assert.True(closed);
            // No result view opens while the quiz closes. It opens only when QuizDriver.Result
            // makes the editor active again.
            Assert.DoesNotContain(app.ViewOpener.Opened, o => o.ViewType == ViewTypes.Quiz_Result);

            QuizResultViewModel result = QuizDriver.Result(app, editor);
            // Two of three words were right: 200/3, about 66.67 percent. One was wrong: 100/3,
            // about 33.33 percent. Both are compared to six decimal places.
            Assert.Equal(200.0 / 3, result.WordsWithAllRightPercent, 6);
            Assert.Equal(100.0 / 3, result.WordsWithAllWrongPercent, 6);
            Assert.Equal(new[] { "dog", "cow" }, result.AllRightWords.Select(w => w.Language0Strings[0]));
            Assert.Equal(new[] { "cat" }, result.SomeWrongWords.Select(w => w.Language0Strings[0]));
            // dog and cow each gained a star on side 0 and cat none, so the difference is 2.
            Assert.Equal(2, result.StarDiffCount);
            Assert.Equal("dog,cow", QuizDriver.Stars(editor, 0));
            // The editor's row model learns of the new star later than the document does, so the
            // test waits for it.
            TestApp.WaitFor(() => editor.Words[0].Language0Flagged);
        }

        [Fact]
        public void A_flash_card_turns_to_side_b_and_counts_right_and_wrong()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze");
            FlashCardViewModel quiz = QuizDriver.Start<FlashCardViewModel>(app, editor.CommandStartQuizFlashcard, ViewTypes.Quiz_Flashcard);

            // Each card starts on side A with the question. CommandTurn shows side B, and marking
            // it right or wrong moves on to the next card.
            Assert.Equal(new[] { "dog" }, quiz.SideAStrings);
            quiz.CommandTurn.Execute(null);
            Assert.Equal(FlashCardViewModel.FlashCardState.ShowSideB, quiz.State);
            Assert.Equal(new[] { "Hund" }, quiz.SideBStrings);
            quiz.CommandSetRight.Execute(null);
            Assert.Equal(new[] { "cat" }, quiz.SideAStrings);
            quiz.CommandTurn.Execute(null);
            Assert.Equal(new[] { "Katze" }, quiz.SideBStrings);
            quiz.CommandSetWrong.Execute(null);

            Assert.Equal(new[] { 1, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            // Only dog, marked right, gains a star.
            Assert.Equal(1, QuizDriver.Result(app, editor).StarDiffCount);
            Assert.Equal("dog", QuizDriver.Stars(editor, 0));
        }

        [Fact]
        public void Hangman_reveals_guessed_letters_and_moves_on_once_the_word_has_faded()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze");
            HangManViewModel quiz = QuizDriver.Start<HangManViewModel>(app, editor.CommandStartQuizHangman, ViewTypes.Quiz_Hangman);

            // The guess "h" uncovers just the first letter, giving "H___", so case is not checked.
            // "und" is taken as one guess and uncovers the rest.
            foreach (string guess in new[] { "h", "und" })
            {
                quiz.GuessText = guess;
                quiz.CommandGuess.Execute(null);
                Assert.Equal(guess == "h" ? "H___" : "Hund", QuizDriver.Shown(quiz.Lines[0]));
            }

            // A solved word stays the current question until its letters have faded out.
            // QuizDriver.FadeOut plays that part, after which "cat" shows five blanks.
            Assert.Equal(new[] { "dog" }, quiz.CurrentVisibleQuestions);
            QuizDriver.FadeOut(quiz.Lines);
            Assert.Equal(new[] { "cat" }, quiz.CurrentVisibleQuestions);
            Assert.Equal("_____", QuizDriver.Shown(quiz.Lines[0]));

            // None of the letters of "Katze" is q. After this one wrong guess, the whole answer is
            // shown and the word counts as an error.
            quiz.GuessText = "q";
            quiz.CommandGuess.Execute(null);
            Assert.Equal("Katze", QuizDriver.Shown(quiz.Lines[0]));
            QuizDriver.FadeOut(quiz.Lines);

            Assert.Equal(new[] { 1, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            Assert.Equal(1, QuizDriver.Result(app, editor).StarDiffCount);
            Assert.Equal("dog", QuizDriver.Stars(editor, 0));
        }

        [Fact]
        public void Anagram_letter_buttons_put_letters_in_place_by_number_or_letter_and_a_wrong_one_shows_wrong()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze");
            AnagramViewModel quiz = QuizDriver.Start<AnagramViewModel>(app, editor.CommandStartQuizAnagram, ViewTypes.Quiz_Anagram);
            // quiz.Line is replaced by the next word's line after the fade, so the first line is
            // kept here to check it.
            GameLine line = quiz.Line;
            // Buttons are set to their expected faded state before every key press, as the view
            // would leave them once its fades end.
            QuizDriver.Settle(quiz.GuessCommand);

            // A digit key picks a button by its 1-based position, here the position of "H". The
            // letters that follow are pressed as the letters themselves.
            quiz.HandleKeyPress((Array.FindIndex(quiz.GuessCommand, b => b.Text == "H") + 1).ToString());
            foreach (char letter in "und")
            {
                QuizDriver.Settle(quiz.GuessCommand);
                quiz.HandleKeyPress(letter.ToString());
            }

            Assert.Equal("Hund", QuizDriver.Shown(line));
            QuizDriver.FadeOut(new[] { line });
            line = quiz.Line;
            Assert.Equal(new[] { "cat" }, quiz.CurrentVisibleQuestions);
            QuizDriver.Settle(quiz.GuessCommand);

            // Any button not showing "K", the first letter of "Katze", is a wrong first choice.
            // The test expects that button marked Wrong and the first letter set to AnsweredWrong.
            AnagramGuessCharacter wrong = quiz.GuessCommand.First(b => b.Text != "K");
            quiz.HandleKeyPress((Array.IndexOf(quiz.GuessCommand, wrong) + 1).ToString());
            Assert.Equal(GameButtonBackgroundMode.Wrong, wrong.BackgroundMode);
            Assert.Equal(LetterState.AnsweredWrong, line.Letters[0].State);
            QuizDriver.FadeOut(new[] { line });

            Assert.Equal(new[] { 1, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            Assert.Equal(1, QuizDriver.Result(app, editor).StarDiffCount);
            Assert.Equal("dog", QuizDriver.Stars(editor, 0));
        }

        [Fact]
        public void Multiple_choice_offers_four_alternatives_and_a_key_chooses_one()
        {
            TestApp app = new TestApp();
            VokabelDocumentViewModel editor = QuizDriver.Editor(app, "dog=Hund", "cat=Katze", "cow=Kuh", "horse=Pferd");
            MultipleChoiceViewModel quiz = QuizDriver.Start<MultipleChoiceViewModel>(app, editor.CommandStartQuizMultipleChoice, ViewTypes.Quiz_Alternatives);

            for (int question = 0; question < 4; question++)
            {
                QuizDriver.Settle(quiz.GuessCommand);
                // Each question offers four different texts. Only the right button has Tag
                // "Right", and its Lines equal CurrentAnswers.
                Assert.Equal(4, quiz.GuessCommand.Select(b => b.Text).Distinct().Count());
                int right = Array.FindIndex(quiz.GuessCommand, b => b.Tag == "Right");
                Assert.Equal(quiz.CurrentAnswers, quiz.GuessCommand[right].Lines);
                // For the first three questions, the key is the right button's 1-based position.
                // For the fourth, (right + 1) % 4 + 1 is the next position, wrapping from 4 to 1:
                // a right index of 3 gives key "1", so horse is answered wrong.
                quiz.HandleKeyPress((question < 3 ? right + 1 : (right + 1) % 4 + 1).ToString());
            }

            Assert.Equal(new[] { 3, 1 }, new[] { quiz.TotalRightCount, quiz.TotalErrorCount });
            Assert.Equal(3, QuizDriver.Result(app, editor).StarDiffCount);
            // dog, cat and cow were chosen right and gain stars; horse does not.
            Assert.Equal("dog,cat,cow", QuizDriver.Stars(editor, 0));
        }
    }
}
