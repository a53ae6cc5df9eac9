using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.Utilitarios.Parametrizacao;

namespace SabreFramework.DominioProblema.Impressoras
{
    /// <summary>
    /// The catalogue of the fiscal printers authorised for the workstation: CatalogoECF.xml in the
    /// configuration folder. The entries come and go with their fields already encrypted.
    /// </summary>
    public static class CatalogoECF
    {
        public const string NomeArquivo = "CatalogoECF.xml";

        private static readonly XmlSerializer serializador = new XmlSerializer(typeof(List<ECF>), new XmlRootAttribute("CatalogoECF"));

        public static IList<IECF> ObtenhaCatalogoECF()
        {
            var arquivo = GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo);
            if (!File.Exists(arquivo))
                return new List<IECF>();

            using (var leitor = File.OpenRead(arquivo))
                return ((List<ECF>)serializador.Deserialize(leitor)).Cast<IECF>().ToList();
        }

        public static void SalvarCatalogoECF(IList<IECF> ecfs)
        {
            var lista = ecfs.Cast<ECF>().ToList();
            using (var escritor = File.Create(GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo)))
                serializador.Serialize(escritor, lista);
        }
    }
}
