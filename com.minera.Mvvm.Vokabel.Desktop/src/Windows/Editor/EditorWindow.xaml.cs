using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Misc;
using com.minera.Mvvm.Utilities;
using com.minera.Mvvm.Vokabel.Desktop.Utilities;
using com.minera.Mvvm.Vokabel.Library.ViewModels.TipsManager;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using com.minera.Mvvm.Wpf.Services.File;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using KeyType = com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument.VokabelDocumentViewModel.KeyType;

namespace com.minera.Mvvm.Vokabel.Desktop.Windows.Editor
{
    /// <summary>
    /// Interaction logic for EditorWindow.xaml, the view of a VokabelDocumentViewModel.
    /// </summary>
    public partial class EditorWindow : Window
    {
        /// <summary>
        /// Data format of a row drag inside the word list.
        /// </summary>
        private const string WordDragFormat = "VokabelWordRows";

        private bool _HasBeenActivated;

        private Point _DragStartPoint;

        public EditorWindow()
        {
            InitializeComponent();

            // The update notice and its menu item bind to the shared version checker, the tip
            // to its own tips manager.
            UpdateNotice.DataContext = IoC.Resolve<SoftwareVersionChecker>();
            MenuItemUpdateCheck.DataContext = UpdateNotice.DataContext;
            TipsPanel.DataContext = new TipsManager();
        }

        private VokabelDocumentViewModel ViewModel
        {
            get { return DataContext as VokabelDocumentViewModel; }
        }

        #region Window and view model

        /// <summary>
        /// Joins the window to the view model. Navigation is called on activation, so
        /// InitViewModel, which calls it once on ContentRendered, is not used here.
        /// </summary>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VokabelDocumentViewModel vm = e.NewValue as VokabelDocumentViewModel;
            if (vm != null)
            {
                vm.OnViewModelClose = Close;
                vm.SelectionManager = new ListViewSelectionManager(WordList);
                vm.ScrollIntoView = WordList.ScrollIntoView;
                vm.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The view model asks for the list focus when an edit ends, so the keys reach the list
            // again.
            if (e.PropertyName == "ListHasFocus" && ViewModel != null && ViewModel.ListHasFocus)
            {
                FocusSelectedWord();
            }
        }

