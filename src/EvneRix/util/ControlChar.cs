/*
 * Names a set of ASCII control characters as one-character string constants and rewrites them as
 * bracketed tags such as [STX], so text holding them can be shown readably.
 */
using System;

namespace ValviVex.EvneRix.util
{
    public static class ControlChar
    {
        public const String STX = "\u0002";
        public const String ETX = "\u0003";
        public const String EOT = "\u0004";
        public const String ENQ = "\u0005";
        public const String ACK = "\u0006";

        public const String LF = "\u000A";
        public const String CR = "\u000D";

        public const String NAK = "\u0015";

        public const String FS = "\u001C";
        public const String RS = "\u001E";

        /// <summary>
        /// Matches the whole argument, so only a string equal to one of the constants gets a tag;
        /// longer strings or other characters come back unchanged.
        /// </summary>
        public static string format(string controlChar)
        {

            switch (controlChar)
            {

                case ACK:
                    return "[ACK]";

                case CR:
                    return "[CR]";

                case ENQ:
                    return "[ENQ]";

                case EOT:
                    return "[EOT]";

                case ETX:
                    return "[ETX]";

                case FS:
                    return "[FS]";

                case LF:
                    return "[LF]";

                case NAK:
                    return "[NAK]";

                case RS:
                    return "[RS]";

                case STX:
                    return "[STX]";

                default:
                    return controlChar;
            }
        }

        public static string formatAll(string strIn)
        {
            // Every constant is listed, so text made of STX, A, B, ETX comes back as [STX]AB[ETX].
            string[] arrayIn = {STX,ETX,EOT,ENQ,ACK,LF,CR,NAK,FS,RS};
            return replace(strIn, arrayIn);

        }

        public static string replace(string strIn, string[] arrayIn)
        {
            for (int i = 0; i < arrayIn.Length; i++)
            {
                // Each pass replaces every occurrence of one string; the inserted tags are
                // printable, so later passes never rewrite them.
                strIn = strIn.Replace(arrayIn[i], format(arrayIn[i]));
            }
            return strIn;
        }
    }

}
