using System;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.Persistencia.Interfaces;
using TortaFen.Controladores;
using SabreFramework.Enumeradores;
using SabreFramework.Enumeradores.Persistencia;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Utilitarios;
using SabreFramework.Enumeradores.DominioProblema;
using System.Xml;
using SabreFramework.Distribuicao;

namespace TortaFen.utilitarios
{
    /// <summary>
    /// Classe que tem a responsabilidade de salvar as informações do catalogo 
    /// de banco de dados na tela do configurador em um arquivo xml.
    /// </summary>
    public class SalvarCatalogoBancoDeDados : ISalvarCatalogoBancoDeDados
    {
        /// <summary>
        /// Sabre Persistencia Entidades Banco de Dados.
        /// </summary>
        public SabreFramework.Persistencia.Entidades.BancoDados bancos { get; set; }

        private ControladorCatalogoBancoDeDados controladorCatalogoBanco;

        private IBancoDados _bancoDados;

        private IDictionary<string, IList<AssemblyModulo>> _dicionarioAssemblies = new Dictionary<string, IList<AssemblyModulo>>();

        /// <summary>
        /// Método que transforma um objeto banco de dados para o objeto banco de dados vindo da interface.
        /// </summary>
        public IBancoDados ToBancoDados(IBancoDados banco)
        {
                // Identificador, Descricao, Banco, Provider and Metadata are copied unchanged.
                // Identificador stays plain so the lookup in SalvarCatalogoBancoDados can still
                // match stored entries. The input object is not modified; a new BancoDados is
                // returned.
                SabreFramework.Persistencia.Entidades.BancoDados b = new BancoDados();
                b.Identificador =(banco.Identificador);
                b.Descricao = (banco.Descricao);
                b.Banco = (banco.Banco);
                b.Provider = (banco.Provider);
                // Senha, Porta, NomeBaseDados, Servidor and Usuario are stored encrypted.
                b.Senha = UtilitarioCriptografia.encryptText(banco.Senha);
                b.Porta = UtilitarioCriptografia.encryptText(banco.Porta);
                b.NomeBaseDados = UtilitarioCriptografia.encryptText(banco.NomeBaseDados);
                b.Metadata = (banco.Metadata);
                b.Servidor = UtilitarioCriptografia.encryptText(banco.Servidor);
                b.Usuario = UtilitarioCriptografia.encryptText(banco.Usuario);
                return b;
        }

        /// <summary>
        /// Método que transforma um int em uma enumeração de provedor de banco de dados.
        /// </summary>
        public SabreFramework.Enumeradores.Persistencia.EnumeradorProvedorBancoDados ObtenhaEnumeradorProvedorBancoDados(int identificador)
        {
            // Looks up the provider enumeration item whose identifier is the given int.
            return SabreFramework.Enumeradores.EnumeradorAbstrato<SabreFramework.Enumeradores.Persistencia.EnumeradorProvedorBancoDados>.ObtenhaItem(identificador);
        }

        /// <summary>
        /// Método que transforma um int em uma enumeração de banco de dados.
        /// </summary>
        public SabreFramework.Enumeradores.Persistencia.EnumeradorBaseDados ObtenhaEnumeradorbancoDeDados(int identificador)
        {
            // Looks up the database enumeration item whose identifier is the given int.
            return SabreFramework.Enumeradores.EnumeradorAbstrato<SabreFramework.Enumeradores.Persistencia.EnumeradorBaseDados>.ObtenhaItem(identificador);
        }

        /// <summary>
        /// Método que salva as informações do catalogo de banco de dados no xml e atualiza as confiruguraçãoes 
        /// de propriedades das aplicassões que utilizam o serviço do frame.
        /// </summary>
        /// <param name="banco">(BancoDados) -- Informação do objeto de banco de dados para ser gravado.</param>
        public void SalvarCatalogoBancoDados(SabreFramework.Persistencia.Interfaces.IBancoDados banco)
        {
            // obtem banco com as informações encryptadas, para que fique armazenado no xml
            IBancoDados bancoEncriptado = (IBancoDados)ToBancoDados(banco);
            // Obtem o catalogo já existente.
            IList<IBancoDados> catalogBanco = SabreFramework.Persistencia.CatalogoBancoDados.ObtenhaCatalogoBancoDados();
            // Percorre todos os objetos buscando o array que será alterado ou não existe e será inserido.
            foreach (IBancoDados banc in catalogBanco)
            {
                // Entries are matched only by Identificador. For a new identifier nothing is
                // removed, and the entry is simply added.
                if (banc.Identificador.Equals(bancoEncriptado.Identificador))
                {
                    // Caso encontre, remove
                    catalogBanco.Remove(banc);
                    // The loop must stop right after Remove: with a List<T>, going on to the next
                    // item after changing the list throws InvalidOperationException. Only the
                    // first match is removed.
                    break;
                }
            }
            // The new or edited entry always goes to the end. Editing an entry therefore moves it
            // to the last position in the catalog.
            catalogBanco.Add(bancoEncriptado);
            // Salva a nova listagem de banco.
            SabreFramework.Persistencia.CatalogoBancoDados.SalvarCatalogoBancoDados(catalogBanco);
            // The properties file is rewritten after the catalog is saved, because its Conexao
            // section is built from the catalog's connection identifiers.
            CarreguePropriedadeSistema();
            SalvarPropriedadesAplicacaoInterop();

        }


