/*
 * Provides the base for a document view model that creates, opens, saves and closes a document,
 * while subclasses supply the document format, file dialogs and prompts through abstract members.
 * The new, open, save, save as and close commands go through VerifyIfSavedAsync, ReadFile or
 * SaveFileAsync. Those hand the stream work to the IFileManager resolved from IoC, then record the
 * file, its change time and the recent-files entry. While a read or save runs, StartBusyMode and
 * EndBusyMode guard a shared busy state, cancellation source and timer under a lock. A timer
 * callback raises IsLongTimeBusy on the UI thread after one second.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using com.minera.Mvvm.Common;
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Misc;
using com.minera.Mvvm.Services.Dialog;
using com.minera.Mvvm.Services.Dispatcher;
using com.minera.Mvvm.Services.File;
using com.minera.Mvvm.Services.Settings;
using com.minera.Mvvm.Utilities;
using System.Runtime.CompilerServices;

namespace com.minera.Mvvm.ViewModels.DocumentBase
{
    [System.Runtime.Serialization.DataContract]
    public abstract class DocumentBaseViewModel : SerializableBaseViewModel, IViewModelCloseEvent, IViewModelCloseCommand, IDisposable, IViewModelFileDrop, IViewModelOpenRecentFile
    {
        #region Variabels

        /// <summary>
        /// Cancellation source of the read or save in progress, or null when idle. It is also the
        /// identity that OnLongTimeBusy compares its timer state against, so a callback from an
        /// earlier busy session is ignored.
        /// </summary>
        private CancellationTokenSource CancellationObject;

        /// <summary>
        /// Set by the timer callback once a busy session has lasted one second. It is read only
        /// through IsLongTimeBusy, which also requires IsBusy.
        /// </summary>
        private bool _IsLongTimeBusy;

        /// <summary>
        /// Timer for the current busy session, created in StartBusyMode and disposed when it fires
        /// for that session, in EndBusyMode or in Dispose.
        /// </summary>
        private Timer LongTimeBusyTimer;

        /// <summary>
        /// When a subclass sets this, the cancel command closes the view right after cancelling the
        /// running read or save.
        /// </summary>
        protected bool CloseIfBusyStateCancelled;

        #endregion Variabels

        #region Document dirty

        // Flag if document is dirty
        protected abstract bool IsDocumentDirty
        { get; set; }

        // Flag if document should be saved on close event.
        protected abstract bool AutoSaveOnClose
        { get; }


        /// <summary>
        /// Serialized along with _ActiveFile, so a restored view model keeps the change time
        /// recorded at its last read or save. It is cleared for a new document.
        /// </summary>
        [DataMember]
        private System.DateTime? _LastChangedTime;

        // Latest time when file was changed
        public System.DateTime? LastFileChangedTime
        {
            get { return _LastChangedTime; }

            private set
            {
                SetPropertyValue(ref _LastChangedTime, value, () => LastFileChangedTime);
            }
        }

        #endregion Document dirty

        #region Busy lock

        public bool IsBusy
        {
            // Only StartBusyMode sets BusyState to something other than None, so this is true from
            // StartBusyMode until EndBusyMode.
            get { return BusyState != BusyStateEnum.None; }
        }

        public bool IsLongTimeBusy
        {
            // Stays false until the timer callback has run for the current session, so a save that
            // finishes within one second never shows the long-running state.
            get { return IsBusy && _IsLongTimeBusy; }
        }

        /// <summary>
        /// Same value as IsIdle; both are separate bindable names and are refreshed together by the
        /// BusyState setter.
        /// </summary>
        public bool IsLongTimeBusyDone
        {
            get { return !IsBusy; }
        }

        public bool IsIdle
        {
            get { return !IsBusy; }
        }

        /// <summary>
        /// Two-valued projection of BusyState for bindings that do not care whether the work is
        /// reading or saving.
        /// </summary>
        public SimpleBusyStateEnum SimpleBusyState
        {
            get
            {
                if (IsBusy)
                {
                    return SimpleBusyStateEnum.IsBusy;
                }
                else
                {
                    return SimpleBusyStateEnum.NotBusy;
                }
            }
        }

        private BusyStateEnum _BusyState;

        public BusyStateEnum BusyState
        {
            get { return _BusyState; }
            private set
            {
                // The dependent properties are raised only on a real change, so setting None while
                // already idle notifies nothing. IsLongTimeBusy is raised too, because leaving
                // busy mode makes it false whatever the flag holds.
                if (SetPropertyValue(ref _BusyState, value, "BusyState"))
                {
                    NotifyPropertyChanged(() => IsBusy);
                    NotifyPropertyChanged(() => SimpleBusyState);
                    NotifyPropertyChanged(() => IsIdle);
                    NotifyPropertyChanged(() => IsLongTimeBusy);
                    NotifyPropertyChanged(() => IsLongTimeBusyDone);
                    NotifyPropertyChanged(() => BusyText);
                }
            }
        }
        #endregion Busy lock

        /// <summary>
        /// Re-raised by the BusyState setter on each change of that state, so an implementation can
        /// depend on BusyState.
        /// </summary>
        public abstract string BusyText { get; }

        #region Open and save file view model

        /// <summary>
        /// Persisted with the view model, so after deserialization the document still knows its
        /// file; busy state is not persisted.
        /// </summary>
        [DataMember]
        private IFileReference _ActiveFile;

        /// <summary>
        /// Get or set current active file.
        /// </summary>
        /// <remarks>Calling ReadFile is better since it also sets ActiveFile afte file reading is done.</remarks>
        public IFileReference ActiveFile
        {
            get
            {
                return _ActiveFile;
            }
            set
            {
                // HasFileName, ActiveShortFileName and OnActiveFileChanged follow only a real
                // change, so assigning the same reference again does nothing.
                if (SetPropertyValue(ref _ActiveFile, value, "ActiveFile"))
                {
                    NotifyPropertyChanged(() => HasFileName);
                    NotifyPropertyChanged(() => ActiveShortFileName);
                    OnActiveFileChanged();
                }
            }
        }

        /// <summary>
        /// Get flag if an active file is known.
        /// </summary>
        public bool HasFileName
        {
            get { return (ActiveFile != null); }
        }

        /// <summary>
        /// Get a friendly short file name.
        /// </summary>
        public string ActiveShortFileName
        {
            get
            {
                // Placeholder so a designer shows text without any file.
                if (SerializableBaseViewModel.IsInDesignMode)
                {
                    return "My short file name";
                }

                if (!HasFileName)
                {
                    return "";
                }

                return ActiveFile.UserFriendlyFileName;
            }
        }

        // To be overridden when file has been changed
        protected abstract void OnActiveFileChanged();

        protected abstract Task<IFileReference> SelectFileToOpen();

        protected abstract Task<IFileReference> SelectFileToSave();

        /// <summary>
        /// Its answer drives VerifyIfSavedAsync: Yes saves, No discards, and Cancel or any other
        /// button stops the pending action.
        /// </summary>
        protected abstract Task<DialogManagerButton> AskIfDocumentShouldBeSaved();

        protected abstract void SetDocument(object document);

        protected abstract void CreateNewDocument();

        /// <summary>
        /// Called back by the file manager. ReadDocumentCancelCheck wraps it so the token is
        /// checked again after it returns.
        /// </summary>
        protected abstract object ReadDocument(IFileReference filereference, Stream fileStream, CancellationToken cancelToken);

        /// <summary>
        /// Called if file open fails.
        /// </summary>
        protected abstract void OnReadError(IFileReference file, Exception exception);

        /// <summary>
        /// Handed straight to IFileManager.WriteFileAsync together with the save's cancellation
        /// token.
        /// </summary>
        protected abstract void SaveDocument(IFileReference filereference, Stream fileStream, CancellationToken cancelToken);

        /// <summary>
        /// Called if file save fails. Is called on the UI thread.
        /// </summary>
        /// <param name="file">File that could not be saved.</param>
        /// <param name="exception">Exception that cause the failure</param>
        /// <param name="askToContinue">True if an ask to continue dialog can be shown. False otherwise.</param>
        /// <returns>True if action should continue. False otherwise.</returns>
        protected abstract Task<bool> OnSaveError(IFileReference file, Exception exception, bool askToContinue);

        #endregion

        /// <summary>
        /// Run by Close from the close command, by the cancel command when
        /// CloseIfBusyStateCancelled is set, and in busy mode while ReadFileCloseIfClosedCall is
        /// reading.
        /// </summary>
        public Action OnViewModelClose
        {
            get;
            set;
        }

        /// <summary>
        /// Ends an edit in progress, so what is typed is in the document before it is saved,
        /// replaced or closed.
        /// </summary>
        public virtual void StopEdit()
        {
        }

        public DocumentBaseViewModel() : base()
        {
            DocumentBaseViewInit();
        }

        void DocumentBaseViewInit()
        {
            // Reset here rather than only in the constructor, because OnDeserialized runs this
            // again on an instance whose busy fields were not serialized.
            CancellationObject = null;

            // The object is shown connected to loading object. Very paranoid way
            // of solving thread issues. Set directly to needed state.
            BusyState = BusyStateEnum.None;
            _IsLongTimeBusy = false;
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            // Data contract deserialization does not run the constructor, so the busy state is set
            // explicitly after the base handler.
            base.OnDeserialized(context);

            // Runs object initialization again.
            DocumentBaseViewInit();
        }

        /// <summary>
        /// Only the long-time timer is released; a running read or save and its cancellation source
        /// are left as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (LongTimeBusyTimer != null)
                {
                    LongTimeBusyTimer.Dispose();
                }

                LongTimeBusyTimer = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #region Close

        protected void Close()
        {
            ActionHelper.ExecuteAction(OnViewModelClose);
        }

        private RelayCommand _CommandClose;
        public RelayCommand CommandClose
        {
            get
            {
                return _CommandClose = _CommandClose ?? new RelayCommand(ExecuteCommandClose);
            }
        }

        /// <summary>
        /// Guards against a second close while the first is still awaiting a save or prompt. The
        /// second call returns without touching its arguments.
        /// </summary>
        private bool _IsExecutingClose = false;

        private async void ExecuteCommandClose(object parameter)
        {
            if (_IsExecutingClose)
            {
                return;
            }

            _IsExecutingClose = true;

            try
            {
                ExecuteCloseCommandArgs closeArgs = parameter as ExecuteCloseCommandArgs;

                // Cancel close event until we have verified if document and save state.
                if (closeArgs != null)
                {
                    closeArgs.CancelClose = true;
                }

                // If doing a long time operation, Close event for image is called after it has bee canned.
                if (IsBusy)
                {
                    // The close stays cancelled. OnCloseCommandInBusyMode closes only while
                    // ReadFileCloseIfClosedCall is reading; otherwise the request is dropped.
                    OnCloseCommandInBusyMode();
                    return;
                }

                // Ends a pending edit so that IsDocumentDirty and any save below include what was
                // typed.
                StopEdit();

                // This is for new editor.
                Task<bool> canSaveTask;
                if (AutoSaveOnClose)
                {
                    // If image has been changed, the image should be closed. Otherwise not.
                    // Save, if needed, not saving will close without saving.
                    if (IsDocumentDirty)
                    {
                        // Passing true lets OnSaveError answer that closing should go ahead even
                        // though the save failed.
                        canSaveTask = SaveOrAskForSaveName(true);
                    }
                    else
                    {
                        canSaveTask = Task.FromResult(true);
                    }
                }
                else
                {
                    // Without auto-save the user is asked, and Cancel keeps the view open.
                    canSaveTask = VerifyIfSavedAsync();
                }

                // A closing view reads CancelClose as soon as this method first waits, so an
                // answer that comes later, such as the end of a save, closes through Close.
                bool answeredAtOnce = canSaveTask.IsCompleted;
                bool canSave = await canSaveTask;

                if (canSave)
                {
                    // For example, a clean document with no prompt completes at once, so clearing
                    // CancelClose lets the view finish closing itself. A dirty document whose
                    // prompt or save awaits has already returned to the view with CancelClose
                    // true, so Close is called here once the answer arrives.
                    if (closeArgs != null && answeredAtOnce)
                    {
                        closeArgs.CancelClose = false;
                    }
                    else
                    {
                        // Also the path when the command was run without ExecuteCloseCommandArgs.
                        Close();
                    }
                }
                else
                {
                    if (closeArgs != null)
                    {
                        closeArgs.CancelClose = true;
                    }
                }
            }
            finally
            {
                // Cleared in finally so that an early return in busy mode, or an exception from a
                // save or prompt, does not block later closes.
                _IsExecutingClose = false;
            }
        }

        /// <summary>
        /// Virtual so a subclass can choose another reaction to a close requested during a read or
        /// save.
        /// </summary>
        protected virtual void OnCloseCommandInBusyMode()
        {
            if (_CloseIfClosedCallInBusyMode)
            {
                Close();
            }
        }

        #endregion Close

        #region New document

        private RelayCommand _CommandNew = null;
        public RelayCommand CommandNew
        {
            get
            {
                return _CommandNew = _CommandNew ?? new RelayCommand(ExecuteCommandNew);
            }

            private set
            {
                SetPropertyValue(ref _CommandNew, value, "CommandNew");
            }
        }

        /// <summary>
        /// Unsaved changes are settled first. If the user cancels or the save fails, the current
        /// document and file stay as they are.
        /// </summary>
        private async void ExecuteCommandNew()
        {
            StopEdit();

            if (await VerifyIfSavedAsync())
            {
                StartCreateNewDocument();
                OnNewDocumentCreatedFromMenu();
            }
        }

        /// <summary>
        /// Clearing ActiveFile first raises OnActiveFileChanged before CreateNewDocument runs.
        /// Later saves then take the Save As path, since no file is set.
        /// </summary>
        protected void StartCreateNewDocument()
        {
            LastFileChangedTime = null;
            ActiveFile = null;
            CreateNewDocument();
        }

        /// <summary>
        /// Only the menu command calls this, not direct callers of StartCreateNewDocument.
        /// </summary>
        protected virtual void OnNewDocumentCreatedFromMenu()
        {
            // To be override
        }

        #endregion New document

        #region Open document

        private RelayCommand _CommandOpen = null;
        public RelayCommand CommandOpen
        {
            get
            {
                return _CommandOpen = _CommandOpen ?? new RelayCommand(ExecuteCommandOpenFile);
            }

            private set
            {
                SetPropertyValue(ref _CommandOpen, value, "CommandOpen");
            }
        }

        /// <summary>
        /// Is called from both command and drag and drop.
        /// </summary>
        private async void ExecuteCommandOpenFile()
        {
            StopEdit();

            if (await VerifyIfSavedAsync())
            {
                await ShowOpenFileDialogAsync();
            }
        }

        protected async Task<bool> ShowOpenFileDialogAsync()
        {
            // Ask for file name.
            IFileReference selectedfile = await SelectFileToOpen();

            // A cancelled dialog returns null; nothing is read and the current document stays.
            if (selectedfile != null)
            {
                return await ReadFile(selectedfile, false);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads straight away without VerifyIfSavedAsync, so unsaved changes are replaced without
        /// a prompt. SaveAndOpenFile is the path that asks first.
        /// </summary>
        public async void OpenFile(IFileReference filereference)
        {
            await ReadFile(filereference, false);
        }

        protected async Task<bool> ReadFile(IFileReference filereference, bool runSynced)
        {
            // A new source per read. StartBusyMode stores it in CancellationObject so the cancel
            // command can reach it.
            CancellationTokenSource cancelToken = new CancellationTokenSource();
            StartBusyMode(BusyStateEnum.ReadingFile, cancelToken);

            // ReadDocumentCancelCheck is passed instead of ReadDocument, so a cancel that arrives
            // while the document is being parsed still fails the task.
            Task<object> task = IoC.Resolve<IFileManager>().ReadFileAsync(filereference, ReadDocumentCancelCheck, cancelToken.Token);

            try
            {
                if (runSynced)
                {
                    // Blocks the calling thread. Wait wraps a failure in AggregateException, which
                    // the catch below still handles.
                    task.Wait();

                    // Update latest change time
                    if (!filereference.UpdateLatestChangedTimeSync())
                    {
                        throw new Exception("Failed to get latest file time");
                    }

                    LastFileChangedTime = filereference.LatestChangedTime;
                }
                else
                {
                    await task;

                    // Update latest change time
                    if (!await filereference.UpdateLatestChangedTimeAsync())
                    {
                        throw new Exception("Failed to get latest file time");
                    }

                    LastFileChangedTime = filereference.LatestChangedTime;
                }

                // Sa file is read, update active files and document
                ActiveFile = filereference;
                // ActiveFile is assigned just before this, so OnActiveFileChanged runs while the
                // previous document is still set.
                SetDocument(task.Result);
                // Cleared after SetDocument so the freshly read document starts clean, whatever
                // SetDocument did to the flag.
                IsDocumentDirty = false;
                // Busy mode ends only after the document is in place, so the view is not released
                // while the old document still shows.
                EndBusyMode();

                // Update MRU list
                IoC.Resolve<ISettingsTypeResolver>().RecentFiles.AddMostRecentFile(filereference);

                return true;
            }
            catch (Exception exception)
            {
                // A cancelled read was already ended by the cancel command. Any other failure,
                // in the read or after it, such as a failed change-time lookup, ends busy mode
                // and reports an error.
                if (!task.IsCanceled)
                {
                    EndBusyMode();

                    // Handle reading file error.
                    OnReadError(filereference, exception);
                }

                // False covers both a cancelled read and a reported error; callers cannot tell
                // them apart.
                return false;
            }
        }

        protected object ReadDocumentCancelCheck(IFileReference filereference, Stream fileStream, CancellationToken cancelToken)
        {
            object document = ReadDocument(filereference, fileStream, cancelToken);
            // If the token was cancelled while ReadDocument ran but it still returned normally,
            // this throws, so the document is discarded rather than set.
            cancelToken.ThrowIfCancellationRequested();
            return document;
        }

        #endregion Open document

        #region Save document

        private RelayCommand _CommandSave = null;
        public RelayCommand CommandSave
        {
            get
            {
                return _CommandSave = _CommandSave ?? new RelayCommand(ExecuteCommandSave);
            }

            private set
            {
                SetPropertyValue(ref _CommandSave, value, "CommandSave");
            }
        }

        private async void ExecuteCommandSave()
        {
            StopEdit();
            // The result is discarded; errors are reported through OnSaveError with askToContinue
            // false.
            await SaveOrAskForSaveName(false);
        }

        private async Task<bool> SaveOrAskForSaveName(bool askToContinueIfError)
        {
            // If a file doesn't have a name
            if (ActiveFile == null)
            {
                // An untitled document takes the Save As path, so a cancelled save dialog yields
                // false.
                return await AskForFilenameAndSaveAsync(askToContinueIfError);
            }
            else
            {
                return await SaveFileAsync(ActiveFile, askToContinueIfError);
            }
        }

        #endregion Save document

        #region Save as dialog

        private RelayCommand _CommandSaveAs = null;
        public RelayCommand CommandSaveAs
        {
            get
            {
                return _CommandSaveAs = _CommandSaveAs ?? new RelayCommand(ExecuteCommandSaveAs);
            }

            private set
            {
                SetPropertyValue(ref _CommandSaveAs, value, "CommandSaveAs");
            }
        }

        private async void ExecuteCommandSaveAs()
        {
            StopEdit();
            await AskForFilenameAndSaveAsync(false);
        }

        public async Task<bool> AskForFilenameAndSaveAsync(bool askToContinueIfError)
        {
            // Null means the save dialog was cancelled; nothing is written and the caller gets
            // false.
            IFileReference selectedFile = await SelectFileToSave();

            if (selectedFile != null)
            {
                return await SaveFileAsync(selectedFile, askToContinueIfError);
            }
            else
            {
                return false;
            }
        }

        #endregion Save as dialog

        #region Save file and open file

        protected async Task<bool> SaveFileAsync(IFileReference filereference, bool askToContinueIfError, bool runSynced = false)
        {
            // The catch below checks task.IsCanceled like ReadFile does, and also treats a
            // requested cancellation as silent, so a write that fails after the cancel command is
            // not reported.
            CancellationTokenSource cancelToken = new CancellationTokenSource();
            StartBusyMode(BusyStateEnum.SavingFile, cancelToken);

            // Kept outside the catch so OnSaveError is awaited after the catch block, with busy
            // mode already ended.
            Exception writeException = null;

            Task task = IoC.Resolve<IFileManager>().WriteFileAsync(filereference, SaveDocument, cancelToken.Token);

            try
            {
                if (runSynced)
                {
                    task.Wait();

                    // Update latest change time.
                    if (!filereference.UpdateLatestChangedTimeSync())
                    {
                        throw new Exception("Failed to get latest file time");
                    }

                    LastFileChangedTime = filereference.LatestChangedTime;
                }
                else
                {
                    await task;

                    // Update latest change time.
                    if (!await filereference.UpdateLatestChangedTimeAsync())
                    {
                        throw new Exception("Failed to get latest file time");
                    }

                    LastFileChangedTime = filereference.LatestChangedTime;
                }

                // Busy mode ends before ActiveFile changes, so OnActiveFileChanged sees the view
                // model idle.
                EndBusyMode();

                IsDocumentDirty = false;
                // After a Save As, later plain saves go to this file.
                ActiveFile = filereference;

                // Update MRU list
                IoC.Resolve<ISettingsTypeResolver>().RecentFiles.AddMostRecentFile(filereference);

                return true;
            }
            catch (Exception ex)
            {
                // Unless operation is canceled by the user or the timer, we have and error.
                // No action should be taken in this situation.
                if (!task.IsCanceled && !cancelToken.IsCancellationRequested)
                {
                    EndBusyMode();
                    writeException = ex;
                }
            }

            if (writeException != null)
            {
                if (askToContinueIfError)
                {
                    // With askToContinue true, the handler may answer that the caller's action,
                    // such as closing, should continue even though nothing was saved; true is then
                    // returned.
                    if (await OnSaveError(filereference, writeException, true))
                    {
                        return true;
                    }
                }
                else
                {
                    // The answer is ignored here and false is returned.
                    await OnSaveError(filereference, writeException, false);
                }
            }

            // Reached for a cancelled save as well as a failed one; a cancelled save reports
            // nothing.
            return false;
        }

        #endregion Save file and open file

        #region Cancel task

        private RelayCommand _CommandCancelTask = null;
        public RelayCommand CommandCancelTask
        {
            get
            {
                return _CommandCancelTask = _CommandCancelTask ?? new RelayCommand(ExecuteCommandCancelTask);
            }

            private set
            {
                SetPropertyValue(ref _CommandCancelTask, value, "CommandCancelTask");
            }
        }

        private void ExecuteCommandCancelTask()
        {
            // Copied to a local because EndBusyMode, run when the operation finishes, can set the
            // field to null meanwhile.
            CancellationTokenSource token = CancellationObject;

            if (token != null)
            {
                token.Cancel();
                // Busy mode ends at once rather than when the task notices the token. That is why
                // ReadFile and SaveFileAsync skip EndBusyMode for a cancelled task.
                EndBusyMode();

                if (CloseIfBusyStateCancelled)
                {
                    Close();
                }
            }
        }

        #endregion Cancel task

        #region Create new document

        /// <summary>
        /// Shared by file drop and recent-file opening: unsaved changes are settled first, and the
        /// file is read only if that succeeds.
        /// </summary>
        public async Task SaveAndOpenFile(IFileReference fileref)
        {
            StopEdit();

            if (await VerifyIfSavedAsync())
            {
                await ReadFile(fileref, false);
            }
        }

        #endregion Create new document

        #region Verify if changed saved, and ask if saved.

        protected async Task<bool> VerifyIfSavedAsync()
        {
            if (IsDocumentDirty)
            {
                DialogManagerButton btn = await AskIfDocumentShouldBeSaved();

                if (btn == DialogManagerButton.Cancel)
                {
                    return false;
                }
                else
                {

                    if (btn == DialogManagerButton.Yes)
                    {
                        // A save that fails or whose dialog is cancelled returns false, which
                        // stops the pending action.
                        return await SaveOrAskForSaveName(false);
                    }
                    else if (btn == DialogManagerButton.No)
                    {
                        return true;
                    }

                    // Any button other than Yes, No or Cancel also returns false, so the pending
                    // new, open or close does not go ahead.
                    return false;

                }
            }

            return true;
        }

        #endregion Verify if changed saved, and ask if saved.

        #region Helper functions

        protected async Task<bool> ReadFileCloseIfClosedCall(IFileReference fileref)
        {
            // If the image is loaded asynchroneons, and a close event is called, we still
            // want to close the image.
            this._CloseIfClosedCallInBusyMode = true;
            // The flag is set only for the length of this read, so a close requested meanwhile
            // closes the view through OnCloseCommandInBusyMode.
            bool result = await ReadFile(fileref, false);
            this._CloseIfClosedCallInBusyMode = false;
            return result;
        }

        private void StartBusyMode(BusyStateEnum state, CancellationTokenSource cancelToken)
        {
            lock (this)
            {
                BusyState = state;
                CancellationObject = cancelToken;
                _IsLongTimeBusy = false;
                // The period is one day, so in practice only the first callback, one second after
                // the start, matters. The cancellation source is passed as the timer state, tying
                // the callback to this session.
                LongTimeBusyTimer = new Timer(OnLongTimeBusy, CancellationObject, 1000, 86400000);
            }
        }

        private void EndBusyMode()
        {
            lock (this)
            {
                BusyState = BusyStateEnum.None;
                CancellationObject = null;
                _IsLongTimeBusy = false;
                // Disposing here stops a pending first callback. One already running finds
                // CancellationObject null and does nothing.
                if (LongTimeBusyTimer != null)
                {
                    LongTimeBusyTimer.Dispose();
                    LongTimeBusyTimer = null;
                }
            }
        }

        private bool _CloseIfClosedCallInBusyMode;

        private void OnLongTimeBusy(object state)
        {
            bool callback = false;

            // Update flag. This triggers a callback into the view, and show a visually different state
            // for the users.
            lock (this)
            {
                // For example, a save started at 0 s and ended at 0.4 s leaves CancellationObject
                // null, and a read started at 0.5 s holds a new source. A late callback from the
                // first timer matches neither and changes nothing.
                if (state == CancellationObject)
                {
                    _IsLongTimeBusy = true;
                    callback = true;

                    if (LongTimeBusyTimer != null)
                    {
                        LongTimeBusyTimer.Dispose();
                        LongTimeBusyTimer = null;
                    }
                }
            }

            if (callback)
            {
                // The timer callback runs on a thread-pool thread, so the notification is handed
                // to the dispatcher service for the UI thread, outside the lock.
                IoC.Resolve<IDispatcherService>().CheckBeginInvokeOnUI(() =>
                {
                    NotifyPropertyChanged(() => IsLongTimeBusy);
                });
            }
        }

        #endregion Helper functions

        #region Drop file view model

        public async void OnFileDrop(IFileReference fileref)
        {
            // Returns nothing to the caller, unlike OnOpenRecentFile, which hands back the task so
            // it can be awaited.
            await SaveAndOpenFile(fileref);
        }
        #endregion Drop file view model

        #region Open recent file view model
        public Task OnOpenRecentFile(IFileReference fileref)
        {
            return SaveAndOpenFile(fileref);
        }
        #endregion Open recent file view model

        public enum BusyStateEnum
        {
            /// <summary>
            /// None is the only idle state; IsBusy is true for every other value.
            /// </summary>
            None,
            ReadingFile,
            SavingFile
        };

        public enum SimpleBusyStateEnum
        {
            NotBusy,
            IsBusy
        };
    }
}
