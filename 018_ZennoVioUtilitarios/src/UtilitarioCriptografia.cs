using System;
using System.Security.Cryptography;
using System.Text;

namespace ZennoVio.Utilitarios
{
    public class UtilitarioCriptografia
    {
        private static TripleDESCryptoServiceProvider tdes;
        /// <summary>
        /// Built by the type initializer. Its constructor sets the static tdes field, which
        /// encryptText and decryptText depend on.
        /// </summary>
        private static UtilitarioCriptografia instancia = new UtilitarioCriptografia("PLACEHOLDER_CHAVE_24_CHR", "IV_PLCHD");
        
        /// <summary>
        /// Construtor da classe (privado pois segue o padrão Singleton)
        /// </summary>
        /// <param name="chave"></param>
        /// <param name="iv"></param>
        private UtilitarioCriptografia(string chave, string iv)
        {
            // Verifica o tamanho da chave, se é exatamente 24
            if (chave.Length != 24)
                throw new Exception("Chave de criptografia deve ter tamaho 24");
            // O vetor de iniciação precisa ter exatamente 8 bytes. 
            // Se ivdes.legth < 8, o 3DES lança Exception. 
            if (iv.Length != 8)
                throw new Exception("Vetor de inicialização deve ter tamaho 8");

            // Abre o serviço de criptografia
            tdes = new TripleDESCryptoServiceProvider();
            // Chave de Criptografia
            tdes.Key = System.Text.Encoding.UTF8.GetBytes(chave);
            // Vetor de iniciação
            tdes.IV = System.Text.Encoding.UTF8.GetBytes(iv);
        }


        /// <summary>
        /// Criptograda um texto
        /// </summary>
        /// <param name="textToEncrypt">Texto a ser criptografado</param>
        /// <returns>Retorna o texto criptografado</returns>
        public static string encryptText(string textToEncrypt)
        {
            // Bindando o texto a ser criptografado com um array de 
            // bytes
            byte[] texto = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);
            // Convertendo o texto para Base64
            return Convert.ToBase64String((tdes.CreateEncryptor()).TransformFinalBlock(texto, 0, texto.Length));
        }


        /// <summary>
        /// Método que descriptografa o texto
        /// </summary>
        /// <param name="textToDecrypt">Texto a ser descriptografado</param>
        /// <returns>Retorna o texto descriptografado</returns>
        public static string decryptText(string textToDecrypt)
        {
            // Convertendo o texto a partir de Base64
            byte[] texto = Convert.FromBase64String(textToDecrypt);
            // Descriptografando o texto
            return System.Text.Encoding.UTF8.GetString((tdes.CreateDecryptor()).TransformFinalBlock(texto, 0, texto.Length));
        }

        /// <summary>
        /// Realiza o Kriptografar 
        /// </summary>
        /// <returns> Retorna a senha criptografada</returns>
         
        public static string Kriptografiar(string valor)
        {
            // Shifts each character code of the upper-cased input up by 28. For example, 'A' (65)
            // becomes 93 (']'), so "abc" gives "]^_".
            int valorAsc;
            int cont;
            int tama;
            string retorno = "";
            // The length is taken from the input before upper-casing, and the loop indexes the
            // upper-cased string with it.
            tama = valor.Length;
            valor = valor.ToUpper();
            
            for (cont = 0; cont < tama; cont++)
            {
                valorAsc = Convert.ToInt32(Convert.ToChar(valor.Substring(cont, 1))) + 28;
                retorno = retorno + Convert.ToChar(valorAsc).ToString();
            }
            return retorno;


        }


        /// <summary>
        /// Shifts each code down by 28 without upper-casing. Run on the output of Kriptografiar, it
        /// returns the upper-cased original: "]^_" gives "ABC".
        /// </summary>
        public static string Deskriptografar(string valor)
        {
            int valorAsc;
            int cont;
            int tama;
            string retorno = "";            
            tama = valor.Length;            

            for (cont = 0; cont < tama; cont++)
            {
                // A character below code 28 gives a negative value, and Convert.ToChar then throws
                // OverflowException.
                valorAsc = Convert.ToInt32(Convert.ToChar(valor.Substring(cont, 1))) - 28;
                retorno = retorno + Convert.ToChar(valorAsc).ToString();
            }
            return retorno;


        }
    }
}
