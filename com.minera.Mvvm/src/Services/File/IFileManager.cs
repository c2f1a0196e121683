/*
 * Separates file access from format handling. Callers pass a file reference, a callback and a
 * cancellation token. The delegate signatures hand each callback the reference, a Stream and a
 * token. The read callback returns an object, and ReadFileAsync completes with an object.
 */
namespace com.minera.Mvvm.Services.File
{
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    public delegate object OnReadFile(IFileReference filereference, Stream fileStream, CancellationToken cancelToken);

    public delegate void OnWriteFile(IFileReference filereference, Stream fileStream, CancellationToken cancelToken);

    public interface IFileManager
    {
        Task<object> ReadFileAsync(IFileReference filereference, OnReadFile readFileCallback, CancellationToken cancelObject);

        Task WriteFileAsync(IFileReference filereference, OnWriteFile writeFileCallback, CancellationToken cancelObject);
    }
}
