// Stand-in for the UniNFe library (not the real library): writes the application's configuration
// (UniNfeConfig.xml and the company list UniNfeEmpresa.xml beside the library, each company's own
// file in its PastaEmpresa) and creates the companies' folders.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NFe.Components;

namespace NFe.Settings
{
    public class ConfiguracaoApp
    {
        public static bool ChecarConexaoInternet { get; set; }

        /// <summary>
        /// gravarEmpresas also writes the company list and each company's file; validarPastas
        /// refuses a missing folder of a company that does not create its folders.
        /// </summary>
        public void GravarConfig(bool gravarEmpresas, bool validarPastas)
        {
            new XDocument(new XElement("nfe_configuracoes",
                new XElement("TipoAplicativo", Propriedade.TipoAplicativo),
                new XElement("ChecarConexaoInternet", ChecarConexaoInternet))).Save(Path.Combine(Propriedade.PastaExecutavel, "UniNfeConfig.xml"));

            PropertyInfo[] propriedades = typeof(Empresa).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (Empresa emp in Empresa.Configuracoes)
            {
                foreach (PropertyInfo pasta in propriedades.Where(p => p.Name.StartsWith("Pasta")))
                {
                    string caminho = (string)pasta.GetValue(emp);
                    if (emp.CriaPastasAutomaticamente)
                        Directory.CreateDirectory(caminho);
                    else if (validarPastas && !Directory.Exists(caminho))
                        throw new Exception("A pasta " + caminho + " (" + pasta.Name + ") da empresa " + emp.CNPJ + " não existe.");
                }

                // The certificate's key and password stay out of the file.
                if (gravarEmpresas)
                    new XDocument(new XElement("nfe_configuracoes", propriedades
                        .Where(p => p.PropertyType != typeof(System.Security.Cryptography.X509Certificates.X509Certificate2) && p.Name != "CertificadoSenha")
                        .Select(p => new XElement(p.Name, Convert.ToString(p.GetValue(emp), CultureInfo.InvariantCulture)))))
                        .Save(Path.Combine(emp.PastaEmpresa, emp.NomeArquivoConfig));
            }

            if (gravarEmpresas)
                new XDocument(new XElement("Empresa", Empresa.Configuracoes.Select(e => new XElement("Registro",
                    new XAttribute("CNPJ", e.CNPJ), new XAttribute("Servico", e.Servico), new XElement("Nome", e.Nome)))))
                    .Save(Path.Combine(Propriedade.PastaExecutavel, "UniNfeEmpresa.xml"));
        }
    }
}
