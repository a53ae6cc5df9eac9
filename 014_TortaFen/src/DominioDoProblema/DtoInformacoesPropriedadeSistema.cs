/*
 * Plain holder for an application's property settings: name and version, culture, paths,
 * distribution flag, module assemblies, connection identifiers and parameters. Every property is a
 * bare get and set with no checks, and the collection setters store the caller's reference. Only
 * the parameter dictionary starts non-null.
 */
using System.Collections.Generic;
using SabreFramework.Distribuicao;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.DominioProblema;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Persistencia;
using SabreFramework.Utilitarios.Parametrizacao;

namespace TortaFen.DominioDoProblema
{
    public class DtoInformacoesPropriedadeSistema
    {
        private string _nome;

        private SabreFramework.DominioProblema.Sistema.SinalizadorVersao _versao;
        private string _cultura;
        private string _urlAplicacao;
        private bool _objetosDistribuidos;
        /// <summary>
        /// Keys are module names and each value is that module's assembly list; null until
        /// assigned.
        /// </summary>
        private IDictionary<string, IList<AssemblyModulo>> _dicionarioAssmblies;
        /// <summary>
        /// Starts null and nothing here creates it, so a list must be assigned before identifiers
        /// are added.
        /// </summary>
        private IList<IdentificadorDadosConexao> _listaIdentificadores;
        private string _arquivoConfigServidor;
        private string _caminhoAplicacao;
        /// <summary>
        /// Created empty so parameters can be added or cleared without first assigning a
        /// dictionary.
        /// </summary>
        private IDictionary<string,ParametroAplicacao> dicionarioParametros = new Dictionary<string, ParametroAplicacao>();

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public SabreFramework.DominioProblema.Sistema.SinalizadorVersao Versao
        {
            get { return _versao; }
            set { _versao = value; }
        }
        public string Cultura
        {
            get { return _cultura; }
            set { _cultura = value; }
        }
        public string UrlAplicacao
        {
            get { return _urlAplicacao; }
            set { _urlAplicacao = value; }
        }
        public bool ObjetosDistribuidos
        {
            get { return _objetosDistribuidos; }
            set { _objetosDistribuidos = value; }
        }
        public IDictionary<string, IList<AssemblyModulo>> DicionarioAssmblies
        {
            get { return _dicionarioAssmblies; }
            // Stores the given dictionary itself, so later changes by either holder are seen by
            // both.
            set { _dicionarioAssmblies = value; }
        }

        public IList<IdentificadorDadosConexao> ListaIdentificadores
        {
            get { return _listaIdentificadores; }
            set { _listaIdentificadores = value; }
        }


        public IDictionary<string,ParametroAplicacao> DicionarioParametros
        {
            get { return dicionarioParametros; }
            // Assigning null replaces the empty dictionary created at construction.
            set { dicionarioParametros = value; }
        }

        public string ArquivoConfigServidor
        {
            get { return _arquivoConfigServidor; }
            set { _arquivoConfigServidor = value; }
        }

        public string CaminhoAplicacao
        {
            get { return _caminhoAplicacao; }
            set { _caminhoAplicacao = value; }
        }
    }

}
