/*
 * Enumerations for quiz and vocabulary settings: how flagged words are picked, which characters
 * are checked, when missed words are asked again, the running quiz phase, and word order.
 */
namespace com.minera.Mvvm.Vokabel.Library.Models.VokabelCore
{
    public enum IncludeFlagMode
    {
        IncludeFlags,
        RandomFlags,
        ExcludeFlags
    }

    public enum CharacterCheckingMode
    {
        All,
        OnlyLetters,
        LetterAndSpaces
    }

    public enum RequizTypeMode
    {
        None,
        Immediately,
        AfterQuiz
    }

    public enum QuizMode
    {
        RunningQuiz,
        RunningRequiz
    }

    public enum QuizOrder
    {
        StraightOrder,
        BackwardOrder,
        RandomOrder
    }
}
