using System;
using System.Text;

namespace Crypto
{
    /// <summary>
    /// Holds the values of a message header and writes them as a byte array.
    /// </summary>
    public class HeaderInformation
    {
        public byte version;
        public byte MessageInformation;
        public byte MessageEncryption;
        public ushort SymKeyLength;
        public uint DataLength;
        public ushort hashLength;
        public byte[] signature = new byte[3];

        public HeaderInformation()
        {
            // The signature is always three ASCII bytes and is copied into bytes 0 to 2.
            signature = Encoding.ASCII.GetBytes("sea");
        }

        /// <summary>
        /// Returns the 15 byte header: signature, version, information, encryption and lengths.
        /// </summary>
        public byte[] GetHeader()
        {
            byte[] headerBytes = new byte[3];
            headerBytes[0] = version;
            headerBytes[1] = MessageInformation;
            headerBytes[2] = MessageEncryption;
            // Fifteen bytes hold 3+3+2+2+4 = 14 written bytes plus one unused byte.
            byte[] header = new byte[15];
            Array.Copy(signature, header, 3);
            Array.ConstrainedCopy(headerBytes, 0, header, 3, 3);
            Array.ConstrainedCopy(BitConverter.GetBytes(SymKeyLength), 0, header, 6, 2);
            Array.ConstrainedCopy(BitConverter.GetBytes(hashLength), 0, header, 8, 2);
            Array.ConstrainedCopy(BitConverter.GetBytes(DataLength), 0, header, 10, 4);
            return header;
        }
    }
}
