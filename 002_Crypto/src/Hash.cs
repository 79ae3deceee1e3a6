using System.Security.Cryptography;

namespace Crypto
{
    public class Hash
    {
        /// <summary>
        /// Hashes data using the specified hash type
        /// </summary>
        /// <param name="strPlain">data to be hashed</param>
        /// <param name="hshType">hash type to use</param>
        /// <returns>hash bytes</returns>
        public static byte[] GetHash(byte[] strPlain, HashAlgorithm hshType)
        {
            byte[] strHash = null;

            switch (hshType)
            {
                case HashAlgorithm.MD5:
                    strHash = GetMD5(strPlain);
                    break;
                case HashAlgorithm.SHA1:
                    strHash = GetSHA1(strPlain);
                    break;
                case HashAlgorithm.SHA256:
                    strHash = GetSHA256(strPlain);
                    break;
                case HashAlgorithm.SHA512:
                    strHash = GetSHA512(strPlain);
                    break;
                default:
                    strHash = GetMD5(strPlain);
                    break;
            }

            return strHash;
        }

        /// <summary>
        /// Compares data with a hashed value, hashes the data with the
        /// specified hash and compare those hashes.
        /// </summary>
        /// <param name="strOriginal">data to be hashed</param>
        /// <param name="strHash">hash to be compared</param>
        /// <param name="hshType">hash type to use</param>
        /// <returns>True if both hash are equal</returns>
        public static bool CheckHash(byte[] strOriginal, byte[] strHash, HashAlgorithm hshType)
        {
            byte[] strOriginalHash = GetHash(strOriginal, hshType);

            if (strOriginalHash.Length != strHash.Length)
                return false;
            
            for (int i = 0; i < strOriginalHash.Length; i++)
                if(strOriginalHash[i] != strHash[i])
                    return false;

            return true;
        }

        #region Private methods

        /// <summary>
        /// Hashes data using MD5
        /// </summary>
        /// <param name="bytesPlain">data to hash</param>
        /// <returns>hash bytes</returns>
        private static byte[] GetMD5(byte[] bytesPlain)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(bytesPlain);

            return hash;
        }

        /// <summary>
        /// Hashes data using SHA1
        /// </summary>
        /// <param name="bytesPlain">data to hash</param>
        /// <returns>hash bytes</returns>
        private static byte[] GetSHA1(byte[] bytesPlain)
        {
            SHA1Managed sha1 = new SHA1Managed();
            byte[] hash = sha1.ComputeHash(bytesPlain);

            return hash;
        }

        /// <summary>
        /// Hashes data using SHA256
        /// </summary>
        /// <param name="bytesPlain">data to hash</param>
        /// <returns>hash bytes</returns>
        private static byte[] GetSHA256(byte[] bytesPlain)
        {
            SHA256Managed sha256 = new SHA256Managed();
            byte[] hash = sha256.ComputeHash(bytesPlain);

            return hash;
        }

        /// <summary>
        /// Hashes data using SHA384
        /// </summary>
        /// <param name="bytesPlain">data to hash</param>
        /// <returns>hash bytes</returns>
        private static byte[] GetSHA384(byte[] bytesPlain)
        {
            SHA384Managed sha384 = new SHA384Managed();
            byte[] hash = sha384.ComputeHash(bytesPlain);

            return hash;
        }

        /// <summary>
        /// Hashes data using SHA512
        /// </summary>
        /// <param name="bytesPlain">data to hash</param>
        /// <returns>hash bytes</returns>
        private static byte[] GetSHA512(byte[] bytesPlain)
        {
            SHA512Managed sha512 = new SHA512Managed();
            byte[] hash = sha512.ComputeHash(bytesPlain);

            return hash;
        }

        #endregion
    }
}
