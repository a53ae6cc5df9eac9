/*
 * One controller per registration screen, each turning the untyped members of ControladorCadastro
 * into typed calls. Create, edit and delete go to FachadaCadastros, and Obter goes to
 * FachadaConsulta, with the object cast to the entity that the screen edits. Passing an entity of
 * another type makes the cast throw InvalidCastException. Besides these four members, some
 * controllers expose lookups of the related records their screens need. Cities and SMTP settings
 * are read through a new mapper instead of a facade.
 */
using GalraRex.DominioProblema.Email;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;

namespace MivoZa.Controle.Cadastros
{
    /// <summary>
    /// Controlador do cadastro de bancos.
    /// </summary>
    public class ControladorCadBanco : ControladorCadastro
    {
        /// <summary>
        /// Each member is a one-line delegation; status, messages and the record returned come
        /// unchanged from the facade.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarBanco((Banco)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarBanco((Banco)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirBanco(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterBanco(codigo); }
    }

    /// <summary>
    /// Controlador do cadastro de contas correntes.
    /// </summary>
    public class ControladorCadContaCorrente : ControladorCadastro
    {
        /// <summary>
        /// Same delegation pattern, with ContaCorrente as the entity type.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarContaCorrente((ContaCorrente)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarContaCorrente((ContaCorrente)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirContaCorrente(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterContaCorrente(codigo); }

        /// <summary>
        /// Looks up a bank by code for the account screen, through the consult facade.
        /// </summary>
        public Banco ObterBanco(long codigo) { return FachadaConsulta.ObterBanco(codigo); }
    }

    /// <summary>
    /// Controlador do cadastro de beneficiários.
    /// </summary>
    public class ControladorCadBeneficiario : ControladorCadastro
    {
        /// <summary>
        /// Same delegation pattern, with Beneficiario as the entity type.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarBeneficiario((Beneficiario)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarBeneficiario((Beneficiario)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirBeneficiario(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterBeneficiario(codigo); }

        /// <summary>
        /// Looks up a current account by code for the beneficiary screen.
        /// </summary>
        public ContaCorrente ObterContaCorrente(long codigo) { return FachadaConsulta.ObterContaCorrente(codigo); }
        /// <summary>
        /// A new MapeadorCidade is created on every call; the city type is named in full to mark it
        /// as the GalraRex registration entity.
        /// </summary>
        public GalraRex.DominioProblema.Cadastros.Cidade ObterCidade(long codigo) { return new MapeadorCidade().ObterRegistro(codigo); }
    }

    /// <summary>
    /// Controlador do cadastro de configurações de boleto.
    /// </summary>
    public class ControladorCadConfiguracaoBoleto : ControladorCadastro
    {
        /// <summary>
        /// Same delegation pattern, with ConfiguracaoBoleto as the entity type.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarConfiguracaoBoleto((ConfiguracaoBoleto)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarConfiguracaoBoleto((ConfiguracaoBoleto)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirConfiguracaoBoleto(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterConfiguracaoBoleto(codigo); }

        /// <summary>
        /// Looks up a beneficiary by code for the boleto configuration screen.
        /// </summary>
        public Beneficiario ObterBeneficiario(long codigo) { return FachadaConsulta.ObterBeneficiario(codigo); }
        /// <summary>
        /// SMTP settings are read through a new mapper on every call rather than through a facade.
        /// </summary>
        public ConfiguracaoSMTP ObterConfiguracaoSMTP(long codigo) { return new MapeadorConfiguracaoSMTP().ObterRegistro(codigo); }
    }

    /// <summary>
    /// Controlador do cadastro de configurações de pagamento automático.
    /// </summary>
    public class ControladorCadConfiguracaoPagamento : ControladorCadastro
    {
        /// <summary>
        /// Same delegation pattern, with ConfiguracaoPagamento as the entity type.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarConfiguracaoPagamento((ConfiguracaoPagamento)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarConfiguracaoPagamento((ConfiguracaoPagamento)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirConfiguracaoPagamento(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterConfiguracaoPagamento(codigo); }

        /// <summary>
        /// Looks up a beneficiary by code for the payment configuration screen.
        /// </summary>
        public Beneficiario ObterBeneficiario(long codigo) { return FachadaConsulta.ObterBeneficiario(codigo); }
    }

    /// <summary>
    /// Controlador do cadastro de notificações de cobrança.
    /// </summary>
    public class ControladorCadNotificacaoCobranca : ControladorCadastro
    {
        /// <summary>
        /// Same delegation pattern, with NotificacaoCobranca as the entity type.
        /// </summary>
        public override Retorno Criar(object entidade) { return FachadaCadastros.CriarNotificacaoCobranca((NotificacaoCobranca)entidade); }
        public override Retorno Editar(object entidade) { return FachadaCadastros.EditarNotificacaoCobranca((NotificacaoCobranca)entidade); }
        public override Retorno Destruir(long codigo) { return FachadaCadastros.DestruirNotificacaoCobranca(codigo); }
        public override object Obter(long codigo) { return FachadaConsulta.ObterNotificacaoCobranca(codigo); }

        /// <summary>
        /// Looks up a boleto configuration by code for the notification screen.
        /// </summary>
        public ConfiguracaoBoleto ObterConfiguracaoBoleto(long codigo) { return FachadaConsulta.ObterConfiguracaoBoleto(codigo); }
        /// <summary>
        /// Reads SMTP settings through a new mapper, the same way the boleto configuration
        /// controller does.
        /// </summary>
        public ConfiguracaoSMTP ObterConfiguracaoSMTP(long codigo) { return new MapeadorConfiguracaoSMTP().ObterRegistro(codigo); }
    }
}
