/*
 * Records SQL statements for replication through MapeadorReplicacao, marking register changes
 * apart from other statements, and forwards the context preparation and the register lock query.
 */
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaReplicacao))]
    public class FachadaReplicacao : IFachadaReplicacao
    {
        private readonly MapeadorReplicacao mapeador = new MapeadorReplicacao();

        public void RegistreReplicacao(string sql)
        {
            // The flag tells the mapper whether the statement belongs to a register: false here,
            // true in RegistreReplicacaoCadastro.
            mapeador.Registre(sql, false);
        }

        public void RegistreReplicacaoCadastro(string sql)
        {
            mapeador.Registre(sql, true);
        }

        public void ContextualizeDadosReplicacao()
        {
            mapeador.Contextualize();
        }

        public bool VerificarBloqueioCadastro(string cadastro)
        {
            return mapeador.VerificarBloqueioCadastro(cadastro);
        }
    }
}
