using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace nfec
{
    /// <summary>
    /// Finds the user's digital certificate in the personal store (CurrentUser\My); it signs the
    /// documents and goes with every call to the tax authority's services.
    /// </summary>
    class Certificado
    {
        /// <summary>
        /// An empty serial number lets the user pick the certificate. avisoExpiracao warns when the
        /// certificate expires within the AvisoExpiraCertificado days of the registry (0 turns the
        /// warning off). With trace, a certificate not found is also shown in a dialog.
        /// </summary>
        public X509Certificate2 BuscaNroSerie(string nroSerie, bool avisoExpiracao, bool trace)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            X509Certificate2Collection encontrados;
            store.Open(OpenFlags.ReadOnly);
            try
            {
                if (nroSerie == string.Empty)
                    encontrados = X509Certificate2UI.SelectFromCollection(store.Certificates, "Certificado digital", "Selecione o certificado digital", X509SelectionFlag.SingleSelection);
                else
                    encontrados = store.Certificates.Find(X509FindType.FindBySerialNumber, nroSerie, false);
            }
            finally
            {
                store.Close();
            }

            if (encontrados.Count == 0)
            {
                string erro = "Certificado digital não localizado.\r\nNúmero de série: " + nroSerie;
                if (trace) MessageBox.Show(erro, "Certificado digital", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw new Exception(erro);
            }

            X509Certificate2 cert = encontrados[0];

            if (avisoExpiracao)
            {
                int dias = Convert.ToInt32(util.ParametroConfig("AvisoExpiraCertificado", "0"));
                if (dias > 0 && cert.NotAfter <= DateTime.Now.AddDays(dias))
                    MessageBox.Show("O certificado digital expira em " + cert.NotAfter.ToShortDateString() + ".", "Certificado digital", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return cert;
        }
    }
}
