/*
 * Stores laboratories in the laboratorio table by building SQL text and running it through the
 * inherited ObtenhaComando. Saving or altering first inserts or updates the linked person through
 * the person facade. It then writes the laboratory row with that person's code, the responsible
 * person's code and the activity branch, with codigofornecedor written as 0. Reads rebuild each
 * laboratory through ObtenhaBMO, which fetches both linked people through the facade. Deletion is
 * refused while any ordemservico row references the laboratory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

using JalreDex.PrototipoCriador.Criadores.DominioProblema;

using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorLaboratorio))]
    public class MapeadorLaboratorio : MapeadorAbstrato, IMapeadorLaboratorio
    {
        protected override void iniciar()
        {
        }

        /// <summary>
        /// Inserts a new laboratory and returns the same instance. Its Pessoa is replaced by the
        /// facade's saved person, and its Codigo is set to the largest code stored for that person.
        /// </summary>
        public ILaboratorio Salvar(ILaboratorio laboratorio)
        {
            // Runs before the INSERT so that laboratorio.Pessoa.Codigo holds the code returned by
            // the facade when the person is new.
            SalvarPessoa(laboratorio);

            StringBuilder sqlLaboratorio = new StringBuilder();
            sqlLaboratorio.Append("INSERT INTO laboratorio (codigopessoa, codigoresponsavel, ramodeatividade, codigofornecedor) values (");
            sqlLaboratorio.Append(laboratorio.Pessoa.Codigo + ", " + laboratorio.Responsavel.Codigo + ", '");
            // RamoAtividade has its quotes doubled and is wrapped in single quotes. A null value
            // concatenates as empty text, giving ''.
            sqlLaboratorio.Append(EscapeAspas(laboratorio.RamoAtividade) + "', " + 0 + ")");

            ObtenhaComando(sqlLaboratorio.ToString()).Execute();
            // If this person's rows now have codes 4, 9 and the new 12, MAX gives 12.
            laboratorio.Codigo = ObtenhaUltimoCodigo(laboratorio.Pessoa.Codigo);

            return laboratorio;
        }

        /// <summary>
        /// Returns the laboratory whose codigo equals codlab, or null when no row matches.
        /// </summary>
        public ILaboratorio Consultar(long codlab)
        {
            StringBuilder sqlConsultarLaboratorio = new StringBuilder();
            sqlConsultarLaboratorio.Append("SELECT codigo, codigopessoa, codigoresponsavel, ramodeatividade, codigofornecedor ");
            sqlConsultarLaboratorio.Append("FROM laboratorio ");
            sqlConsultarLaboratorio.Append("WHERE codigo = " + codlab);

            using (ICursor dr = ObtenhaComando(sqlConsultarLaboratorio.ToString()).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    ILaboratorio laboratorio = ObtenhaBMO(dr);
                    return laboratorio;
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts or updates the linked person, then overwrites every column of the row matching
        /// laboratorio.Codigo, resetting codigofornecedor to 0. It returns the same instance.
        /// </summary>
        public ILaboratorio Alterar(ILaboratorio laboratorio)
        {
            SalvarPessoa(laboratorio);

            StringBuilder sqlAlterarLaboratorio = new StringBuilder();
            sqlAlterarLaboratorio.Append("UPDATE laboratorio SET codigopessoa = " + laboratorio.Pessoa.Codigo);
            sqlAlterarLaboratorio.Append(", codigoresponsavel = " + laboratorio.Responsavel.Codigo);
            sqlAlterarLaboratorio.Append(", ramodeatividade = '" + EscapeAspas(laboratorio.RamoAtividade));
            sqlAlterarLaboratorio.Append("', codigofornecedor = " + 0);
            sqlAlterarLaboratorio.Append(" WHERE codigo = " + laboratorio.Codigo);

            ObtenhaComando(sqlAlterarLaboratorio.ToString()).Execute();

            return laboratorio;
        }

        /// <summary>
        /// Returns false without deleting while service orders reference the laboratory, and true
        /// once the DELETE runs. The linked person row stays in place.
        /// </summary>
        public bool Excluir(ILaboratorio laboratorio)
        {
            if (ExisteAssociacao(laboratorio))
            {
                return false;
            }

            string sqlExcluir = "DELETE FROM laboratorio WHERE codigo = " + laboratorio.Codigo;
            ObtenhaComando(sqlExcluir).Execute();

            return true;
        }

        /// <summary>
        /// args[0] is the search value and args[1] the filter kind. Both must be present, because
        /// args[1] is indexed and args[0].ToString() is called with no check.
        /// </summary>
        public IList<ILaboratorio> ObtenhaTodos(params object[] args)
        {
            IList<ILaboratorio> laboratorios = new List<ILaboratorio>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT l.codigo, l.codigopessoa, l.codigoresponsavel, l.ramodeatividade, l.codigofornecedor ");
            sql.Append("FROM laboratorio l");

            if (args[1].Equals(DradaRix.PrototipoCriador.Uteis.Enumeradores.EFiltrosPesquisa.Codigo))
            {
                long codLabPesquisa;
                // Text that does not parse leaves codLabPesquisa at 0, so "abc" produces WHERE
                // l.codigo = 0.
                long.TryParse(args[0].ToString(), out codLabPesquisa);

                sql.Append(" WHERE l.codigo = " + codLabPesquisa);
            }
            else
            {
                string nomeLab = args[0].ToString();
                sql.Append(" INNER JOIN pessoa p ON p.codigo = l.codigopessoa");
                // Any other filter kind searches by person-name prefix after doubling quotes, so
                // "Lab" becomes LIKE 'Lab%'.
                sql.Append(" WHERE p.nome LIKE '" + EscapeAspas(nomeLab) + "%'");
            }

            using (ICursor dr = ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while (dr.Proximo())
                {
                    ILaboratorio laboratorio = ObtenhaBMO(dr);
                    laboratorios.Add(laboratorio);
                }
            }

            return laboratorios;
        }

        /// <summary>
        /// Inserts the person when the facade finds no one with its code (null or code 0), and
        /// updates it otherwise. In both cases laboratorio.Pessoa is replaced by the object the
        /// facade returns.
        /// </summary>
        private void SalvarPessoa(ILaboratorio laboratorio)
        {
            IFachadaPessoa facadePessoa = CriadorFachadaPessoa.CrieFachadaPessoa();
            IPessoa pessoaTemp = facadePessoa.ObtenhaPessoa(laboratorio.Pessoa.Codigo);

            if (pessoaTemp == null ||
                pessoaTemp.Codigo == 0)
            {
                laboratorio.Pessoa = facadePessoa.SalvarPessoa(laboratorio.Pessoa);
                return;
            }

            laboratorio.Pessoa = facadePessoa.AlterarPessoa(laboratorio.Pessoa);
       }

        /// <summary>
        /// Maps the current cursor row. The queries select codigofornecedor, but it is not read
        /// here.
        /// </summary>
        private ILaboratorio ObtenhaBMO(ICursor dr)
        {
            ILaboratorio laboratorio = CriadorPapeisPessoa.CrieLaboratorio();
            laboratorio.Codigo = dr.ObtenhaLongo("codigo");
            // Each person is fetched with a separate facade call, so n laboratories trigger 2n
            // person lookups.
            laboratorio.Pessoa = ObtenhaPessoa(dr.ObtenhaLongo("codigopessoa"));
            laboratorio.Responsavel = ObtenhaPessoa(dr.ObtenhaLongo("codigoresponsavel"));
            laboratorio.RamoAtividade = dr.ObtenhaString("ramodeatividade");

            return laboratorio;
        }

        private IPessoa ObtenhaPessoa(long codigo)
        {
            return CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(codigo);
        }

        /// <summary>
        /// Counts the ordemservico rows pointing at this laboratory. Any count above 0 blocks
        /// deletion.
        /// </summary>
        private bool ExisteAssociacao(ILaboratorio laboratorio)
        {
            string sql = "SELECT COUNT(codigolaboratorio) AS count FROM ordemservico WHERE codigolaboratorio = " + laboratorio.Codigo;
            using (ICursor dr = ObtenhaComando(sql).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    return (dr.ObtenhaLongo("count") > 0);
                }
            }

            return false;
        }

        private long ObtenhaUltimoCodigo(long codigoPessoa)
        {
            string sql = "SELECT MAX(codigo) AS maxcod FROM laboratorio WHERE codigopessoa = " + codigoPessoa;
            using (ICursor dr = ObtenhaComando(sql).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    return dr.ObtenhaLongo("maxcod");
                }
            }

            return 0;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal, turning
        /// d'Ouro into d''Ouro. Null passes through as null.
        /// </summary>
        private static string EscapeAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
