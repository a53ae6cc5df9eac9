/*
 * Loads and saves the workstation's database catalogue as XML in the configuration folder, and
 * lists the identifiers of its entries. GerenteConexao looks entries up here by identifier to
 * choose the active database. A missing file reads as an empty catalogue.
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
    /// The database catalogue of the workstation: CatalogoBancoDados.xml in the configuration folder.
    /// </summary>
    public static class CatalogoBancoDados
    {
        public const string NomeArquivo = "CatalogoBancoDados.xml";

        private static readonly XmlSerializer serializador = new XmlSerializer(typeof(List<BancoDados>), new XmlRootAttribute("CatalogoBancoDados"));

        public static IList<IBancoDados> ObtenhaCatalogoBancoDados()
        {
            var arquivo = GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo);
            if (!File.Exists(arquivo))
                return new List<IBancoDados>();

            using (var leitor = File.OpenRead(arquivo))
                return ((List<BancoDados>)serializador.Deserialize(leitor)).Cast<IBancoDados>().ToList();
        }

        public static void SalvarCatalogoBancoDados(IEnumerable<IBancoDados> bancos)
        {
            // Entries that are not BancoDados are copied field by field into a new BancoDados,
            // because the serializer handles only that concrete type; BancoDados entries are
            // written as they are.
            var lista = bancos.Select(b => b as BancoDados ?? Copie(b)).ToList();
            // The list is fully built before File.Create, so a copy that fails leaves the existing
            // catalogue file untouched.
            using (var escritor = File.Create(GerenteParametrizacao.ObtenhaCaminhoArquivo(NomeArquivo)))
                serializador.Serialize(escritor, lista);
        }

        public static IList<string> ObtenhaIdentificadoresConexoes()
        {
            // Reads the file again on every call.
            return ObtenhaCatalogoBancoDados().Select(b => b.Identificador).ToList();
        }

        private static BancoDados Copie(IBancoDados b)
        {
            return new BancoDados
            {
                Identificador = b.Identificador, Descricao = b.Descricao, Banco = b.Banco, Provider = b.Provider,
                Servidor = b.Servidor, Porta = b.Porta, NomeBaseDados = b.NomeBaseDados, Usuario = b.Usuario,
                Senha = b.Senha, Metadata = b.Metadata
            };
        }
    }
}
