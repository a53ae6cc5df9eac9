// Stand-in for the UniNFe library (not the real library): records the standard of a
// municipality's NFS-e service in the municipality list and writes the list to Municipios.xml
// beside the library.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NFe.Components
{
    public static class WebServiceNFSe
    {
        /// <summary>
        /// Sets (or adds) the municipality with that code to the standard named by padrao and
        /// saves the list; recarregarWebServices reloads the web service list afterwards.
        /// </summary>
        public static void SavePadrao(string uf, string cidade, int codigoMunicipio, string padrao, bool recarregarWebServices)
        {
            PadroesNFSe padraoNfse = (PadroesNFSe)Enum.Parse(typeof(PadroesNFSe), padrao);
            Municipio municipio = Propriedade.Municipios.Find(m => m.CodigoMunicipio == codigoMunicipio);
            if (municipio == null)
                Propriedade.Municipios.Add(new Municipio(codigoMunicipio, uf, cidade, padraoNfse));
            else
            {
                municipio.UF = uf;
                municipio.Nome = cidade;
                municipio.Padrao = padraoNfse;
            }

            new XDocument(new XElement("Municipios", Propriedade.Municipios.Select(m => new XElement("Registro",
                new XAttribute("ID", m.CodigoMunicipio), new XAttribute("UF", m.UF), new XAttribute("Nome", m.Nome), new XAttribute("Padrao", m.Padrao)))))
                .Save(Path.Combine(Propriedade.PastaExecutavel, "Municipios.xml"));

            if (recarregarWebServices)
                WebServiceProxy.CarregaWebServicesList();
        }
    }
}
