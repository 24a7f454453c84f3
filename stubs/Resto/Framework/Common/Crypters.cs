// Replacement for the maker's framework (Resto.Framework.Common.Crypto): the crypters that the
// exchange files and the saved password use, built on System.Security.Cryptography.
using System.Security.Cryptography;

namespace Resto.Framework.Common.Crypto
{
    public abstract class CrypterBase
    {
        public abstract byte[] EncryptData(byte[] data);

        public abstract byte[] DecryptData(byte[] data);
    }

    /// <summary>Passes the bytes through unchanged.</summary>
    public class NoneCrypter : CrypterBase
    {
        public override byte[] EncryptData(byte[] data)
        {
            return data;
        }

        public override byte[] DecryptData(byte[] data)
        {
            return data;
        }
    }

    public class DesSettings
    {
        /// <summary>Eight bytes; also used as the CBC initialisation vector.</summary>
        public byte[] Key { get; set; }
    }

    /// <summary>DES in CBC mode with PKCS7 padding.</summary>
    public class DESCrypter : CrypterBase
    {
        public DesSettings Settings { get; set; }

        public override byte[] EncryptData(byte[] data)
        {
            using (var des = CreateDes())
            {
                return Transform(des.CreateEncryptor(), data);
            }
        }

        public override byte[] DecryptData(byte[] data)
        {
            using (var des = CreateDes())
            {
                return Transform(des.CreateDecryptor(), data);
            }
        }

        private DES CreateDes()
        {
            var des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Settings.Key;
            des.IV = Settings.Key;
            return des;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (transform)
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
