/*
 * Forwards create, edit and destroy requests for seven registration entities to the mapper class
 * that matches each entity. Every public method builds a new mapper, makes one call to it and
 * hands back the mapper's Retorno without change. Create and edit receive the whole entity object,
 * while destroy receives only a numeric code. The facade keeps no state, so its methods can be
 * called in any order and a call never depends on an earlier one.
 */
namespace GalraRex.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// The class has no fields or constructor logic, so any instance behaves like any other, and a
    /// caller may keep one instance or create one for each call. Adding an entity means adding
    /// three methods that follow the same pattern: one to create, one to edit and one to destroy.
    /// </summary>
    public class FachadaCadastros
    {
        /// <summary>
        /// Faz o mapeamento para a entidade Banco.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarBanco(MivoZa.DominioProblema.Entidades.Banco objeto)
        {
            // A new MapeadorBanco is built on each call, so nothing the mapper holds carries over
            // to another operation. The Banco methods for creating, editing and destroying each
            // build their own separate instance.
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco();
            // The object goes to the mapper without any check for null or missing data here. The
            // Retorno comes back exactly as the mapper built it. Nothing catches exceptions, so
            // anything the mapper throws reaches the caller.
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade Beneficiario.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarBeneficiario(MivoZa.DominioProblema.Entidades.Beneficiario objeto)
        {
            // Follows the same pattern as the Banco method above, using the Beneficiario mapper.
            // Each entity has its own mapper type, so a change to one entity's persistence does
            // not reach the others through this class.
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario();
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarConfiguracaoBoleto(MivoZa.DominioProblema.Entidades.ConfiguracaoBoleto objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto();
            // Success or failure is reported only through the returned Retorno or an exception
            // from the mapper. The facade adds no result handling of its own.
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ContaCorrente.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarContaCorrente(MivoZa.DominioProblema.Entidades.ContaCorrente objeto)
        {
            // ContaCorrente uses the same mapper type here and in its edit and destroy methods
            // below, so that mapper handles all three operations for this entity.
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente();
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade MensagemBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarMensagemBoleto(MivoZa.DominioProblema.Entidades.MensagemBoleto objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto();
            // No check is made that related records, such as a Beneficiario or ContaCorrente, were
            // created first. Any ordering between entities is left to the mapper and to the
            // caller.
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade NotificacaoCobranca.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarNotificacaoCobranca(MivoZa.DominioProblema.Entidades.NotificacaoCobranca objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca();
            // A fresh mapper is built here as well, so separate calls share no instance.
            return mapeador.Criar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoPagamento.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            CriarConfiguracaoPagamento(MivoZa.DominioProblema.Entidades.ConfiguracaoPagamento objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento();
            // This is the last create method. The edit group below lists the entities in the same
            // order.
            return mapeador.Criar(objeto);
        }


        /// <summary>
        /// Faz o mapeamento para a entidade Banco.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarBanco(MivoZa.DominioProblema.Entidades.Banco objeto)
        {
            // Editing uses the same mapper class as creating. A change to how a Banco is stored
            // therefore affects both paths.
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco();
            // The whole object is passed to Editar without checks. The facade does not confirm
            // that the entity was created before or that it carries an identifier.
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade Beneficiario.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarBeneficiario(MivoZa.DominioProblema.Entidades.Beneficiario objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario();
            // The result and any exception pass through unchanged, as in the create methods.
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarConfiguracaoBoleto(MivoZa.DominioProblema.Entidades.ConfiguracaoBoleto objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto();
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ContaCorrente.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarContaCorrente(MivoZa.DominioProblema.Entidades.ContaCorrente objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente();
            // As in every other edit method, the mapper receives the caller's object itself, not a
            // copy made by the facade.
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade MensagemBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarMensagemBoleto(MivoZa.DominioProblema.Entidades.MensagemBoleto objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto();
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade NotificacaoCobranca.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarNotificacaoCobranca(MivoZa.DominioProblema.Entidades.NotificacaoCobranca objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca();
            // Nothing wraps these calls together, so two calls to this facade, such as a create
            // followed by an edit, are separate operations.
            return mapeador.Editar(objeto);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoPagamento.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            EditarConfiguracaoPagamento(MivoZa.DominioProblema.Entidades.ConfiguracaoPagamento objeto)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento();
            // This is the last edit method. The destroy group below follows the same entity order.
            return mapeador.Editar(objeto);
        }


        /// <summary>
        /// Faz o mapeamento para a entidade Banco.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirBanco(long codigo)
        {
            // Destroy methods take the entity's numeric code and do not load the entity first. The
            // code is passed on without range checks, so zero or a negative value goes straight to
            // the mapper.
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBanco();
            // Whatever the mapper reports goes back to the caller unchanged, including a code that
            // matches no record.
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade Beneficiario.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirBeneficiario(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorBeneficiario();
            // Same as DestruirBanco, but uses the Beneficiario mapper.
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirConfiguracaoBoleto(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoBoleto();
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ContaCorrente.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirContaCorrente(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorContaCorrente();
            // Removing an entity that others refer to is not checked here. Whether the mapper
            // allows it decides the outcome.
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade MensagemBoleto.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirMensagemBoleto(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorMensagemBoleto();
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade NotificacaoCobranca.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirNotificacaoCobranca(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorNotificacaoCobranca();
            // A fresh mapper is built, and only the code reaches it.
            return mapeador.Destruir(codigo);
        }

        /// <summary>
        /// Faz o mapeamento para a entidade ConfiguracaoPagamento.
        /// </summary>
        public SabreFramework.DominioProblema.Retorno
            DestruirConfiguracaoPagamento(long codigo)
        {
            MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento mapeador =
                            new MivoZa.FachadaPersistencia.Mapeadores.Cadastros.MapeadorConfiguracaoPagamento();
            // This is the last destroy method. Together the three groups give each of the seven
            // entities one create, one edit and one destroy method.
            return mapeador.Destruir(codigo);
        }

    }
}
