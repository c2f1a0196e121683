/*
 * Enums and one interface shared by quiz view models: button background and fade states, the
 * answer state of a single letter, and a hook for checking fade-out.
 */
namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities
{
    #region Buttons

    public enum GameButtonBackgroundMode { Unanswered, Right, Wrong };

    public enum ExpectedGameButtonState { FadedIn, FadedOut };
    /// <summary>
    /// Unlike the two expected states, the current state also has the in-between fading states.
    /// </summary>
    public enum CurrentGameButtonState { FadedIn, FadingIn, FadedOut, FadingOut };
    #endregion

    #region Letters
    public enum LetterState
    {
        NotAnswered,
        Answered,
        AnsweredLight,
        AnsweredWrong
    };
    #endregion

    #region Other
    public interface ICheckFadeOutInterface
    {
        void CheckFadeOut();
    }
    #endregion
}
