/*
 * Reads and writes the list of update files kept as XML in the configuration folder. A single
 * XmlSerializer over a List of ArquivoDeAtualizacao, with root element
 * CatalogoArquivosAtualizacao, is used for both directions, so reading and writing share one
 * format.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios.Parametrizacao;

namespace SabreFramework.Persistencia
{
    /// <summary>
    /// The catalogue of the files the workstation updates: CatalogoArquivosAtualizacao.xml in the
    /// configuration folder.
    /// </summary>
    public static class CatalogoArquivosAtualizacao
    {
        public const string NomeArquivo = "CatalogoArquivosAtualizacao.xml";

        private static readonly XmlSerializer serializador = new XmlSerializer(typeof(List<ArquivoDeAtualizacao>), new XmlRootAttribute("CatalogoArquivosAtualizacao"));

        public static IList<IArquivoDeAtualizacao> ObtenhaCatalogoAtualizacao()
        {
            var arquivo = GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo);
            // A missing file means an empty catalogue rather than an error.
            if (!File.Exists(arquivo))
                return new List<IArquivoDeAtualizacao>();

            using (var leitor = File.OpenRead(arquivo))
                return ((List<ArquivoDeAtualizacao>)serializador.Deserialize(leitor)).Cast<IArquivoDeAtualizacao>().ToList();
        }

        public static void SalvarCatalogoArquivosAtualizacao(IList<IArquivoDeAtualizacao> arquivos)
        {
            // File.Create overwrites any existing catalogue. The cast requires every item to be an
            // ArquivoDeAtualizacao; any other implementation of the interface makes it throw
            // InvalidCastException.
            using (var escritor = File.Create(GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo)))
                serializador.Serialize(escritor, arquivos.Cast<ArquivoDeAtualizacao>().ToList());
        }
    }
}
