/*
 * A game button whose command hands the button itself to the anagram view model's put method.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Anagram
{
    public class AnagramGuessCharacter : GameButton
    {
        private AnagramViewModel ViewModel;

        public AnagramGuessCharacter(AnagramViewModel model)
        {
            this.ViewModel = model;
            // This passes the null check in CanExecute, but clicks stay disabled while the button
            // is faded out.
            this.OnCommandAction = OnCommand;
        }

        private void OnCommand()
        {
            this.ViewModel.put(this);
        }
    }
}
