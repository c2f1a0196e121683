/*
 * Drives OpenExampleViewModel against the service started by StubServiceFixture. The example list
 * loads and narrows by a filter, and selecting an entry downloads its book for preview. Open hands
 * that book to the editor named by TargetId. With the service stopped, the list fails and Open
 * stays disabled. Fetching runs in the background, so each step waits with TestApp.WaitFor until a
 * state has moved on.
 */
using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample;
using com.minera.Mvvm.Vokabel.Library.ViewModels.VokabelDocument;
using Xunit;
using static com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample.OpenExampleViewModel;

namespace com.minera.Mvvm.Vokabel.Tests.Online
{
    /// <summary>
    /// Tests in one xUnit collection share the one fixture instance and do not run in parallel with
    /// each other. This matters because ServiceDownShowsFailedListAndNoBookToOpen stops the shared
    /// service for a while.
    /// </summary>
    [Collection("StubService")]
    public class OpenExampleTests
    {
        private readonly StubServiceFixture Service;

        public OpenExampleTests(StubServiceFixture service)
        {
            Service = service;
        }

        [Fact]
        public void ListLoadsCountsAndFilterNarrowsIt()
        {
            new TestApp();
            OpenExampleViewModel vm = OpenList();

            Assert.Equal(FetchingListStateEnum.FetchingFileListDone, vm.FetchingListState);
            Assert.Equal(3, vm.FilteredFileListCountText.Count);

            // With this two-word filter, only one of the three entries is expected to remain: the
            // one with three items.
            vm.SearchFilter = "colours ben";
            TestApp.WaitFor(() => vm.FilteredFiles.Count == 1);
            Assert.Equal(3, vm.FilteredFiles[0].ItemCount);
        }

        [Fact]
        public void SelectingABookPreviewsItsWordsAndOpenPutsItIntoTheEditorThatAsked()
        {
            Selection selection;
            VokabelDocumentViewModel editor = new TestApp().NewEditor(out selection);
            OpenExampleViewModel vm = OpenList();
            // TargetId names the editor that receives the book when Open runs.
            vm.TargetId = editor.ObjectId;

            vm.SelectedFile = vm.FilteredFiles[0];
            TestApp.WaitFor(() => vm.FetchingFileState == FetchingFileStateEnum.FetchingFileDone);

            Assert.Equal(vm.SelectedFile.Author, vm.DownloadedBook.Author);
            Assert.Equal(vm.SelectedFile.ItemCount, vm.Words.Count);

            vm.CommandOpen.Execute(null);

            Assert.Same(vm.DownloadedBook, editor.Document);
            Assert.Equal(vm.SelectedFile.ItemCount + 1, editor.Words.Count);
        }

        [Fact]
        public void ServiceDownShowsFailedListAndNoBookToOpen()
        {
            new TestApp();
            OpenExampleViewModel vm = OpenList();
            // Stop kills the service process. The finally block starts it again, so later tests in
            // the collection find it running.
            Service.Stop();
            try
            {
                // A second list opened after Stop fails, while vm still holds the list it loaded
                // earlier.
                Assert.Equal(FetchingListStateEnum.FetchingFileListFailed, OpenList().FetchingListState);

                vm.SelectedFile = vm.FilteredFiles[0];
                // The wait ends once fetching is over, whether it succeeded or failed.
                TestApp.WaitFor(() => vm.FetchingFileState != FetchingFileStateEnum.FetchingFile);
                Assert.False(vm.CommandOpen.CanExecute(null));
            }
            finally
            {
                Service.Start();
            }
        }

        /// <summary>
        /// OnNavigatedTo with CurrentViewCreated starts the list fetch. The wait returns once the
        /// state has left FetchingFileList, done or failed.
        /// </summary>
        private static OpenExampleViewModel OpenList()
        {
            OpenExampleViewModel vm = new OpenExampleViewModel();
            vm.OnNavigatedTo(NavigationToReason.CurrentViewCreated);
            TestApp.WaitFor(() => vm.FetchingListState != FetchingListStateEnum.FetchingFileList);
            return vm;
        }
    }
}
