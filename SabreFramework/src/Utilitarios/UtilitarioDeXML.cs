/*
 * Loads an application properties XML file from the folder given to the constructor. It reads the
 * culture, name, version, distribution flag, paths, module assemblies, connection identifiers and
 * parameters into one DtoInformacoesPropriedadeSistema. That object is built in full before it is
 * published as PropriedadesAplicacao.Instancia.Configuracoes, so nothing is replaced until
 * Carregue has read everything.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using SabreFramework.Distribuicao;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.DominioProblema;
using SabreFramework.Persistencia;
using SabreFramework.Utilitarios.Parametrizacao;
using TortaFen.DominioDoProblema;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// Reads an application properties file (PropriedadesSistema) of a folder into
    /// PropriedadesAplicacao.Instancia.Configuracoes.
    /// </summary>
    public class UtilitarioDeXML
    {
        private readonly string _diretorio;

        public UtilitarioDeXML(string diretorio, string arquivo)
        {
            _diretorio = diretorio;
        }

        public static string PastaConfiguracao
        {
            get { return GerenteParametrizacao.DiretorioConfiguracao; }
        }

        public void Carregue(string nomeArquivo)
        {
            var documento = new XmlDocument();
            // A missing or malformed file throws from Load, before any setting is touched.
            documento.Load(Path.Combine(_diretorio, nomeArquivo));
            XmlElement raiz = documento.DocumentElement;

            // ObjetosDistribuidos is true only when estahRemoto reads exactly "True", because
            // bool.TrueString is compared case-sensitively; "true" gives false.
            var configuracoes = new DtoInformacoesPropriedadeSistema
            {
                Cultura = Atributo(raiz, "Cultura", "local"),
                Nome = Texto(raiz, "NomeSistema"),
                Versao = new SinalizadorVersao(Texto(raiz, "Versao")),
                ObjetosDistribuidos = Atributo(raiz, "Distribuicao/Servidor", "estahRemoto") == bool.TrueString,
                CaminhoAplicacao = Texto(raiz, "Localizacao"),
                ArquivoConfigServidor = Texto(raiz, "ServidorAplicacao"),
                DicionarioAssmblies = new Dictionary<string, IList<AssemblyModulo>>(),
                ListaIdentificadores = new List<IdentificadorDadosConexao>()
            };

            foreach (XmlElement modulo in raiz.SelectNodes("AssembliesSistema/Modulo"))
                configuracoes.DicionarioAssmblies.Add(modulo.GetAttribute("id"), modulo.SelectNodes("Assembly").Cast<XmlElement>()
                    .Select(a => new AssemblyModulo(a.GetAttribute("cliente") == bool.TrueString, a.GetAttribute("server") == bool.TrueString,
                                                    new AssemblyName(a.GetAttribute("nome")).Name, a.GetAttribute("nome")))
                    .ToList());

            // Every IDBancoDados text becomes an active, default identifier with no description.
            foreach (XmlNode identificador in raiz.SelectNodes("Conexao/IDBancoDados"))
                configuracoes.ListaIdentificadores.Add(new IdentificadorDadosConexao { Identificador = identificador.InnerText, Ativa = true, EhPadrao = true });

            foreach (XmlElement elemento in raiz.SelectNodes("ParametrosAplicacao/Parametro"))
            {
                ParametroAplicacao parametro = GerenteParametrizacao.CrieParametro(elemento.GetAttribute("nome"), elemento.GetAttribute("descricao"));
                foreach (XmlElement valor in elemento.SelectNodes("ValorParametro"))
                    GerenteParametrizacao.AdicioneValorParametro(parametro, valor.GetAttribute("id"), valor.GetAttribute("valor"),
                        EnumeradorTipoValorParametro.ObtenhaItem(valor.GetAttribute("tipo")));
                // Each parameter is stored under its nome only after all of its ValorParametro
                // children have been added.
                configuracoes.DicionarioParametros.Add(parametro.Nome, parametro);
            }

            PropriedadesAplicacao.Instancia.Configuracoes = configuracoes;
        }

        /// <summary>
        /// Returns null when the path matches nothing, which leaves absent settings null; Atributo
        /// instead gives an empty string when the element exists but lacks the attribute.
        /// </summary>
        private static string Texto(XmlElement raiz, string caminho)
        {
            XmlNode no = raiz.SelectSingleNode(caminho);
            return no == null ? null : no.InnerText;
        }

        private static string Atributo(XmlElement raiz, string caminho, string atributo)
        {
            var no = raiz.SelectSingleNode(caminho) as XmlElement;
            return no == null ? null : no.GetAttribute(atributo);
        }
    }
}
