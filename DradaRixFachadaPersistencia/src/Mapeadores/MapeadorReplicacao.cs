/*
 * Records SQL commands in the replicacao table, tagged with the code of the company held in the
 * current session. Contextualize later fills that code in for commands recorded without one, and
 * VerificarBloqueioCadastro checks bloqueio_cadastro for blocked registrations. The company code
 * comes from the session principal and is null when there is no principal or no company in its
 * session.
 */
using System.Linq;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>SQL registered for replication (replicacao), under the logged company, and blocked registrations.</summary>
    public class MapeadorReplicacao : MapeadorBase
    {
        public void Registre(string sql, bool cadastro)
        {
            // cadastro is stored as given, and codigo_empresa may be null here.
            Execute("INSERT INTO replicacao (codigo_empresa, comando, cadastro) VALUES (@empresa, @comando, @cadastro)",
                c => c.AdicioneParametro("empresa", CodigoEmpresaLogada()).AdicioneParametro("comando", sql).AdicioneParametro("cadastro", cadastro));
        }

        /// <summary>Gives the logged company to what was registered before there was one.</summary>
        public void Contextualize()
        {
            var empresa = CodigoEmpresaLogada();
            // Without a logged company nothing changes, so the rows with a null code wait for a
            // later call.
            if (empresa != null)
                Execute("UPDATE replicacao SET codigo_empresa = @empresa WHERE codigo_empresa IS NULL", c => c.AdicioneParametro("empresa", empresa));
        }

        public bool VerificarBloqueioCadastro(string cadastro)
        {
            // Matches ignoring case; true when at least one row exists.
            return Liste("SELECT 1 FROM bloqueio_cadastro WHERE upper(cadastro) = upper(@cadastro)", c => c.AdicioneParametro("cadastro", cadastro), cursor => true).Any();
        }

        private static object CodigoEmpresaLogada()
        {
            var empresa = ContextoPrincipal.Principal == null ? null
                : ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>(ConstantesSabre.ObtenhaInstancia().EmpresaLogada);
            return empresa == null ? null : (object)empresa.Codigo;
        }
    }
}
