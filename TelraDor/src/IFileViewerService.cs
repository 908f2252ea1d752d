/*
 * Takes file contents as a byte array together with a fileNameExt string to view them.
 */
using System.ComponentModel.Composition;
using TelraDor.Properties;

namespace TelraDor
{
    public interface IFileViewerService
    {
        void ViewBytes(byte[] bytes, string fileNameExt);
    }
}
