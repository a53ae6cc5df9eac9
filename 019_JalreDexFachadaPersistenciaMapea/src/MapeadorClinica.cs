/*
 * Stores and reads clinic records in the clinica table and the clinic-to-prescriber links in
 * clinicamedico. Each SQL statement is built as text and run through ObtenhaComando from the base
 * mapper. Every query turns rows into clinic objects through ObtenhaBMO. Text values are put into
 * the SQL through EscapeAspas, while Excluir and ExisteAssociacao pass the code as a named
 * parameter instead. Excluir calls ExisteAssociacao first, so a clinic that is still linked to any
 * prescriber is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;

using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

using JalreDex.PrototipoCriador.Criadores.DominioProblema;

using DradaRix.PrototipoCriador.Criadores.Fachada;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorClinica))]
    public class MapeadorClinica : MapeadorAbstrato, IMapeadorClinica
    {
        protected override void iniciar()
        {
        }

        /// <summary>
        /// The RETURNING clause gives back the generated codigo as a single value. That value is
        /// converted to long and written onto the same object, which is then returned.
        /// </summary>
        public IClinica Salvar(IClinica clinica)
        {
            StringBuilder sqlSalvar = new StringBuilder();
            sqlSalvar.Append("INSERT INTO clinica (nome) values ('");
            // For example, the name Clinic's Care becomes 'Clinic''s Care'. A null name is escaped
            // to null, and string concatenation turns it into an empty string, so the SQL gets ''.
            sqlSalvar.Append(EscapeAspas(clinica.Nome) + "') RETURNING codigo");

            clinica.Codigo = Convert.ToInt64(ObtenhaComando(sqlSalvar.ToString()).ObtenhaValorUnico());

            return clinica;
        }

        public IClinica Consultar(long codigoClinica)
        {
            StringBuilder sqlConsultarClinica = new StringBuilder();
            sqlConsultarClinica.Append("SELECT codigo, nome FROM clinica ");
            sqlConsultarClinica.Append("WHERE codigo = " + codigoClinica);

            // Only the first row is read, and the using block disposes the cursor on either return
            // path. When no row matches, the method returns null.
            using (ICursor dr = ObtenhaComando(sqlConsultarClinica.ToString()).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    IClinica clinica = ObtenhaBMO(dr);
                    return clinica;
                }
            }

            return null;
        }

        /// <summary>
        /// Only Codigo is taken from the argument, and a fresh object is loaded from the database.
        /// </summary>
        public IClinica Consultar(IClinica clinica)
        {
            return Consultar(clinica.Codigo);
        }

        /// <summary>
        /// Only nome is rewritten, matched by codigo. The number of affected rows is not checked,
        /// and the given instance is returned unchanged.
        /// </summary>
        public IClinica Alterar(IClinica clinica)
        {
            StringBuilder sqlAlterarClinica = new StringBuilder();
            sqlAlterarClinica.Append("UPDATE clinica SET nome = '" + EscapeAspas(clinica.Nome) + "' ");
            sqlAlterarClinica.Append("WHERE codigo = " + clinica.Codigo);

            ObtenhaComando(sqlAlterarClinica.ToString()).Execute();

            return clinica;
        }

        /// <summary>
        /// Returns false without deleting while any clinicamedico row points at this clinic.
        /// Otherwise it returns true, even when no clinica row matched the code.
        /// </summary>
        public bool Excluir(IClinica clinica)
        {
            if (ExisteAssociacao(clinica))
            {
                return false;
            }

            ObtenhaComando("DELETE FROM clinica WHERE codigo = @codigo").AdicioneParametro("codigo", clinica.Codigo).Execute();

            return true;
        }

        /// <summary>
        /// The join keeps only the clinics linked to this prescriber. The codigomedico column is
        /// selected but not read, and each result is tied to the passed medico object.
        /// </summary>
        public IList<IClinica> ObtenhaClinicas(IPrescritor medico)
        {
            IList<IClinica> clinicas = new List<IClinica>();

            StringBuilder sqlObtenhaClinicas = new StringBuilder();
            sqlObtenhaClinicas.Append("SELECT c.codigo, c.nome, cm.codigomedico FROM clinica c ");
            sqlObtenhaClinicas.Append("INNER JOIN clinicamedico cm ON cm.codigoclinica = c.codigo ");
            sqlObtenhaClinicas.Append("WHERE cm.codigomedico = " + medico.Codigo);

            using (ICursor dr = (ObtenhaComando(sqlObtenhaClinicas.ToString())).ObtenhaCursorDesconectado(100))
            {
                while (dr.Proximo())
                {
                    IClinica bmClinica = ObtenhaBMO(dr);
                    bmClinica.Prescritor = medico;
                    clinicas.Add(bmClinica);
                }
            }

            return clinicas;
        }

        /// <summary>
        /// Expects at least two arguments: args[0] is the search value and args[1] is the filter
        /// kind. A code that fails to parse stays 0, so the query becomes codigo = 0. Any other
        /// filter does a prefix match, so Vi gives nome LIKE 'Vi%'.
        /// </summary>
        public IList<IClinica> ObtenhaClinicas(params object[] args)
        {
            IList<IClinica> clinicas = new List<IClinica>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, nome FROM clinica");

            if (args[1].Equals(DradaRix.PrototipoCriador.Uteis.Enumeradores.EFiltrosPesquisa.Codigo))
            {
                long codLabPesquisa;
                long.TryParse(args[0].ToString(), out codLabPesquisa);

                sql.Append(" WHERE codigo = " + codLabPesquisa);
            }
            else
            {
                string nomeClinica = args[0].ToString();
                sql.Append(" WHERE nome LIKE '" + EscapeAspas(nomeClinica) + "%'");
            }

            using (ICursor dr = (ObtenhaComando(sql.ToString())).ObtenhaCursorDesconectado(100))
            {
                while (dr.Proximo())
                {
                    IClinica bmClinica = ObtenhaBMO(dr);
                    clinicas.Add(bmClinica);
                }
            }

            return clinicas;
        }

        private IClinica ObtenhaBMO(ICursor dr)
        {
            IClinica clinica = CriadorPapeisPessoa.CrieClinica();
            clinica.Codigo = dr.ObtenhaLongo("codigo");
            clinica.Nome = dr.ObtenhaString("nome");

            return clinica;
        }

        private bool ExisteAssociacao(IClinica clinica)
        {
            using (ICursor dr = ObtenhaComando("SELECT COUNT(codigoclinica) AS count FROM clinicamedico WHERE codigoclinica = @codigo").AdicioneParametro("codigo", clinica.Codigo).ObtenhaCursor())
            {
                // Returns true only when a row is returned and its count is above zero.
                return dr.Proximo() && dr.ObtenhaLongo("count") > 0;
            }
        }

        private static string EscapeAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