        /// <summary>
        /// Every activation, also the return from a quiz, opens a view the view model queued with
        /// SetViewToOpenOnFocus.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null)
            {
                vm.OnNavigatedTo(_HasBeenActivated ? NavigationToReason.CurrentViewRestored : NavigationToReason.CurrentViewCreated);
                _HasBeenActivated = true;
            }
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null)
            {
                vm.OnNavigatedFrom(NavigationFromReason.NewViewOpened);
            }
        }

        /// <summary>
        /// The close command asks to save; its dialogs are modal, so the answer is known when
        /// Execute returns.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null)
            {
                ExecuteCloseCommandArgs args = new ExecuteCloseCommandArgs();
                vm.CommandClose.Execute(args);
                e.Cancel = args.CancelClose;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null)
            {
                vm.OnNavigatedFrom(NavigationFromReason.CurrentViewClosed);
                vm.Dispose();
            }
        }

        /// <summary>
        /// The view model has no send command: the document is saved, then the file is attached
        /// to a new mail in the user's mail client.
        /// </summary>
        private async void MenuItemSendEmail_Click(object sender, RoutedEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm == null)
            {
                return;
            }

            vm.StopEdit();

            if (vm.HasFileName)
            {
                await vm.SaveIfDirty();
            }
            else
            {
                await vm.AskForFilenameAndSaveAsync(false);
            }

            // A cancelled or failed save (the view model has told the user) leaves nothing to send.
            if (!vm.HasFileName || vm.Document.IsDirty)
            {
                return;
            }

            MapiMailMessage message = new MapiMailMessage(
                String.Format(vm.T.Editor_SendEmail_Header, vm.ActiveShortFileName),
                String.Format(vm.T.Editor_SendEmail_Body, vm.ActiveShortFileName));
            message.Files.Add(vm.ActiveFile.FullPathAndFileName);
            message.ShowDialog();
        }

        #endregion

        #region Word list

        private void WordList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm == null)
            {
                return;
            }

            bool control = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            KeyType key;

            switch (e.Key)
            {
                case Key.Up: key = KeyType.Up; break;
                case Key.Down: key = KeyType.Down; break;
                case Key.Left: key = KeyType.Left; break;
                case Key.Right: key = KeyType.Right; break;
                case Key.F2: key = KeyType.F2; break;
                case Key.F5: key = KeyType.F5; break;
                case Key.Enter: key = (Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? KeyType.ShiftEnter : KeyType.Enter; break;
                case Key.Escape: key = KeyType.Escape; break;
                case Key.Space: key = KeyType.Space; break;
                case Key.Delete: key = KeyType.Delete; break;
                case Key.OemPeriod when control: key = KeyType.CtrlDot; break;
                case Key.Z when control: key = KeyType.ControlZ; break;
                case Key.Y when control: key = KeyType.ControlY; break;
                case Key.C when control: key = KeyType.ControlC; break;
                case Key.X when control: key = KeyType.ControlX; break;
                case Key.V when control: key = KeyType.ControlV; break;
                default: return;
            }

            bool wasEditing = vm.IsEditing;
            if (wasEditing)
            {
                // While a word is edited, the text box keeps the keys that do not end or move the
                // edit.
                if (key != KeyType.Up && key != KeyType.Down && key != KeyType.Enter && key != KeyType.ShiftEnter &&
                    key != KeyType.Escape && key != KeyType.F2 && key != KeyType.F5 && key != KeyType.CtrlDot)
                {
                    return;
                }
            }
            else if (key == KeyType.Up || key == KeyType.Down)
            {
                // Outside an edit, Up and Down move the list selection.
                return;
            }

            vm.OnKeyPress(key);
            e.Handled = true;

            // An ended or cancelled edit hides its text box; the list takes the keys again.
            if (wasEditing && !vm.IsEditing)
            {
                FocusSelectedWord();
            }
        }

        /// <summary>
        /// A character typed on a word that is not edited starts the edit with that character.
        /// </summary>
        private void WordList_TextInput(object sender, TextCompositionEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null && !String.IsNullOrEmpty(e.Text) && !Char.IsControl(e.Text[0]) && !Char.IsWhiteSpace(e.Text[0]))
            {
                vm.OnCharacterPress(e.Text[0], null);
                e.Handled = true;
            }
        }

        private void WordList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            WordViewModel word = GetWordAt(e.OriginalSource);
            if (word != null)
            {
                word.OnDoubleClick();
            }
        }

        /// <summary>
        /// A click in a cell selects its column (the Tag of the cell: 0, 1 or 2 for the comment).
        /// </summary>
        private void Cell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm != null)
            {
                vm.SelectedColumn = Int32.Parse((string)((FrameworkElement)sender).Tag);
            }
        }

        private void WordListHeader_Click(object sender, RoutedEventArgs e)
        {
            // Buttons in the rows also raise Click; only the language column headers sort.
            GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
            VokabelDocumentViewModel vm = ViewModel;
            if (header == null || vm == null)
            {
                return;
            }

            if (header.Column == ColumnLanguage0 || header.Column == ColumnLanguage1)
            {
                vm.StopEdit();
                vm.Sort(header.Column == ColumnLanguage0 ? 0 : 1);
            }
        }

        private void WordList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _DragStartPoint = e.GetPosition(WordList);
        }

        private void WordList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm == null || e.LeftButton != MouseButtonState.Pressed || vm.IsEditing || GetWordAt(e.OriginalSource) == null)
            {
                return;
            }

            Vector moved = e.GetPosition(WordList) - _DragStartPoint;
            if ((Math.Abs(moved.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(moved.Y) > SystemParameters.MinimumVerticalDragDistance) &&
                vm.CanSelectionBeDragged)
            {
                DragDrop.DoDragDrop(WordList, new DataObject(WordDragFormat, WordDragFormat), DragDropEffects.Move);
            }
        }

        private void WordList_Drop(object sender, DragEventArgs e)
        {
            VokabelDocumentViewModel vm = ViewModel;
            if (vm == null)
            {
                return;
            }

            // A file dropped from outside is opened.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null && files.Length > 0)
            {
                vm.OnFileDrop(new FileReference(files[0]));
                return;
            }

            if (!e.Data.GetDataPresent(WordDragFormat))
            {
                return;
            }

            // Dragged rows move before the row they are dropped on, or after it when moved down;
            // dropped below the rows they go before the new-word row, which stays last.
            List<WordViewModel> movedWords = vm.Words.Where(w => WordList.SelectedItems.Contains(w)).ToList();
            WordViewModel target = GetWordAt(e.OriginalSource) ?? vm.Words.Last();
            if (movedWords.Count <= 0 || movedWords.Contains(target))
            {
                return;
            }

            bool moveDown = vm.Words.IndexOf(target) > vm.Words.IndexOf(movedWords[0]);
            foreach (WordViewModel word in movedWords)
            {
                vm.Words.Remove(word);
            }

            int pos = vm.Words.IndexOf(target) + (moveDown ? 1 : 0);
            for (int i = 0; i < movedWords.Count; i++)
            {
                vm.Words.Insert(pos + i, movedWords[i]);
            }

            vm.UpdateDataFromNewWordListOrder();
        }

        private void FocusSelectedWord()
        {
            ListViewItem item = WordList.ItemContainerGenerator.ContainerFromIndex(WordList.SelectedIndex) as ListViewItem;
            if (item != null)
            {
                item.Focus();
            }
            else
            {
                WordList.Focus();
            }
        }

        /// <summary>
        /// The word of the row that holds the element, or null outside the rows.
        /// </summary>
        private WordViewModel GetWordAt(object element)
        {
            DependencyObject source = element as DependencyObject;
            ListViewItem item = source == null ? null : ItemsControl.ContainerFromElement(WordList, source) as ListViewItem;
            return item == null ? null : item.DataContext as WordViewModel;
        }

        #endregion

        #region Word text boxes

        /// <summary>
        /// The view model set HasFocus (bound to Tag); the box is focused once it is shown.
        /// </summary>
        private void WordTextBox_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            TextBox box = (TextBox)sender;
            Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                BaseTextModel model = box.DataContext as BaseTextModel;
                if (model != null && model.HasFocus && box.IsVisible && !box.IsKeyboardFocused)
                {
                    box.Focus();
                    box.CaretIndex = box.Text.Length;
                }
            }));
        }

        private void WordTextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            BaseTextModel model = ((TextBox)sender).DataContext as BaseTextModel;
            if (model != null)
            {
                model.HasFocus = true;
            }
        }

        private void WordTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            BaseTextModel model = ((TextBox)sender).DataContext as BaseTextModel;
            if (model != null)
            {
                model.HasFocus = false;
            }
        }

        #endregion
    }
}
