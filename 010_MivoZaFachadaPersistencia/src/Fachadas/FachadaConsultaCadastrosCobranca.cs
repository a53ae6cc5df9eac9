using GalraRex.DominioProblema.Consultas;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using MivoZa.FachadaPersistencia.Mapeadores.Cadastros;
using SabreFramework.DominioProblema;

namespace MivoZa.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Thin facade over the registry mappers. Every method builds a fresh mapper on each call and
    /// returns its result unchanged, so no state, connection or cache is shared between calls on
    /// the same instance.
    /// </summary>
    public class FachadaConsultaCadastrosCobranca
    {
        #region [ ObjetosGerados ]

        /// <summary>
        /// Recupera uma entidade da classe Banco
        /// </summary>
        /// <param name="codigo">Codigo do Banco</param>
        /// <returns>Entidade da classe Banco que representa o codigo informado</returns>
        public Banco ObterBanco(long codigo)
        {
            // The cast to MapeadorCRUD<Banco> picks the base-class lookup for a long code, so the
            // int overload of MapeadorBanco is not chosen by mistake; the call still dispatches
            // through the base type.
            return ((MapeadorCRUD<Banco>)new MapeadorBanco()).ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe Banco
        /// </summary>
        /// <param name="codigoBanco">Codigo Interno do Banco</param>
        public Banco ObterBanco( int codigoBanco)
        {
            // No cast here, so the call resolves to the mapper overload that best matches an int
            // internal code rather than the CRUD lookup by long code.
            return new MapeadorBanco().ObterRegistro(codigoBanco);
        }

        /// <summary>
        /// Recupera uma entidade da classe Beneficiario
        /// </summary>
        /// <param name="codigo">Codigo do Beneficiario</param>
        /// <returns>Entidade da classe Beneficiario que representa o codigo informado</returns>
        public Beneficiario ObterBeneficiario(long codigo)
        {
            return new MapeadorBeneficiario().ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe Beneficiario
        /// </summary>
        /// <param name="codigoBeneficiario">Codigo do Beneficiario</param>
        /// <returns>Entidade da classe Beneficiario que representa o codigo informado</returns>
        public Beneficiario ObterBeneficiario(string codigoBeneficiario)
        {
            // Resolves through the mapper's string overload; what an empty or unknown code returns
            // depends on the mapper.
            return new MapeadorBeneficiario().ObterRegistro(codigoBeneficiario);
        }

        /// <summary>
        /// Recupera uma entidade da classe ConfiguracaoBoleto
        /// </summary>
        /// <param name="codigo">Codigo da ConfiguracaoBoleto</param>
        /// <returns>Entidade da classe ConfiguracaoBoleto que representa o codigo informado</returns>
        public ConfiguracaoBoleto ObterConfiguracaoBoleto(long codigo)
        {
            return new MapeadorConfiguracaoBoleto().ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe ContaCorrente
        /// </summary>
        /// <param name="codigo">Codigo da ContaCorrente</param>
        /// <returns>Entidade da classe ContaCorrente que representa o codigo informado</returns>
        public ContaCorrente ObterContaCorrente(long codigo)
        {
            return new MapeadorContaCorrente().ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe ContaCorrente
        /// </summary>
        /// <param name="agencia">Codigo da Agencia</param>
        /// <param name="conta">Numero da Conta Corrente</param>
        public ContaCorrente ObterContaCorrente(string agencia, string conta)
        {
            return new MapeadorContaCorrente().ObterRegistro(agencia, conta);
        }


        /// <summary>
        /// Recupera uma entidade da classe MensagemBoleto
        /// </summary>
        /// <param name="codigo">Codigo da MensagemBoleto</param>
        /// <returns>Entidade da classe MensagemBoleto que representa o codigo informado</returns>
        public MensagemBoleto ObterMensagemBoleto(long codigo)
        {
            return new MapeadorMensagemBoleto().ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe NotificacaoCobranca
        /// </summary>
        /// <param name="codigo">Codigo da NotificacaoCobranca</param>
        /// <returns>Entidade da classe NotificacaoCobranca que representa o codigo informado</returns>
        public NotificacaoCobranca ObterNotificacaoCobranca(long codigo)
        {
            return new MapeadorNotificacaoCobranca().ObterRegistro(codigo);
        }

        /// <summary>
        /// Recupera uma entidade da classe ConfiguracaoPagamento
        /// </summary>
        /// <param name="codigo">Codigo da ConfiguracaoPagamento</param>
        /// <returns>Entidade da classe ConfiguracaoPagamento que representa o codigo informado</returns>
        public ConfiguracaoPagamento ObterConfiguracaoPagamento(long codigo)
        {
            return new MapeadorConfiguracaoPagamento().ObterRegistro(codigo);
        }

        #endregion

        #region [ ValoresGenericos ]

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade Banco
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<Banco> ObterBancos(ConsultaCadastros consulta)
        {
            return new MapeadorBanco().ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade Beneficiario
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<Beneficiario> ObterBeneficiarios(ConsultaCadastros consulta)
        {
            return new MapeadorBeneficiario().ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade ConfiguracaoBoleto
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<ConfiguracaoBoleto> ObterConfiguracoesBoleto(ConsultaCadastros consulta)
        {
            return new MapeadorConfiguracaoBoleto().ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade ContaCorrente
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<ContaCorrente> ObterContasCorrente(ConsultaCadastros consulta)
        {
            return new MapeadorContaCorrente().ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade MensagemBoleto
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<MensagemBoleto> ObterMensagensBoleto(ConsultaCadastros consulta)
        {
            return new MapeadorMensagemBoleto().ObterRegistros(consulta);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade NotificacaoCobranca
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<NotificacaoCobranca> ObterNotificacaoCobranca(ConsultaCadastros consulta)
        {
            return new MapeadorNotificacaoCobranca().ObterRegistros(consulta);
        }

        /// <summary>
        /// Obtem a lista de notificações de cobrança ativas
        /// </summary>
        /// <param name="codigoEmpresa">Codigo da empresa</param>
        /// <returns>Lista de notificaçãos de cobranca ativas</returns>
        public System.Collections.Generic.List<NotificacaoCobranca> ObtenhaNotificacoesCobrancaAtiva(long codigoEmpresa)
        {
            return new MapeadorNotificacaoCobranca().ObtenhaNotificacoesCobrancaAtiva(codigoEmpresa);
        }

        /// <summary>
        /// Criar o registro de notificacao de cobrança por título
        /// </summary>
        /// <param name="objeto">Dados da notificação</param>
        /// <returns>Retorno da criação</returns>
        public Retorno CriarNotificacaoCobrancaTitulo(NotificacaoCobrancaTitulo objeto)
        {
            return new MapeadorNotificacaoCobranca().CriarNotificacaoCobrancaTitulo(objeto);
        }

        /// <summary>
        /// Recupera uma entidade de retorno com os dados da entidade ConfiguracaoPagamento
        /// </summary>
        /// <param name="consulta">Parametros para selecionar os registros da entidade</param>
        /// <returns>Retorno contendo os dados das chaves desejadas</returns>
        public RetornoConsulta<ConfiguracaoPagamento> ObterConfiguracaoPagamento(ConsultaCadastros consulta)
        {
            return new MapeadorConfiguracaoPagamento().ObterRegistros(consulta);
        }

        #endregion
    }
}
