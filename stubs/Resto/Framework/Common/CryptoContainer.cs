// Stand-in for the maker's crypto container (Resto.Framework.Common.Crypto), in a format of its own:
// one ASCII header line "CRYPTOCONTAINER <algorithm> <payload length>\n", then exactly that many
// payload bytes (for the exchange files: a zip encrypted with XMLHelper.Crypter).
using System;
using System.IO;
using System.Text;

namespace Resto.Framework.Common.Crypto
{
    public class CryptoContainerInfo
    {
        public byte[] Data { get; set; }
    }

    public static class CryptoContainerHelper
    {
        /// <summary>False when the file is not such a container.</summary>
        public static bool ReadContainer(string path, out CryptoContainerInfo info, out string alg)
        {
            info = null;
            alg = null;
            var bytes = File.ReadAllBytes(path);
            var end = Array.IndexOf(bytes, (byte) '\n', 0, Math.Min(bytes.Length, 256));
            var header = end < 0 ? new string[0] : Encoding.ASCII.GetString(bytes, 0, end).Split(' ');
            int length;
            if (header.Length != 3 || header[0] != "CRYPTOCONTAINER" || !int.TryParse(header[2], out length) || length != bytes.Length - end - 1)
            {
                return false;
            }
            alg = header[1];
            info = new CryptoContainerInfo { Data = new byte[length] };
            Array.Copy(bytes, end + 1, info.Data, 0, length);
            return true;
        }
    }
}
