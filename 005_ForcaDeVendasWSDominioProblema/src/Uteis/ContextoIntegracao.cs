/*
 * Holds the state of an integration run in one shared object: company, the entity lists for
 * import, export and middleware, key-to-values filters, the movement day window, a semaphore code,
 * a full-load flag and current and previous import and export data. The constructor is private and
 * the only instance is created statically, so every caller reading Instancia or ObtenhaInstancia
 * sees the values any other caller has set. UrlBanco is not stored here; each read fetches the
 * parameter from ContextoAplicacao. Only ObtenhaValoresFiltro has logic, turning a missing filter
 * key into an empty list.
 */
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Enumeradores;
using SabreFramework.Integracao.Contexto;
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Dados;

namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    public class ContextoIntegracao : IContextoIntegracao
    {
        #region Atributos

        /// <summary>
        /// Created once when the type is first used; both Instancia and ObtenhaInstancia return
        /// this same object.
        /// </summary>
        private static IContextoIntegracao _instancia = new ContextoIntegracao();
        private Empresa _empresa;
        private IList<EIdentificadorEntidadeImportacao> _entidadesImportacao;
        private IList<EIdentificadorEntidadeExportacao> _entidadesExportacao;
        private IList<EIdentificadorEntidadeMiddleware> _entidadesMiddleware;
        /// <summary>
        /// Starts at zero until a caller sets it.
        /// </summary>
        private int _numeroDiasConsiderar;
        private long _codigoSemaforo;
        private DadosSincronizacao _importacaoAtual;
        private DadosSincronizacao _importacaoAnterior;
        private DadosSincronizacao _exportacaoAtual;
        private DadosSincronizacao _exportacaoAnterior;

        /// <summary>
        /// Starts empty so ObtenhaValoresFiltro works before any assignment; assigning null through
        /// Filtros makes that method throw on ContainsKey.
        /// </summary>
        private IDictionary<string, IList<string>> _filtros = new Dictionary<string, IList<string>>();
        private bool _forcarCargaCompleta = false;

        #endregion

        #region Construtores

        /// <summary>
        /// Private so no second instance can be built; all access goes through the static instance.
        /// </summary>
        private ContextoIntegracao() { }

        #endregion

        #region Métodos

        /// <summary>
        /// Instance method that still returns the shared singleton, not the receiver.
        /// </summary>
        public IContextoIntegracao ObtenhaInstancia()
        {
            return _instancia;
        }

        public int NumeroDiasConsiderarMovimentacoes
        {
            get { return _numeroDiasConsiderar; }
            set { _numeroDiasConsiderar = value; }
        }

        #endregion

        #region Propriedades

        public static IContextoIntegracao Instancia
        {
            get { return _instancia; }
        }
        public Empresa Empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
        public IList<EIdentificadorEntidadeImportacao> EntidadesImportacao
        {
            get { return _entidadesImportacao; }
            set { _entidadesImportacao = value; }
        }
        public IList<EIdentificadorEntidadeExportacao> EntidadesExportacao
        {
            get { return _entidadesExportacao; }
            set { _entidadesExportacao = value; }
        }
        public IList<EIdentificadorEntidadeMiddleware> EntidadesMiddleware
        {
            get { return _entidadesMiddleware; }
            set { _entidadesMiddleware = value; }
        }
        public string UrlBanco
        {
            // Read from the application parameters under section BANCO_MIDDLEWARE, key URL_BANCO,
            // on every access.
            get { return ContextoAplicacao.Instancia.ObtenhaValorParametro<string>("BANCO_MIDDLEWARE", "URL_BANCO"); }
        }
        public IDictionary<string, IList<string>> Filtros
        {
            get { return _filtros; }
            set { _filtros = value; }
        }
        public long CodigoSemaforo
        {
            get { return _codigoSemaforo; }
            set { _codigoSemaforo = value; }
        }
        public bool ForcarCargaCompleta
        {
            get { return _forcarCargaCompleta; }
            set { _forcarCargaCompleta = value; }
        }
        public DadosSincronizacao ImportacaoAtual
        {
            get { return _importacaoAtual; }
            set { _importacaoAtual = value; }
        }
        public DadosSincronizacao ImportacaoAnterior
        {
            get { return _importacaoAnterior; }
            set { _importacaoAnterior = value; }
        }
        /// <summary>
        /// The export properties are not in IContextoIntegracao, so they are reachable only through
        /// the concrete type.
        /// </summary>
        public DadosSincronizacao ExportacaoAtual
        {
            get { return _exportacaoAtual; }
            set { _exportacaoAtual = value; }
        }
        public DadosSincronizacao ExportacaoAnterior
        {
            get { return _exportacaoAnterior; }
            set { _exportacaoAnterior = value; }
        }

        /// <summary>
        /// A missing key returns a fresh empty list that is not stored, so adding to it leaves
        /// Filtros unchanged; an existing key returns the stored list itself, so changes to it are
        /// seen by every caller.
        /// </summary>
        public IList<string> ObtenhaValoresFiltro(string chave)
        {
            return !_filtros.ContainsKey(chave) ? new List<string>() : _filtros[chave];
        }

        #endregion
    }
}
