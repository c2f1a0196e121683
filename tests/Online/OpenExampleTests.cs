using com.minera.Mvvm.Interfaces;
using com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample;
using System.Threading.Tasks;
using Xunit;
using static com.minera.Mvvm.Vokabel.Library.ViewModels.OpenExample.OpenExampleViewModel;

namespace com.minera.Mvvm.Vokabel.Tests.Online
{
    [Collection("StubService")]
    public class OpenExampleTests
    {
        private readonly StubServiceFixture Service;

        public OpenExampleTests(StubServiceFixture service)
        {
            Service = service;
        }

        [Fact]
        public async Task ListLoadsCountsAndFilterNarrowsIt()
        {
            OpenExampleViewModel vm = await OpenList();

            Assert.Equal(FetchingListStateEnum.FetchingFileListDone, vm.FetchingListState);
            Assert.Equal(3, vm.FilteredFileListCountText.Count);

            vm.SearchFilter = "colours ben";
            await StubServiceFixture.Until(() => vm.FilteredFiles.Count == 1);
            Assert.Equal(3, vm.FilteredFiles[0].ItemCount);
        }

        [Fact]
        public async Task SelectingABookFetchesAndPreviewsItsWords()
        {
            OpenExampleViewModel vm = await OpenList();

            vm.SelectedFile = vm.FilteredFiles[0];
            await StubServiceFixture.Until(() => vm.FetchingFileState == FetchingFileStateEnum.FetchingFileDone);

            Assert.Equal(vm.SelectedFile.Author, vm.DownloadedBook.Author);
            Assert.Equal(vm.SelectedFile.ItemCount, vm.Words.Count);
            Assert.True(vm.CommandOpen.CanExecute(null));
        }

        [Fact]
        public async Task ServiceDownShowsFailedList()
        {
            Service.Stop();
            try
            {
                OpenExampleViewModel vm = await OpenList();

                Assert.Equal(FetchingListStateEnum.FetchingFileListFailed, vm.FetchingListState);
            }
            finally
            {
                Service.Start();
            }
        }

        private static async Task<OpenExampleViewModel> OpenList()
        {
            OpenExampleViewModel vm = new OpenExampleViewModel();
            vm.OnNavigatedTo(NavigationToReason.CurrentViewCreated);
            await StubServiceFixture.Until(() => vm.FetchingListState != FetchingListStateEnum.FetchingFileList);
            return vm;
        }
    }
}
