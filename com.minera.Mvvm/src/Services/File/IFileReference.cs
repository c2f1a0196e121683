namespace com.minera.Mvvm.Services.File
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// This interface represents a file reference. 
    /// </summary>
    public interface IFileReference
    {
        /// <summary>
        /// Gets a user friendly file name.
        /// </summary>
        String UserFriendlyFileName { get; }

        String FullPathAndFileName { get; }

        /// <summary>
        /// This is nullable, so it can hold no time, for example before one has been read.
        /// </summary>
        DateTime? LatestChangedTime { get; }

        /// <summary>
        /// The Update methods return a bool outcome and come in async and sync forms.
        /// </summary>
        Task<bool> UpdateLatestChangedTimeAsync();

        Task<bool> UpdateFileNameAsync();

        bool UpdateLatestChangedTimeSync();

        bool UpdateFileNameSync();
    }
}
