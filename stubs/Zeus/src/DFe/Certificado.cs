// Stand-in for the outside NF-e library (DFe.Utils namespaces), written for this suite from the calls of
// part 025: the certificate settings and the certificate read from the user's personal store.
using System;
using System.Security.Cryptography.X509Certificates;
using DFe.Utils.Assinatura;

namespace DFe.Utils
{
    public enum TipoCertificado { A1Repositorio, A3 }

    public class ConfiguracaoCertificado
    {
        public TipoCertificado TipoCertificado;
        public string Serial;
        /// <summary>Keeps the certificate found for the serial instead of reading the store on every use.</summary>
        public bool ManterDadosEmCache;

        internal X509Certificate2 Cache;

        /// <summary>The certificate these settings name (A1 and A3 alike are read from the store by serial).</summary>
        internal X509Certificate2 Obter()
        {
            if (ManterDadosEmCache && Cache != null && Cache.SerialNumber.Equals(Serial, StringComparison.OrdinalIgnoreCase))
                return Cache;
            Cache = CertificadoDigital.ObterCertificadoPeloNumero(Serial);
            return Cache;
        }
    }
}

namespace DFe.Utils.Assinatura
{
    public static class CertificadoDigital
    {
        /// <summary>The first certificate of the personal store that is in force and has its private key.</summary>
        public static X509Certificate2 ListareObterDoRepositorio()
        {
            foreach (X509Certificate2 c in Procurar(X509FindType.FindByTimeValid, DateTime.Now))
                if (c.HasPrivateKey)
                    return c;
            throw new Exception("Nenhum certificado digital válido foi encontrado no repositório.");
        }

        public static X509Certificate2 ObterCertificadoPeloNumero(string numeroSerie)
        {
            var achados = Procurar(X509FindType.FindBySerialNumber, numeroSerie ?? string.Empty);
            if (achados.Count == 0)
                throw new Exception("Certificado digital de número de série " + numeroSerie + " não encontrado no repositório.");
            return achados[0];
        }

        /// <summary>Searches the personal store while it is open (closing it empties its collection under Mono).</summary>
        static X509Certificate2Collection Procurar(X509FindType tipo, object valor)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try { return store.Certificates.Find(tipo, valor, false); }
            finally { store.Close(); }
        }
    }
}
