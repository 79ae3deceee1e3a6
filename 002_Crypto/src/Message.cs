/*
 * Converts one message packet to and from a flat byte array: a 14-byte fixed header, then the
 * symmetric key, the hash and the ciphertext. Each of the three sections is sized by a length
 * field in the header. The byte-array constructor parses that layout, and GetRawData writes it
 * back after the bytes from HeaderInformation.GetHeader.
 */
using System;

namespace Crypto
{
    public class Message
    {
        public HeaderInformation header;
        /// <summary>
        /// These fields start as empty arrays rather than null, so GetRawData can add up their
        /// lengths on a message built with the parameterless constructor.
        /// </summary>
        public byte[] rawMessageData = { };
        public byte[] clearText = { };
        public byte[] hash = { };
        public byte[] symmetricKey = { };
        public byte[] cypherText = { };
        public byte[] asymmetricKey = { };
        public byte[] encryptedMessage = { };

        public Message()
        {
            this.header = new HeaderInformation();
        }

        public Message(byte[] messageData)
        {
            this.header = new HeaderInformation();
            header.signature[0] = messageData[0];
            header.signature[1] = messageData[1];
            header.signature[2] = messageData[2];
            header.version = messageData[3];
            header.MessageInformation = messageData[4];
            header.MessageEncryption = messageData[5];
            // Multi-byte lengths are read in the machine's byte order: bytes 6–7 hold the key
            // length, bytes 8–9 the hash length and bytes 10–13 the data length.
            header.SymKeyLength = BitConverter.ToUInt16(messageData, 6);
            header.hashLength = BitConverter.ToUInt16(messageData, 8);
            header.DataLength = BitConverter.ToUInt32(messageData, 10);

            symmetricKey = new byte[header.SymKeyLength];
            Array.ConstrainedCopy(messageData, 14, symmetricKey, 0, (int)header.SymKeyLength);
            hash = new byte[header.hashLength];
            // The sections follow the header back to back; with a 32-byte key and a 20-byte hash,
            // the hash starts at offset 46 and the ciphertext at 66.
            Array.ConstrainedCopy(messageData, (int)(14 + header.SymKeyLength), hash, 0, (int)header.hashLength);
            cypherText = new byte[header.DataLength];
            Array.ConstrainedCopy(messageData, (int)(14 + header.SymKeyLength + header.hashLength), cypherText, 0, (int)header.DataLength);
        }

        public byte[] GetRawData()
        {
            byte[] header = this.header.GetHeader();
            int totalSize = header.Length;

            totalSize += this.symmetricKey.Length;
            totalSize += this.hash.Length;
            totalSize += this.cypherText.Length;
            byte[] rawMessage = new byte[totalSize];

            System.Array.Copy(header, rawMessage, header.Length);
            // These copies take their counts from the header's length fields rather than from the
            // arrays' lengths, so those fields must match the arrays before this is called.
            Array.ConstrainedCopy(this.symmetricKey, 0, rawMessage, 14, (int)this.header.SymKeyLength);
            Array.ConstrainedCopy(this.hash, 0, rawMessage, (int)(14 + this.header.SymKeyLength), (int)this.header.hashLength);
            Array.ConstrainedCopy(this.cypherText, 0, rawMessage, (int)(14 + this.header.SymKeyLength + this.header.hashLength), (int)this.header.DataLength);
            return rawMessage;
        }
    }
}
