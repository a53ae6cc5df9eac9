/*
 * Keeps a catalog of database connection definitions in an XML file and mirrors each change into a
 * MapeadorMBD store and a separate properties file. Create, alter and delete first rewrite the
 * catalog XML and save it, then call MapeadorMBD; create also registers the identifier in the
 * properties file. Login data (database, user, password, port, server) is stored encrypted through
 * CriptografarDefinicao and decrypted again when the catalog is read back. ObterCatalogo lists
 * only the entries that MapeadorMBD still reports, and reads Master and TipoConexao from it rather
 * than from the XML.
 */
#region USING'S
using System;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.DominioProblema;
using System.IO;
using System.Xml.Linq;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Mapeadores.Configuração;
using ZennoVio.Utilitarios;
using ZennoVio.DominioProblema.Enumeradores;
#endregion

namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    public class MapeadorCatalogoBancoDados
    {
        #region ATRIBUTOS
        /// <summary>
        /// Both paths are resolved once for each instance, when the mapper is constructed, through
        /// GerenteParametrizacao.
        /// </summary>
        private String arquivoCatalogo = SabreFramework.Utilitarios.Parametrizacao.GerenteParametrizacao.ObtenhaCaminhoArquivo("CatalogoBancoDados.xml");
        private String propriedadeSabre = SabreFramework.Utilitarios.Parametrizacao.GerenteParametrizacao.ObtenhaCaminhoArquivo("Propriedades.SistemaSabre.xml");
        #endregion
        #region METODOS COMUNS
        /// <summary>
        /// Returns a new object and leaves the argument unchanged. Identifier, description, Master
        /// and TipoConexao are copied as they are, so the catalog's idx attribute and Identificador
        /// element hold the plain identifier. Only the five login fields pass through encryptText
        /// or decryptText.
        /// </summary>
        private DefinicaoConexao CriptografarDefinicao(DefinicaoConexao definicao, Boolean encriptografar)
        {
            var novaDefinicao = new DefinicaoConexao();
            if (encriptografar)
            {
                novaDefinicao.Identificador = definicao.Identificador;
                novaDefinicao.Descricao = definicao.Descricao;
                novaDefinicao.Master = definicao.Master;
                novaDefinicao.TipoConexao = definicao.TipoConexao;
                novaDefinicao.BaseDados = UtilitarioCriptografia.encryptText(definicao.BaseDados);
                novaDefinicao.Usuario = UtilitarioCriptografia.encryptText(definicao.Usuario);
                novaDefinicao.Senha = UtilitarioCriptografia.encryptText(definicao.Senha);
                novaDefinicao.Porta = UtilitarioCriptografia.encryptText(definicao.Porta);
                novaDefinicao.Servidor = UtilitarioCriptografia.encryptText(definicao.Servidor);
            }
            else
            {
                novaDefinicao.Identificador = definicao.Identificador;
                novaDefinicao.Descricao = definicao.Descricao;
                novaDefinicao.Master = definicao.Master;
                novaDefinicao.TipoConexao = definicao.TipoConexao;
                novaDefinicao.BaseDados = UtilitarioCriptografia.decryptText(definicao.BaseDados);
                novaDefinicao.Usuario = UtilitarioCriptografia.decryptText(definicao.Usuario);
                novaDefinicao.Senha = UtilitarioCriptografia.decryptText(definicao.Senha);
                novaDefinicao.Porta = UtilitarioCriptografia.decryptText(definicao.Porta);
                novaDefinicao.Servidor = UtilitarioCriptografia.decryptText(definicao.Servidor);
            }
            return novaDefinicao;
        }
        #endregion
        #region METODOS ESPECIFICOS
        public Retorno AtualizarPropriedadeSabre(string identificador)
        {
            // This load sits outside the try, so a missing or malformed properties file throws to
            // the caller instead of producing a failed Retorno.
            var arq = XElement.Load(this.propriedadeSabre);
            var prop = arq.Element("Conexao");
            Boolean cadastrado = false;
            try
            {

                // Any child of Conexao whose text equals the identifier counts as already
                // registered, so calling this repeatedly never adds a duplicate. A file without a
                // Conexao element throws here and becomes a failed Retorno.
                foreach (var item in prop.Elements())
                {
                    if (item.Value.ToString() == identificador)
                    {
                        cadastrado = true;
                        break;
                    }
                }
                if (!cadastrado)
                    prop.Add(new XElement("IDBancoDados", identificador));
                // The file is saved even when nothing was added.
                arq.Save(this.propriedadeSabre);

                return new Retorno(true);


            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        public Retorno CriarDefinicao(DefinicaoConexao definicao)
        {
            // An identifier that already exists turns the create into an update, so callers can
            // use this method for both cases.
            if (!File.Exists(this.arquivoCatalogo))
                return new Retorno(false, "Arquivo do catalogo não foi encontrado!");
            else if (VerificarExistenciaConexao(definicao.Identificador))
                return AlterarDefinicao(definicao);
            else
            {
                try
                {
                    var mdb = new MapeadorMBD();
                    XElement arq = XElement.Load(this.arquivoCatalogo);

                    XElement def = new XElement("BancoDados");
                    Retorno ret = null;
                    // The encrypted copy goes into the XML. MapeadorMBD further down receives the
                    // original unencrypted definition.
                    var definicaoCriptografada = this.CriptografarDefinicao(definicao, true);
                    def.Add(new XAttribute("idx", definicaoCriptografada.Identificador));
                    def.Add(new XElement("Descricao", definicaoCriptografada.Descricao));
                    def.Add(new XElement("NomeBaseDados", definicaoCriptografada.BaseDados));
                    def.Add(new XElement("Usuario", definicaoCriptografada.Usuario));
                    def.Add(new XElement("Senha", definicaoCriptografada.Senha));
                    def.Add(new XElement("Porta", definicaoCriptografada.Porta));
                    // Provider and Banco are fixed for every new entry and are not taken from the
                    // definition. AlterarDefinicao never changes them.
                    def.Add(new XElement("Provider", "Npgsql"));
                    def.Add(new XElement("Servidor", definicaoCriptografada.Servidor));
                    def.Add(new XElement("Banco", "PostgreSql"));
                    def.Add(new XElement("Metadata"));
                    // The identifier is written twice: as the idx attribute, which
                    // AlterarDefinicao and ExcluirDefinicao search, and as this element, which
                    // VerificarExistenciaConexao and ObterCatalogo read.
                    def.Add(new XElement("Identificador", definicaoCriptografada.Identificador));
                    arq.Add(def);
                    // The catalog is saved before MapeadorMBD runs. If that call fails, the new
                    // XML entry stays in the file and the properties file is not updated.
                    arq.Save(this.arquivoCatalogo);

                    //cria as tabelas de acesso a conexao
                    ret = mdb.CriarDefinicao(definicao);
                    if (!ret.Status)
                        return ret;

                    //cadastra o identificador no arquivo do sistema sabre
                    return this.AtualizarPropriedadeSabre(definicaoCriptografada.Identificador);


                }
                catch (Exception ex)
                {
                    return new Retorno(false, ex.Message);
                }
            }
        }
        public Retorno AlterarDefinicao(DefinicaoConexao definicao)
        {
            Retorno ret;
            if (!File.Exists(this.arquivoCatalogo)) // Se o arquivo de Catálogo de Conexões não foi encontrado
                ret = new Retorno(false, "Arquivo do catalogo não foi encontrado!");
            else
            {
                try
                {
                    var mdb = new MapeadorMBD();
                    XElement arq = XElement.Load(this.arquivoCatalogo);

                    // First throws when no entry has this idx, and any entry without an idx
                    // attribute throws while the query is scanned. Both errors end up in the catch
                    // as a failed Retorno.
                    XElement def = (from e in arq.Elements()
                                    where e.Attribute("idx").Value.Equals(definicao.Identificador.ToString())
                                    select e).First();

                    DefinicaoConexao definicaoCriptografada = this.CriptografarDefinicao(definicao, true);
                    // Only the six stored fields are rewritten. Master and TipoConexao are not
                    // kept in the XML, so they reach storage only through the MapeadorMBD call
                    // below.
                    def.Element("Descricao").SetValue(definicaoCriptografada.Descricao);
                    def.Element("NomeBaseDados").SetValue(definicaoCriptografada.BaseDados);
                    def.Element("Usuario").SetValue(definicaoCriptografada.Usuario);
                    def.Element("Senha").SetValue(definicaoCriptografada.Senha);
                    def.Element("Servidor").SetValue(definicaoCriptografada.Servidor);
                    def.Element("Porta").SetValue(definicaoCriptografada.Porta);
                    arq.Save(this.arquivoCatalogo);
                    // The MDB side is refreshed through its create method, not a separate update.
                    ret = mdb.CriarDefinicao(definicao);
                }
                catch (Exception ex)
                {
                    ret = new Retorno(false, ex.Message);
                }
            }
            return ret;
        }
        public Retorno ExcluirDefinicao(string identificador)
        {
            Retorno ret;
            if (!File.Exists(this.arquivoCatalogo)) // Se o arquivo de Catálogo de Conexões não foi encontrado
                ret = new Retorno(false, "Arquivo do catalogo não foi encontrado!");
            else
            {
                try
                {
                    var mdb = new MapeadorMBD();

                    // Carrega o xml do catálogo e apaga a nó no Elemento "Banco de Dados" com o atributo "idx" que foi passado
                    XElement arq = XElement.Load(this.arquivoCatalogo);
                    // The lookup works as in AlterarDefinicao: an unknown identifier makes First
                    // throw, and the result is a failed Retorno. The identifier registered in the
                    // properties file is left in place.
                    XElement def = (from e in arq.Elements()
                                    where e.Attribute("idx").Value.Equals(identificador.ToString())
                                    select e).First();
                    def.Remove();
                    // The XML entry is saved as removed before MapeadorMBD is asked to delete its
                    // part. If that call fails, the two stores disagree.
                    arq.Save(this.arquivoCatalogo);

                    // remove a "tabela" de conexão do sistema
                    ret = mdb.ExcluirDefinicao(identificador);
                }
                catch (Exception ex)
                {
                    ret = new Retorno(false, ex.Message);
                }
            }
            return ret;
        }
        /// <summary>
        /// A missing catalog file gives an empty list, not an error. Every entry that is returned
        /// has been decrypted.
        /// </summary>
        public List<DefinicaoConexao> ObterCatalogo()
        {
            MapeadorMBD mpdb = new MapeadorMBD();
            List<DefinicaoConexao> catalogo = new List<DefinicaoConexao>();
            // se o arquivo de catálogo de conexões não existir, return o catalogo vazio
            if (File.Exists(this.arquivoCatalogo))
            {
                // carrega o xml do catalogo e varre cada inner para monta-la no return
                XElement arq = XElement.Load(this.arquivoCatalogo);

                foreach (XElement node in arq.Elements())
                {
                    // testa se a conexao está na tabela, senão ela não irá aparecer, dando a entender que foi removida do catálogo.
                    if (mpdb.VerificarConexaoMDB(node.Element("Identificador").Value.ToString()))
                    {
                        DefinicaoConexao conex = new DefinicaoConexao();
                        conex.Identificador = (node.Element("Identificador").Value.ToString());
                        conex.Descricao = (node.Element("Descricao").Value.ToString());
                        conex.BaseDados = (node.Element("NomeBaseDados").Value.ToString());
                        conex.Usuario = (node.Element("Usuario").Value.ToString());
                        conex.Senha = (node.Element("Senha").Value.ToString());
                        conex.Servidor = (node.Element("Servidor").Value.ToString());
                        conex.Porta = (node.Element("Porta").Value.ToString());
                        // Master and TipoConexao come from MapeadorMBD as text and go through
                        // Int32.Parse with no try, so a missing or non-numeric value throws to the
                        // caller.
                        conex.Master = Int32.Parse(mpdb.ObterParametroMDB(conex.Identificador, "master"));
                        conex.TipoConexao = Int32.Parse(mpdb.ObterParametroMDB(conex.Identificador, "tipo_conexao"));

                        // decriptografa os dados
                        conex = this.CriptografarDefinicao(conex, false);
                        catalogo.Add(conex);
                    }
                }
            }
            return catalogo;
        }
        /// <summary>
        /// The match uses the Identificador element, not the idx attribute, and is an exact,
        /// case-sensitive string comparison. A missing file gives false.
        /// </summary>
        public Boolean VerificarExistenciaConexao(string identificador)
        {
            List<DefinicaoConexao> catalogo = new List<DefinicaoConexao>();
            // se o arquivo de catálogo de conexões não existir, return o catalogo vazio
            if (File.Exists(this.arquivoCatalogo))
            {
                // carrega o xml do catalogo e varre cada inner para monta-la no return
                XElement arq = XElement.Load(this.arquivoCatalogo);

                foreach (XElement node in arq.Elements())
                {
                    if (node.Element("Identificador").Value.ToString() == identificador)
                        return true;
                }
            }
            return false;

        }
        #endregion
    }
}
