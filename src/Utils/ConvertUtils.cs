/*
 * Turns an RA code into an int by joining the decimal ASCII values of its characters.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace RAConnection.Utils
{
    internal static class ConvertUtils
    {
        public static Int32 EncodeCodeRAToInt32(string codeRA)
        {
            return Convert.ToInt32(EncodeCodeRA(codeRA));
        }

        private static string EncodeCodeRA(string codeRA)
        {
            if (String.IsNullOrEmpty(codeRA))
                return codeRA;

            byte[] inBytes = ASCIIEncoding.ASCII.GetBytes(codeRA);

            var result = String.Empty;
            for (int i = 0; i < inBytes.Length; i++)
            {
                // For two-character codes a 0 is inserted between values: "AB" gives 65, 0, 66, so
                // "65066" and then 65066. Codes whose joined digits exceed Int32.MaxValue make
                // Convert.ToInt32 throw OverflowException.
                result += inBytes[i];
                if (i != inBytes.Length - 1 && codeRA.Length == 2)
                {
                    result += "0";
                }
            }

            return result;
        }
    }
}
