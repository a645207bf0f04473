/*
 * Converts between byte arrays and hexadecimal text, using two hex digits per byte.
 */
using System.Text;

namespace MyPhone
{
    public static class Utilities
    {
        // general utilities
        public static string BinaryToString(byte[] bytes, bool upperCase = true)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                if (upperCase)
                    sb.AppendFormat("{0:X02}", b);
                else
                    sb.AppendFormat("{0:x02}", b);

            }
            return sb.ToString();
        }
        public static byte[] StringToBinary(string str)
        {
            // Odd-length input drops its last character: "ABC" yields one byte, 0xAB.
            byte[] bytes = new byte[str.Length / 2];
            char[] letters = new char[2];
            for (int i = 0; i < bytes.Length; i++)
            {
                letters[0] = str[2 * i];
                letters[1] = str[2 * i + 1];
                // A pair containing a non-hex character makes byte.Parse throw a FormatException.
                bytes[i] = byte.Parse(new string(letters), System.Globalization.NumberStyles.HexNumber);
            }
            return bytes;
        }
    }
}
