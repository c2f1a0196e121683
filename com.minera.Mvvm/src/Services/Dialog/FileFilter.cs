/*
 * Pairs a file extension with its description; both are set once in the constructor and are not
 * checked for null.
 */
namespace com.minera.Mvvm.Services.Dialog
{
    public class FileFilter
    {
        public readonly string Extension;

        public readonly string Description;

        public FileFilter(string extension, string description)
        {
            Extension = extension;
            Description = description;
        }
    }
}
