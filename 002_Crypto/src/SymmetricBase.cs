namespace Crypto
{
    /// <summary>
    /// Base of the symmetric ciphers: data encrypted and decrypted with a key (a passphrase's bytes).
    /// </summary>
    public abstract class SymmetricBase
    {
        public abstract byte[] Encrypt(byte[] data, byte[] key);

        public abstract byte[] Decrypt(byte[] data, byte[] key);
    }
}
