using System.Linq;
using System.IO.Compression;

namespace Crypto
{
    /// <summary>
    /// Determines type (way of decrypting) of a message 
    /// </summary>
    public enum EncrType
    {
        UNSET, ET_KEY, ET_PASSPHRASE, ET_PGPMIME, ET_ZIP, ET_STAGINGSERVER
    }
    /// <summary>
    /// Determines type of a symmetric algorithm
    /// </summary>
    public enum SymAlgorithm
    {
        /// <summary>
        /// The values are single high bits, so a symmetric algorithm and other flags can share one
        /// header byte.
        /// </summary>
        NONE = 0x00, RC2 = 0x08, DES = 0x10, TRIPLEDES = 0x20, Rijndael = 0x40, AES = 0x80
    }
    /// <summary>
    /// Determines type of a message
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// ZIP is fixed at 8, so PKZIP is 9 and PGPINLINE is 10, and the value 7 is left unused.
        /// </summary>
        UNSET, LONG, SHORT, PASSPHRASE, PGPMIME, SMIME, STAGINGSERVER, ZIP = 8, PKZIP, PGPINLINE
    }
    /// <summary>
    /// Determines type of a hash algorithm
    /// </summary>
    public enum HashAlgorithm
    {
        /// <summary>
        /// Hash values also use the upper bits, so in any one byte they must not be combined with
        /// SymAlgorithm flags.
        /// </summary>
        NONE = 0x00, MD5 = 0x10, SHA1 = 0x20, SHA256 = 0x40, SHA512 = 0x80
    }
    /// <summary>
    /// Determines type of an asymmetric algorithm
    /// </summary>
    public enum AsymAlgorithm
    {
        /// <summary>
        /// These values are small sequential numbers that fit in the lower bits of a header byte.
        /// </summary>
        NONE, RSA, DSA
    }
    /// <summary>
    /// Provides a pair of functions - encrypt and decrypt
    /// Encrypt encrypts received message and returns the encrypted one.
    /// Decrypt decrypts a cyphertext and returns the cleartext message.
    /// </summary>
    public interface IFunctions
    {
        void ByteArrayTest(byte[] arr);
        void ExceptionTest();
        /// <summary>
        /// messageEncryption and messageInformation are header bytes built with IHeaderHelper.
        /// </summary>
        byte[] Encrypt(byte[] message, byte messageEncryption, byte messageInformation, byte[] encrKey);
        byte[] Decrypt(byte[] cypherMessage, byte[] encrKey, EncrType encrType);
        string protectString(string str);
        string unprotectString(string str);
        string protectString(string str, string pass);
        string unprotectString(string str, string pass);
        /// <summary>
        /// Lets a caller detect data written by a different crypto version before it tries to
        /// decrypt.
        /// </summary>
        bool PossibleVersionProblem(byte[] cypherMessage);        
        double GetCryptoVersion();
        double GetCryptoVersionEncryptedWith(byte[] cypherMessage);
    }

    /// <summary>
    /// Provides a set of functions enabling to set and get values from a 'header byte' type byte.
    /// </summary>
    public interface IHeaderHelper
    {
        string byteTo8String(byte b);
        byte clearHigher(byte b);
        byte clearLower(byte b);
        /// <summary>
        /// The version byte packs a high and a low version number, combined by setVersionNumber.
        /// </summary>
        byte getHighVersion(byte version);
        byte getLowVersion(byte version);
        byte setVersionNumber(byte highVersion, byte lowVersion);
        AsymAlgorithm getAsymmetricEncryption(byte b);
        byte setSymmetricEncryption(byte b, SymAlgorithm alg);
        byte setAsymmetricEncryption(byte b, AsymAlgorithm alg);
        HashAlgorithm getHashAlgorithm(byte b);
        byte setHashAlgorithm(byte b,HashAlgorithm algo);
        MessageType getMessageType(byte b);
        byte setMessageType(byte b, MessageType type);
    }
}
