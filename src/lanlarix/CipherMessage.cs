using System.Security.Cryptography;

namespace ValviVex.lanlarix
{
    /// <summary>
    /// Cipher Messages. 
    /// </summary>   
    public class CipherMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CipherMessage()
        {
        }

        /// <summary>
        /// Cipher Message
        /// </summary>
        public byte[] cipher;

        /// <summary>
        /// Initiation Vector
        /// </summary>
        public byte[] IV;

        /// <summary>
        /// Hexdigits sent over the wire
        /// </summary>
        public string scipher;

        /// <summary>
        /// Hexdigits sent over the wire
        /// </summary>
        public string siv;


    } // CipherMessage() class
} // namespace ValviVex.lanlarix
