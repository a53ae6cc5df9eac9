using GalraRex.DominioProblema.Financeiro;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.FachadaPersistencia.Mapeadores.Movimentações;
using SabreFramework.DominioProblema;

namespace MivoZa.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Every method delegates to one MapeadorFinanceiro created in the constructor, so the
    /// transaction calls and the write calls on the same instance act on that one mapper. Any
    /// multi-step write meant to be atomic must use the same facade instance.
    /// </summary>
    public class FachadaFinanceiro
    {
        #region [ Atributos ]

        /// <summary>
        /// Objeto responsavel por manipular os dados financeiros
        /// </summary>
        private MapeadorFinanceiro Mapeador;

        #endregion

        #region [ Construtores ]

        /// <summary>
        /// Inicializa a classe
        /// </summary>
        public FachadaFinanceiro()
        {
            Mapeador = new MapeadorFinanceiro();
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Inicia uma transacao na conexao selecionada
        /// </summary>
        public void IniciarTransacao()
        {
            Mapeador.IniciarTransacao();
        }

        /// <summary>
        /// Commit da transacao na conexao selecioada
        /// </summary>
        public void AceitarTranscao()
        {
            Mapeador.AceitarTranscao();
        }

        /// <summary>
        ///  Rallback na transacao da conexao selecionada
        /// </summary>
        public void RejeitarTransacao()
        {
            Mapeador.RejeitarTransacao();
        }

        /// <summary>
        /// Baixa os dados de um titulo a receber
        /// </summary>
        /// <param name="titulo">Dados do titulo a ser baixado</param>
        /// <returns>Dados do retorno da acao</returns>
        public Retorno BaixarTitulo(TituloFinanceiro titulo)
        {
            return Mapeador.BaixarTitulo(titulo);
        }

        /// <summary>
        /// Baixar um título a pagar
        /// </summary>
        public Retorno BaixarTituloPagar(TituloFinanceiro titulo)
        {
            return Mapeador.BaixarTituloPagar(titulo);
        }

        /// <summary>
        /// Baixa o título da base de dados
        /// </summary>
        /// <param name="titulo">Dados do titulo a recber</param>
        /// <returns>Dados do retorno da acao</returns>
        public Retorno BaixarTituloNaoEncontrado(TituloFinanceiro titulo)
        {
            return Mapeador.BaixarTituloNaoEncontrado(titulo);
        }

        /// <summary>
        /// Inclui ou Altera os dados no banco de dados
        /// </summary>
        /// <param name="numeroDocumento">Numero do Titulo</param>
        /// <param name="codigoPortador">Portador do desconto</param>
        /// <param name="nomePortador">Portador que efetuou o desconto</param>
        /// <returns>Dados do retorno da acao</returns>
        public Retorno DescontarTitulo(long numeroDocumento, long codigoPortador, string nomePortador)
        {
            return Mapeador.DescontarTitulo(numeroDocumento, codigoPortador, nomePortador);
        }

        /// <summary>
        /// Verifica se o caixa diario esta aberto
        /// </summary>
        /// <param name="caixa">Caixa</param>
        /// <param name="empresa">Empresa</param>
        /// <param name="data">Data do lançamento</param>
        public bool VerificarCaixaDiarioAberto(long caixa, long empresa, System.DateTime data, long usuario)
        {
            return Mapeador.VerificarCaixaDiarioAberto(caixa, empresa, data, usuario);
        }

        /// <summary>
        /// Recupera o proximo identificador do movimento de caixa
        /// </summary>
        /// <param name="tipoCaixa">Tipo do caixa</param>
        public long ObterProximoIdentificadorMovimentoCaixa(ETipoCaixa tipoCaixa)
        {
            if (tipoCaixa == ETipoCaixa.Diario)
            {
                return Mapeador.ObterProximoIdentificadorMovimentoDiario();
            }
            else
            {
                return Mapeador.ObterProximoIdentificadorMovimentoGeral();
            }
        }

        /// <summary>
        /// Cria o movimento em caixa
        /// </summary>
        /// <param name="movimento">Movimento de caixa</param>
        public Retorno CriarMovimentoCaixa(MovimentoCaixa movimento)
        {
            // A null movimento throws NullReferenceException here before reaching the mapper.
            if (movimento.TipoCaixa == ETipoCaixa.Diario)
            {
                return Mapeador.CriarMovimentoCaixaDiario(movimento);
            }
            else
            {
                return Mapeador.CriarMovimentoCaixaGeral(movimento);
            }
        }

        /// <summary>
        /// Recupera o tipo de documento para boleto
        /// </summary>
        /// <returns>Tipo de documento para boleto</returns>
        public TipoDocumento ObterTipoDocumentoBoleto()
        {
            return Mapeador.ObterTipoDocumentoBoleto();
        }

        /// <summary>
        /// Insere a movimentação Contabil
        /// </summary>
        /// <param name="baixa">Dados da baixa do titulo</param>
        /// <param name="titulo">Dados do titulo a ser baixado</param>
        /// <param name="movimentacoesCaixa">Dados das movimentações do caixa</param>
        public Retorno InserirMovimentacaoContabil(BaixaDescontoTitulos baixa, TituloFinanceiro titulo, System.Collections.Generic.List<long> movimentacoesCaixa)
        {
            return Mapeador.InserirMovimentacaoContabil(baixa, titulo, movimentacoesCaixa);
        }

        /// <summary>
        /// Títulos a receber em aberto com vencimento no período e ainda sem boleto.
        /// </summary>
        public System.Collections.Generic.List<TituloFinanceiro> ObterTitulosSemBoleto(System.DateTime dataInicial, System.DateTime dataFinal)
        {
            return Mapeador.ObterTitulosSemBoleto(dataInicial, dataFinal);
        }

        /// <summary>
        /// Reads the bills eligible for the given notice setting and one of its items.
        /// </summary>
        public System.Collections.Generic.List<TituloFinanceiro> ObtenhaTitulosParaEnvioNotificacao(NotificacaoCobranca configuracaoNotificacao, NotificacaoCobrancaItem itemNotificacaoCobranca)
        {
            return Mapeador.ObtenhaTitulosParaEnvioNotificacao(configuracaoNotificacao, itemNotificacaoCobranca);
        }
        #endregion
    }
}
