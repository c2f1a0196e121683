/*
 * A game button whose command hands the button itself to the multiple-choice view model's
 * TestAnswer method.
 */
using com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.Utilities;

namespace com.minera.Mvvm.Vokabel.Library.ViewModels.Quiz.MultipleChoice
{
    public class AnswerAlternative : GameButton
    {
        private MultipleChoiceViewModel ViewModel;

        public AnswerAlternative(MultipleChoiceViewModel model)
        {
            this.ViewModel = model;
            // Without this the command could never execute, and the fade state still gates it.
            this.OnCommandAction = OnCommand;
        }

        private void OnCommand()
        {
            this.ViewModel.TestAnswer(this);
        }
    }
}
