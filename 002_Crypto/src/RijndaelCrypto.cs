/*
 * Encrypts and decrypts byte arrays with Rijndael, deriving both the key and the IV from a
 * caller-supplied secret and a fixed 13-byte salt. The public Encrypt and Decrypt run the
 * derivation, then pass the derived bytes to private overloads that stream the data through a
 * CryptoStream into memory. Decrypt chooses its derivation from versionEncryptedWith.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using Elnovik.Base;
using Elnovik.Mime;

namespace Crypto
{
    /// <summary>
    /// Encrypts and decrypts data with the Rijndael algorithm contained
    ///  in System.Security.Cryptography, using a key and IV derived from
    ///  the given password.
    /// </summary>
    public class RijndaelCrypto : SymmetricBase
    {
        /// <summary>
        /// Below 2.0, Decrypt derives with PasswordDeriveBytes; from 2.0 up, it uses
        /// Rfc2898DeriveBytes with 1000 iterations, which is the same derivation Encrypt always
        /// uses.
        /// </summary>
        public double versionEncryptedWith;

        public override byte[] Encrypt(byte[] clearText, byte[] key)
        {
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(key, new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, 1000);
            
            // The first 32 bytes drawn become a 256-bit key and the next 16 become the IV; both
            // calls read from one derivation stream, so Decrypt must draw them in the same order.
            return Encrypt(clearText, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        private byte[] Encrypt(byte[] clearText, byte[] key, byte[] salt)
        {
            MemoryStream ms = new System.IO.MemoryStream();
            
            Rijndael alg = Rijndael.Create();
            
            alg.Key = key;
            alg.IV = salt;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearText, 0, clearText.Length);
            // Closing flushes the final padded block into the memory stream, so ToArray has to
            // come after it.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            
            return encryptedData;
        }

        public override byte[] Decrypt(byte[] cypherText, byte[] key)
        {
            if (versionEncryptedWith < 2.0)
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                return Decrypt(cypherText, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            else if (versionEncryptedWith >= 2.0)
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(key, new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, 1000);
                return Decrypt(cypherText, pdb.GetBytes(32), pdb.GetBytes(16));
            }
            return null;
        }

        private byte[] Decrypt(byte[] cypherText, byte[] key, byte[] salt)
        {
            try {
                MemoryStream ms = new System.IO.MemoryStream();
                
                Rijndael alg = Rijndael.Create();
                alg.Key = key;
                alg.IV = salt;
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cypherText, 0, cypherText.Length);
                cs.Close();
                byte[] decryptedData = ms.ToArray();
                
                return decryptedData;
            }
            catch (System.Exception e){
                // Any failure here, such as a padding error from a wrong key, returns null instead
                // of throwing.
                return null;
            }
        }
    }
}