        /// <summary>
        /// Método que atualiza o objeto que tem as informações de parametros.
        /// </summary>
        public void CarreguePropriedadeSistema()
        {
            UtilitarioDeXML utilitarioXML = new UtilitarioDeXML(UtilitarioSistema.PastaConfiguracao,
                System.IO.Path.GetFileName("Propriedades.SistemaSabre.xml"));
            utilitarioXML.Carregue("Propriedades.SistemaSabre.xml");
        }

        /// <summary>
        /// Método para acessar a rotina de geração do arquivo xml com as informações que afetam a aplicação.
        /// </summary>
        public void SalvarPropriedadesAplicacaoInterop()
        {
            // Same file name as the one loaded in CarreguePropriedadeSistema, inside the
            // configuration folder.
            SalvarPropriedadesAplicacao(System.IO.Path.Combine(UtilitarioSistema.PastaConfiguracao, "Propriedades.SistemaSabre.xml"));
        }

        /// <summary>
        /// Método que salva as propriedades da aplicação em um arquivo xml.
        /// </summary>
        /// <param name="caminho">Caminho do arquivo a ser gravado.</param>
        public void SalvarPropriedadesAplicacao(string caminho)
        {
            // Rebuilds the whole properties file from
            // PropriedadesAplicacao.Instancia.Configuracoes and overwrites it. Nothing from the
            // existing file is kept. Save(string) writes with the encoding named in the
            // declaration, here ISO-8859-1.
            XmlDocument doc = new XmlDocument();

            // Write down the XML declaration
            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "ISO-8859-1", null);

            // Append the XML declaration
            doc.AppendChild(xmlDeclaration);


            // Create the root element
            XmlNode rootNode = doc.CreateElement("PropriedadesSistema");

            // Element order is Cultura, NomeSistema, Versao, Distribuicao, Localizacao,
            // AssembliesSistema, ServidorAplicacao, Conexao, then ParametrosAplicacao.
            XmlNode locale = doc.CreateElement("Cultura");
            XmlAttribute attrLocaleSystem = doc.CreateAttribute("local");
            attrLocaleSystem.Value = PropriedadesAplicacao.Instancia.Configuracoes.Cultura;
            locale.Attributes.Append(attrLocaleSystem);
            rootNode.AppendChild(locale);
    
            XmlNode nomeSistema = doc.CreateElement("NomeSistema");
            nomeSistema.InnerText = PropriedadesAplicacao.Instancia.Configuracoes.Nome;
            rootNode.AppendChild(nomeSistema);

            XmlNode versao = doc.CreateElement("Versao");
            versao.InnerText = PropriedadesAplicacao.Instancia.Configuracoes.Versao.ToString();
            rootNode.AppendChild(versao);

            XmlNode distribuicao = doc.CreateElement("Distribuicao");
            XmlNode ehServidor = doc.CreateElement("Servidor");
            distribuicao.AppendChild(ehServidor);

            XmlAttribute attrObjetosDistribuidos = doc.CreateAttribute("estahRemoto");
            attrObjetosDistribuidos.Value = PropriedadesAplicacao.Instancia.Configuracoes.ObjetosDistribuidos.ToString();
            ehServidor.Attributes.Append(attrObjetosDistribuidos);

            rootNode.AppendChild(distribuicao);

            XmlNode caminhoAplicacao = doc.CreateElement("Localizacao");
            caminhoAplicacao.InnerText = PropriedadesAplicacao.Instancia.Configuracoes.CaminhoAplicacao;
            rootNode.AppendChild(caminhoAplicacao);

            XmlNode assemblies = doc.CreateElement("AssembliesSistema");

            // Uses the configuration's dictionary as it is; nothing here changes it.
            _dicionarioAssemblies = PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies;

