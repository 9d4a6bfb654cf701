namespace Username_Checker
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Crypt and Decrypt share one fixed key and IV, so Decrypt reverses Crypt.
    /// </summary>
    public static class StringUtil
    {
        private static byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
        private static byte[] iv = { 1, 2, 3, 4, 5, 6, 7, 8 };

        /// <returns>encoded string</returns>
        /// <param name="text">Text to be encoded</param>
        public static string Crypt(this string text)
        {
            //create default provider
            var algorithm = DES.Create();

            // create encoder
            var transform = algorithm.CreateEncryptor(key, iv);

            // get text bytes and
            // transform them
            var inputbuffer = Encoding.Unicode.GetBytes(text);
            // UTF-16 uses two bytes per char, so "abcd" is 8 bytes. The default PKCS7 padding adds
            // a full DES block, giving 16 bytes and 24 Base64 characters.
            var outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);

            // return
            // encoded string
            return Convert.ToBase64String(outputBuffer);
        }

        /// <returns>decoded string</returns>
        /// <param name="text">Text to decode</param>
        public static string Decrypt(this string text)
        {
            //create default provider
            var algorithm = DES.Create();

            // create decoder
            var transform = algorithm.CreateDecryptor(key, iv);

            // Get text bytes and
            // transform them
            var inputbuffer = Convert.FromBase64String(text);
            // Throws FormatException for text that is not Base64, and CryptographicException when
            // the padding does not check out.
            var outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);

            // return
            // decoded string
            return Encoding.Unicode.GetString(outputBuffer);
        }
    }
}
