using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.FachadaPersistencia.Mapeadores.Movimentações;
using SabreFramework.DominioProblema;

namespace MivoZa.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// All calls share the single MapeadorPagamento built in the constructor.
    /// </summary>
    public class FachadaPagamento
    {
        #region [ Propriedades ]

        private MapeadorPagamento Mapeador;

        #endregion

        #region [ Construtores ]

        public FachadaPagamento()
        {
            Mapeador = new MapeadorPagamento();
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Recupera os registros de pagmento
        /// </summary>
        /// <param name="consulta">Consulta que será utilizada</param>
        /// <returns>Lista de registros retornados pela consulta</returns>
        public RetornoConsulta<Pagamento> ObterRegistros(ConsultaPagamento consulta)
        {
            return Mapeador.ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera a quantidade de remessa do dia
        /// </summary>
        /// <param name="data">Data que a remessa será considerada</param>
        public Retorno ObterQuandidadeRemessasDia(System.DateTime data)
        {
            return Mapeador.ObterQuandidadeRemessasDia(data);
        }

        /// <summary>
        /// Atualiza a sequencia da remessa
        /// </summary>
        /// <param name="codigoConfiguracao">Configuração que será utilziada</param>
        /// <param name="sequenciaRemessa">Sequencia da nova remessa</param>
        /// <returns>Retorno da ação</returns>
        public Retorno AtualizarSequenciaRemessa(long codigoConfiguracao, long sequenciaRemessa)
        {
            return Mapeador.AtualizarSequenciaRemessa(codigoConfiguracao, sequenciaRemessa);
        }

        public Retorno CriarRegistroRemessa(Remessa remessa)
        {
            return Mapeador.CriarRegistroRemessa(remessa);
        }

        /// <summary>
        /// Payment setting lookup through the payment mapper, separate from the
        /// ConfiguracaoPagamento lookup in the registry facade.
        /// </summary>
        public ConfiguracaoPagamento ObterConfiguracaoPagamento(long codigo)
        {
            return Mapeador.Configuracao(codigo);
        }

        /// <summary>
        /// tipoPessoa chooses which kind of person the code is resolved against, so the same code
        /// can return different payees.
        /// </summary>
        public Favorecido ObterFavorecido(long codigo, ETipoDefinicaoPessoa tipoPessoa)
        {
            return Mapeador.ObterFavorecido(codigo, tipoPessoa);
        }

        public Retorno AtualizarContasAPagar(long codigo)
        {
            return Mapeador.AtualizarContasAPagar(codigo);
        }

        /// <summary>
        /// Identifies a payment by configuration, bill number and the bank's nossoNumero together.
        /// </summary>
        public Pagamento ObterPagamento(long codigoConfiguracao, long numeroTitulo, string nossoNumero)
        {
            return Mapeador.ObterPagamento(codigoConfiguracao, numeroTitulo, nossoNumero);
        }

        #endregion
    }
}
