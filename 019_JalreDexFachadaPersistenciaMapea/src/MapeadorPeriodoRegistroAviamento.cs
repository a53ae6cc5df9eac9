/*
 * Persists aviamento register periods in tb_periodo_aviamento, always scoped to a company through
 * fk_empresa. Writes take the company from the period object, while reads take it from the
 * session's logged-in company, obtained through ContextoPrincipal and the EmpresaLogada key.
 * AjudanteCaraterizacaoModelo turns a cursor row into a period and fills Empresa from that same
 * session item rather than from the row; this matches because every read filters by that company.
 * Dates are written as yyyy-MM-dd text, and status as the enumeration's Identificador.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.Interfaces;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    ///     Implementação do mapeador para periodo de emissão dos registros de aviamento.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorPeriodoRegistroAviamento))]
    public class MapeadorPeriodoRegistroAviamento : MapeadorAbstrato, IMapeadorPeriodoRegistroAviamento
    {
        protected override void iniciar()
        {
        }

        public IPeriodoRegistroAviamento Salvar(IPeriodoRegistroAviamento periodo)
        {
            StringBuilder s = new StringBuilder();
            s.Append("INSERT INTO tb_periodo_aviamento (data_inicio_periodo,")
                .Append("data_termino_periodo,descricao,status,fk_empresa) ")
                .Append(" VALUES ('{0}', '{1}', '{2}', {3}, {4})");

            try
            {
                // Dates are written as year-month-day text with dashes, the same format that
                // Alterar uses.
                this.ObtenhaComando(string.Format(s.ToString(), periodo.Inicio.ToString("yyyy-MM-dd"),
                    periodo.Termino.ToString("yyyy-MM-dd"), TextoLiteral(periodo.Nome), periodo.Status.Identificador, periodo.Empresa.Codigo)).Execute(true);
                
                // The new key is taken as the highest pk for the company, so it is the inserted
                // row only when no other insert for that company ran in between. The cast to long
                // throws if the query returns anything else, such as no value.
                periodo.Codigo = (long)this.ObtenhaComando("SELECT max(pk_periodo_aviamento) FROM tb_periodo_aviamento WHERE fk_empresa = " + periodo.Empresa.Codigo).ObtenhaValorUnico();

                return periodo;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Rewrites every column, including fk_empresa, from the given object, matched by primary
        /// key and company.
        /// </summary>
        public IPeriodoRegistroAviamento Alterar(IPeriodoRegistroAviamento periodo)
        {
            // Placeholder {4} appears twice: the company both filters the row and is rewritten
            // with the same value, so a key that belongs to another company leaves every row
            // untouched.
            StringBuilder s = new StringBuilder();
            s.Append("UPDATE tb_periodo_aviamento SET data_inicio_periodo = '{0}',")
                .Append(" data_termino_periodo = '{1}', descricao = '{2}', ")
                .Append(" status = {3}, fk_empresa = {4}")
                .Append(" WHERE pk_periodo_aviamento = {5} AND fk_empresa = {4}");
            try
            {
                this.ObtenhaComando(string.Format(s.ToString(), periodo.Inicio.ToString("yyyy-MM-dd"),
                    periodo.Termino.ToString("yyyy-MM-dd"), TextoLiteral(periodo.Nome), periodo.Status.Identificador, periodo.Empresa.Codigo, periodo.Codigo)).Execute(true);

                return periodo;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Changes only status, setting it to the Fechado identifier and leaving dates and name as
        /// stored. The object's Codigo and Empresa must already be set.
        /// </summary>
        public void FecharPeriodo(IPeriodoRegistroAviamento periodo)
        {
            StringBuilder s = new StringBuilder();
            s.Append("UPDATE tb_periodo_aviamento SET status = {0}")
                .Append(" WHERE pk_periodo_aviamento = {1} AND fk_empresa = {2};");
            try
            {
                this.ObtenhaComando(string.Format(s.ToString(), EStatusPeriodoRegistroAviamento.Fechado.Identificador,
                    periodo.Codigo, periodo.Empresa.Codigo)).Execute(true);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Deletes by primary key within the period's company and returns true once the delete
        /// has run.
        /// </summary>
        public bool Excluir(IPeriodoRegistroAviamento periodo)
        {
            StringBuilder s =  new StringBuilder();
            s.Append("DELETE FROM tb_periodo_aviamento WHERE pk_periodo_aviamento = {0} AND fk_empresa = {1}");

            // The delete is scoped by the object's own Empresa, not by the session company that
            // the read methods use.
            this.ObtenhaComando(string.Format(s.ToString(), periodo.Codigo, periodo.Empresa.Codigo)).Execute(true);
            return true;
        }

        /// <summary>
        /// Matches the key within the session's logged-in company, so a key belonging to another
        /// company returns null, just as a missing key does.
        /// </summary>
        public IPeriodoRegistroAviamento Consultar(long codigo)
        {
            StringBuilder s = new StringBuilder();
            s.Append("SELECT * FROM tb_periodo_aviamento WHERE pk_periodo_aviamento = {0} AND fk_empresa = {1} LIMIT 1");

            using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), codigo, SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal.
                Sessao.ObtenhaItem<DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa>(SabreFramework.DominioProblema.Constantes.ConstantesSabre.ObtenhaInstancia().EmpresaLogada).Codigo)))
            {
                ICursor cur = comando.ObtenhaCursor();
                if (cur.Proximo())
                {
                    return this.AjudanteCaraterizacaoModelo(cur);
                }
            }

            return null;
        }

        private static string TextoLiteral(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Empresa comes from the session, not from fk_empresa in the row; this agrees with the row
        /// because every caller filtered by that same session company.
        /// </summary>
        private IPeriodoRegistroAviamento AjudanteCaraterizacaoModelo(ICursor cur)
        {
            IPeriodoRegistroAviamento periodo = CriadorConceitosRastreabilidade.CriePeriodoRegistroAviamento();
            periodo.Codigo = cur.ObtenhaLongo("pk_periodo_aviamento");
            periodo.Nome = cur.ObtenhaString("descricao");
            periodo.Empresa = SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal.Sessao.
                ObtenhaItem<DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa>(SabreFramework.DominioProblema.Constantes.
                ConstantesSabre.ObtenhaInstancia().EmpresaLogada);
            periodo.Inicio = cur.ObtenhaData("data_inicio_periodo");
            periodo.Termino = cur.ObtenhaData("data_termino_periodo");
            periodo.Status = EStatusPeriodoRegistroAviamento.ObtenhaItem(cur.ObtenhaInteiro("status"));
            return periodo;
        }

        /// <summary>
        /// Only Codigo of the given object is used, and the lookup still applies the session
        /// company, not periodo.Empresa.
        /// </summary>
        public IPeriodoRegistroAviamento Consultar(IPeriodoRegistroAviamento periodo)
        {
            return this.Consultar(periodo.Codigo);
        }

        public IPeriodoRegistroAviamento ObtenhaPeriodoAtivo()
        {
            StringBuilder s = new StringBuilder();
            // Among the open periods of the logged-in company, ascending order on
            // data_termino_periodo picks the one that ends first. For example, of two open periods
            // where one ends a month before the other, the earlier-ending one is returned. The
            // result is null when no period is open.
            s.Append("SELECT * FROM tb_periodo_aviamento WHERE status = {0} AND fk_empresa = {1} ORDER BY data_termino_periodo LIMIT 1");

            using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), EStatusPeriodoRegistroAviamento.Aberto.Identificador, SabreFramework.Seguranca.Contexto.
                ContextoPrincipal.Principal.Sessao.ObtenhaItem<DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa>(SabreFramework.DominioProblema.Constantes.ConstantesSabre.
                ObtenhaInstancia().EmpresaLogada).Codigo)))
            {
                ICursor cur = comando.ObtenhaCursor();
                if (cur.Proximo())
                {
                    return this.AjudanteCaraterizacaoModelo(cur);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every period of the logged-in company in the order the database yields them,
        /// without sorting, and an empty list when there are none.
        /// </summary>
        public IList<IPeriodoRegistroAviamento> ObtenhaTodosPeriodosRegistrados()
        {
            StringBuilder s = new StringBuilder();
            s.Append("SELECT * FROM tb_periodo_aviamento WHERE fk_empresa = {0}");


            using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), SabreFramework.Seguranca.Contexto.
                ContextoPrincipal.Principal.Sessao.ObtenhaItem<DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa>(SabreFramework.DominioProblema.Constantes.
                ConstantesSabre.ObtenhaInstancia().EmpresaLogada).Codigo)))
            {
                ICursor cur = comando.ObtenhaCursor();
                IList<IPeriodoRegistroAviamento> periodos = new List<IPeriodoRegistroAviamento>();
                while (cur.Proximo())
                {
                    periodos.Add(this.AjudanteCaraterizacaoModelo(cur));
                }
                return periodos;
            }
        }
    }
}
