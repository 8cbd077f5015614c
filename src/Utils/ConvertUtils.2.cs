/*
 * Turns a code into an int by joining the decimal ASCII values of its characters.
 */
using System.Text;

namespace RAConnection.Utils
{
    internal static class ConvertUtils
    {
        public static int EncodeCodeRAToInt32(string codeRA)
        {
            return System.Convert.ToInt32(EncodeCodeRA(codeRA));
        }

        private static string EncodeCodeRA(string codeRA)
        {
            // Null is passed through and Convert.ToInt32 turns it into 0; an empty string is
            // passed through and makes Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(codeRA))
            {
                return codeRA;
            }

            byte[] codeByte = Encoding.ASCII.GetBytes(codeRA);
            string result = string.Empty;
            for (int i = 0; i < codeByte.Length; i++)
            {
                result += codeByte[i].ToString();
                // A 0 separator is added only for two-character codes: "AB" gives "65066" (65066),
                // while "ABC" gives "656667".
                if ((i != (codeByte.Length - 1)) && (codeRA.Length == 2))
                {
                    result += "0";
                }
            }

            return result;
        }
    }
}
