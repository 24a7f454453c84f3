// Replacement for the maker's framework (Resto.Framework.Common): the exception, zip and
// synchronizer types the program uses.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Resto.Framework.Common
{
    public class RestoException : Exception
    {
        public RestoException(string message) : base(message)
        {
        }
    }

    /// <summary>Zip archives whose entry names are in code page 1251.</summary>
    public static class Zip1251
    {
        public static void ExtractZipFile(byte[] zip, string dir)
        {
            using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read, false, Encoding.GetEncoding(1251)))
            {
                archive.ExtractToDirectory(dir);
            }
        }
    }

    /// <summary>Passed to the server connection; the in-process stand-in needs no synchronization.</summary>
    public class Synchronizer
    {
    }
}
