/*
 * Checks how Quiz.answer grades what a learner types for a one-word book. The cases cover case
 * checking, the character mode, text in brackets and several answers joined by " * ". Depending on
 * these, an answer comes out AllRight, SomeRight, NeedMoreAnswers or Wrong.
 */
using com.minera.Mvvm.Vokabel.Library.Models.VokabelCore;
using Xunit;

namespace com.minera.Mvvm.Vokabel.Tests.Library
{
    public class QuizAnswerTests
    {
        /// <summary>
        /// The book holds one word, "question", with the given answer on side 1. All other Quiz
        /// arguments are fixed, so only case, character mode and allAnswersRequired vary between
        /// cases.
        /// </summary>
        private static Quiz NewQuiz(string answer, bool checkCase, CharacterCheckingMode mode, bool allAnswersRequired)
        {
            Book book = new Book();
            book.addWord("question", answer, false, false, "");
            return new Quiz(book, 1, 0, RequizTypeMode.None, 0, true, QuizOrder.StraightOrder, allAnswersRequired,
                IncludeFlagMode.ExcludeFlags, 0, mode, checkCase, null);
        }

        /// <summary>
        /// With All, the "!" in "Haus!" must be typed. OnlyLetters ignores it and also the space in
        /// "das Haus", so "dasHaus" passes. LetterAndSpaces keeps the space, so "dasHaus" fails.
        /// Text in square brackets is not expected in the answer.
        /// </summary>
        [Theory]
        [InlineData("Haus", false, CharacterCheckingMode.All, "haus", Quiz.AnswerResult.AllRight)]
        [InlineData("Haus", true, CharacterCheckingMode.All, "haus", Quiz.AnswerResult.Wrong)]
        [InlineData("Haus!", false, CharacterCheckingMode.All, "haus", Quiz.AnswerResult.Wrong)]
        [InlineData("Haus!", false, CharacterCheckingMode.OnlyLetters, "haus", Quiz.AnswerResult.AllRight)]
        [InlineData("das Haus", false, CharacterCheckingMode.OnlyLetters, "dasHaus", Quiz.AnswerResult.AllRight)]
        [InlineData("das Haus", false, CharacterCheckingMode.LetterAndSpaces, "dasHaus", Quiz.AnswerResult.Wrong)]
        [InlineData("Haus [house]", false, CharacterCheckingMode.All, "haus", Quiz.AnswerResult.AllRight)]
        public void An_answer_is_checked_by_case_and_characters(string expected, bool checkCase, CharacterCheckingMode mode, string given, Quiz.AnswerResult result)
        {
            Assert.Equal(result, NewQuiz(expected, checkCase, mode, false).answer(given));
        }

        [Fact]
        public void Several_answers_count_some_right_or_ask_for_the_rest()
        {
            // "heim" is one of two answers: one is enough, so the result is SomeRight. With the
            // extra argument true, the same answer counts as Wrong.
            Assert.Equal(Quiz.AnswerResult.SomeRight, NewQuiz("Haus * Heim", false, CharacterCheckingMode.All, false).answer("heim"));
            Assert.Equal(Quiz.AnswerResult.Wrong, NewQuiz("Haus * Heim", false, CharacterCheckingMode.All, false).answer("heim", true));

            Quiz quiz = NewQuiz("Haus * Heim", false, CharacterCheckingMode.All, true);
            // When all answers are required, the first right one waits with NeedMoreAnswers.
            // getCurrentPendingAnswers lists the rest in their stored case.
            Assert.Equal(Quiz.AnswerResult.NeedMoreAnswers, quiz.answer("heim"));
            Assert.Equal(new[] { "Haus" }, quiz.getCurrentPendingAnswers());
            Assert.Equal(Quiz.AnswerResult.AllRight, quiz.answer("haus"));
            // A typed " * " list with one wrong part, "auto", is Wrong as a whole.
            Assert.Equal(Quiz.AnswerResult.Wrong, NewQuiz("Haus * Heim", false, CharacterCheckingMode.All, false).answer("haus * auto"));
        }
    }
}