            // With no modules, AssembliesSistema is still written, as an empty element, because it
            // is appended outside this check.
            if (_dicionarioAssemblies.Values.Count > 0)
            {
                foreach(var chave in _dicionarioAssemblies.Keys)
                {
                    XmlElement modulo = doc.CreateElement("Modulo");
                    XmlAttribute attrNome = doc.CreateAttribute("id");
                    attrNome.Value = chave;
                    modulo.Attributes.Append(attrNome);
                    // Each module becomes <Modulo id="key"> holding one <Assembly nome cliente
                    // server> per entry in its list.
                    foreach (var u in _dicionarioAssemblies[chave])
                    {

                        // Cria o novo elemento
                        XmlNode ehAssembly = doc.CreateElement("Assembly");

                        // Adiciona ao elemento o atributo "nome"
                        attrNome = doc.CreateAttribute("nome");
                        // attrNome now points to a new attribute. The module's "id" attribute was
                        // already appended, so it keeps its value.
                        attrNome.Value = u.FullName;
                        ehAssembly.Attributes.Append(attrNome);


                        XmlAttribute attrCliente = doc.CreateAttribute("cliente");
                        attrCliente.Value = u.EstaNoCliente.ToString();
                        ehAssembly.Attributes.Append(attrCliente);


                        XmlAttribute attrServer = doc.CreateAttribute("server");
                        attrServer.Value = u.EstaNoServer.ToString();
                        ehAssembly.Attributes.Append(attrServer);

                        // Coloca como filho do elemento pai.
                        modulo.AppendChild(ehAssembly);
                        
                    }
                    // Adiciona ao nó da propriedade
                    assemblies.AppendChild(modulo);
                }
            }
            rootNode.AppendChild(assemblies);

            XmlNode servidorAplicacao = doc.CreateElement("ServidorAplicacao");
            // Always the same fixed file name, whatever the configuration holds.
            servidorAplicacao.InnerText = "SabreSevidorAplicacao.Config.xml";
            rootNode.AppendChild(servidorAplicacao);

            XmlNode conexao = doc.CreateElement("Conexao");
            // One IDBancoDados per connection identifier, in the order the catalog returns them.
            // An empty catalog gives an empty Conexao element.
            foreach (string i in SabreFramework.Persistencia.CatalogoBancoDados.ObtenhaIdentificadoresConexoes())
            {
                XmlNode idBanco = doc.CreateElement("IDBancoDados");
                idBanco.InnerText = i.ToString();
                conexao.AppendChild(idBanco);
            }
            rootNode.AppendChild(conexao);

            // Faz a verificução pra ver se existe algum parâmetro.
            if (PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros.Any())
            {
                XmlNode parametros = doc.CreateElement("ParametrosAplicacao");
                foreach (var valorParam in PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros.Values)
                {
                    XmlNode parametro = doc.CreateElement("Parametro");
                    parametros.AppendChild(parametro);
                    XmlAttribute attrNome = doc.CreateAttribute("nome");
                    attrNome.Value = valorParam.Nome;
                    parametro.Attributes.Append(attrNome);
                    XmlAttribute attrdescricao = doc.CreateAttribute("descricao");
                    attrdescricao.Value = valorParam.Descricao;
                    parametro.Attributes.Append(attrdescricao);

                    foreach (IValorParametroAplicacao valor in valorParam.Valores.Values)
                    {
                        XmlElement valorParametro = doc.CreateElement("ValorParametro");

                        XmlAttribute attrId = doc.CreateAttribute("id");
                        attrId.Value = valor.Identificador;
                        valorParametro.Attributes.Append(attrId);

                        XmlAttribute attrValor = doc.CreateAttribute("valor");
                        attrValor.Value = valor.Valor;
                        valorParametro.Attributes.Append(attrValor);

                        XmlAttribute attrTipo = doc.CreateAttribute("tipo");
                        // tipo holds the numeric identifier of the enumeration item. The cast
                        // throws if TipoParametro is not an
                        // EnumeradorAbstrato<EnumeradorTipoValorParametro>.
                        attrTipo.Value = ((EnumeradorAbstrato<EnumeradorTipoValorParametro>)valor.TipoParametro).Identificador.ToString();
                        valorParametro.Attributes.Append(attrTipo);

                        parametro.AppendChild(valorParametro);
                    }

                    // This runs once per parameter, but appending a node that is already in the
                    // tree moves it. parametros ends up under the root only once, at the end.
                    rootNode.AppendChild(parametros);

                }
            }
            // The root is appended after the declaration, so the declaration stays the first node,
            // as XML requires.
            doc.AppendChild(rootNode);

            // Overwrites any existing file at caminho. Its folder must already exist.
            doc.Save(caminho);

        }
    }
}
