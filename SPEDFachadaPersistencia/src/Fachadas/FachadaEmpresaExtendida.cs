/*
 * Reads companies with their PIS/COFINS incidence regime through one SELECT that left-joins
 * empresas to empresa_adicional, so a company without an additional row still appears, with a null
 * regime. Each public lookup appends its own WHERE or ORDER BY to that shared text, runs it and
 * hands the cursor to Leia, which turns each row into an EmpresaExtendida and then disposes the
 * cursor.
 */
using System.Collections.Generic;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SPED.FachadaPersistencia.DominioProblema;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace SPED.FachadaPersistencia.Fachadas
{
    /// <summary>The companies with their PIS/COFINS incidence regime (empresa_adicional.regime_incidencia).</summary>
    [InterfaceReferencia(typeof(IFachadaEmpresaExtendida))]
    public class FachadaEmpresaExtendida : MapeadorAbstrato, IFachadaEmpresaExtendida
    {
        /// <summary>
        /// Ends with a space so the clause each method appends is joined correctly.
        /// </summary>
        private const string Sql = "SELECT E.codigo, E.nome, A.regime_incidencia FROM empresas E LEFT JOIN empresa_adicional A ON A.id_empresa = E.codigo ";

        public IEmpresaExtendida ObtenhaEmpresaExtendida(long codigo)
        {
            // Find(e => true) gives the first row, or null when no company has the code.
            using (var comando = ObtenhaComando(Sql + "WHERE E.codigo = @codigo"))
                return Leia(comando.AdicioneParametro("codigo", codigo).ObtenhaCursor()).Find(e => true);
        }

        public IList<IEmpresaExtendida> ObtenhaEmpresas()
        {
            using (var comando = ObtenhaComando(Sql + "ORDER BY E.codigo"))
                return Leia(comando.ObtenhaCursor());
        }

        /// <summary>By the code when it is set, else by (part of) the name.</summary>
        public IEmpresaExtendida ObtenhaEmpresaExtendidaNomeCod(IEmpresaExtendida empresaExtendida)
        {
            // A positive code wins and the name is ignored; zero or a negative code falls through
            // to the name search.
            if (empresaExtendida.Codigo > 0)
                return ObtenhaEmpresaExtendida(empresaExtendida.Codigo);
            // ILIKE matches without regard to case, and the name is wrapped in % so any part of it
            // matches; with several matches the lowest code is returned. A null Nome gives '%%',
            // which matches every company.
            using (var comando = ObtenhaComando(Sql + "WHERE E.nome ILIKE @nome ORDER BY E.codigo"))
                return Leia(comando.AdicioneParametro("nome", "%" + empresaExtendida.Nome + "%").ObtenhaCursor()).Find(e => true);
        }

        private static List<IEmpresaExtendida> Leia(ICursor cursor)
        {
            var empresas = new List<IEmpresaExtendida>();
            // An empty result leaves the list empty.
            while (cursor.Proximo())
                empresas.Add(new EmpresaExtendida
                {
                    Codigo = cursor.ObtenhaLongo("codigo"),
                    Nome = cursor.ObtenhaString("nome"),
                    TipoIncidencia = cursor.EhNulo("regime_incidencia") ? null : ERegimeIncidencia.ObtenhaItem(cursor.ObtenhaInteiro("regime_incidencia"))
                });
            // The cursor is disposed here, so callers must not use it after Leia returns.
            cursor.Dispose();
            return empresas;
        }
    }
}
