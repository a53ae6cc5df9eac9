using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace MivoZa.Controle.Utilitarios
{
    /// <summary>
    /// Certificados digitais do repositório pessoal do usuário (para o registro online de boletos).
    /// </summary>
    public static class UtilitarioAssinatura
    {
        /// <summary>
        /// Uma cópia dos certificados, feita com o repositório aberto (fechá-lo esvazia a sua coleção no Mono).
        /// </summary>
        private static X509Certificate2Collection ObterCertificados()
        {
            X509Store repositorio = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            repositorio.Open(OpenFlags.ReadOnly);
            try
            {
                return new X509Certificate2Collection(repositorio.Certificates);
            }
            finally
            {
                repositorio.Close();
            }
        }

        /// <summary>
        /// Lista os certificados do repositório para o usuário escolher um.
        /// </summary>
        public static X509Certificate2 ListareObterDoRepositorio()
        {
            X509Certificate2Collection escolhidos = X509Certificate2UI.SelectFromCollection(ObterCertificados(), "Certificados", "Selecione o certificado digital", X509SelectionFlag.SingleSelection);
            if (escolhidos.Count == 0)
                throw new Exception("Nenhum certificado selecionado!");
            return escolhidos[0];
        }

        /// <summary>
        /// O certificado do repositório com o número de série informado.
        /// </summary>
        public static X509Certificate2 ObterCertificadoPeloNumero(string numeroSerie)
        {
            X509Certificate2 certificado = ObterCertificados().Cast<X509Certificate2>()
                .FirstOrDefault(c => string.Equals(c.SerialNumber, numeroSerie, StringComparison.OrdinalIgnoreCase));
            if (certificado == null)
                throw new Exception("Certificado " + numeroSerie + " não encontrado no repositório!");
            return certificado;
        }
    }
}
