/*
 * Encrypts and decrypts text with Triple DES under a key and IV built into the class, giving
 * Base64 text. UtilitarioCriptografia forwards to the same two methods, so text encrypted through
 * either name decrypts through the other.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// The framework's cipher (Triple DES, Base64 text) for the fields that the catalogues keep encrypted.
    /// </summary>
    public static class UtilitarioDeCriptografia
    {
        /// <summary>
        /// TripleDES takes a 16- or 24-byte key and an 8-byte IV; these UTF-8 strings give 24 and 8
        /// bytes.
        /// </summary>
        private static readonly byte[] chave = Encoding.UTF8.GetBytes("SabreFramework.Catalogos");
        private static readonly byte[] vetor = Encoding.UTF8.GetBytes("SbCatIV8");

        public static string Cifrar(string texto)
        {
            // Null and empty text come back unchanged, so an unset field stays unset instead of
            // turning into ciphertext.
            if (string.IsNullOrEmpty(texto))
                return texto;

            using (var tdes = TripleDES.Create())
            using (var cifrador = tdes.CreateEncryptor(chave, vetor))
            {
                var dados = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        public static string Decifrar(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;

            using (var tdes = TripleDES.Create())
            using (var decifrador = tdes.CreateDecryptor(chave, vetor))
            {
                // Text that Cifrar did not produce fails here; input that is not Base64 throws
                // FormatException.
                var dados = Convert.FromBase64String(texto);
                return Encoding.UTF8.GetString(decifrador.TransformFinalBlock(dados, 0, dados.Length));
            }
        }
    }

    /// <summary>
    /// The same cipher under the names other callers use.
    /// </summary>
    public static class UtilitarioCriptografia
    {
        public static string encryptText(string texto)
        {
            return UtilitarioDeCriptografia.Cifrar(texto);
        }

        public static string decryptText(string texto)
        {
            return UtilitarioDeCriptografia.Decifrar(texto);
        }
    }
}
