/*
 * Maps patients between the domain objects and the paciente, atributopaciente and valoratributo
 * tables, using plain SQL text run through the base class's ObtenhaComando. Saving and updating
 * first store the linked person through the person facade, then write the paciente row, then
 * replace the patient's attribute rows. Reading turns each paciente row into an object through
 * ObtenhaBMO, which also loads the person, the attributes and their values with further queries.
 * Deletion is refused while prescriptions or attributes still reference the patient.
 */
using System.Collections.Generic;
using System.Text;

using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using DradaRix.PrototipoCriador.Criadores.Fachada;

using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Persistencia.ConexaoBancoDados;

using DradaRix.PrototipoCriador.Uteis.Enumeradores;

using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;

using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorPaciente))]
    public class MapeadorPaciente : MapeadorAbstrato, IMapeadorPaciente
    {
        /// <summary>
        /// Needs no setup, because every method builds its own command when it runs.
        /// </summary>
        protected override void iniciar()
        {
        }

        #region métodos da interface IMapeadorPaciente

        /// <summary>
        /// The order matters: the person is stored first so that Pessoa.Codigo holds a value for
        /// the codigopessoa column. The new patient code is then read back, and only after that are
        /// attributes written, because their rows need that code.
        /// </summary>
        public IPaciente Salvar(IPaciente paciente)
        {
            this.SalvarPessoa(paciente);

            string insert = "INSERT INTO paciente (codigopessoa) values (" +
                paciente.Pessoa.Codigo + ")";

            base.ObtenhaComando(insert).Execute();
            // Takes the highest patient code for this person, so if person 7 already had patient
            // rows 3 and 12, the value returned is 12.
            paciente.Codigo = this.ObtenhaUltimoCodigo(paciente.Pessoa.Codigo);

            this.SalvarAtributosPaciente(paciente);

            return paciente;
        }

        public IPaciente Consultar(IPaciente paciente)
        {
            // Only the Codigo of the given object is used; its other fields are ignored.
            return this.Consultar(paciente.Codigo);
        }

        /// <summary>
        /// Returns null when no row has this code; if several rows do, only the first is turned
        /// into an object.
        /// </summary>
        public IPaciente Consultar(long codPaciente)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigo, codigopessoa FROM paciente ");
            sql.Append("WHERE codigo = " + codPaciente);

            IPaciente paciente = null;

            using (ICursor cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    paciente = this.ObtenhaBMO(cursor);
                }
            }

            return paciente;
        }

        /// <summary>
        /// Prefix search on the person's name: "Ana" becomes LIKE 'Ana%', and O'Brien is written as
        /// 'O''Brien%'. A null name makes EscapeTexto return null, which concatenates as empty
        /// text, giving LIKE '%', which matches every name.
        /// </summary>
        public IList<IPaciente> Consultar(string Nome)
        {
            IList<IPaciente> pacientes = new List<IPaciente>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT pa.codigo, pa.codigopessoa FROM paciente pa ");
            sql.Append("INNER JOIN pessoa p ON p.codigo = pa.codigopessoa ");
            sql.Append("WHERE p.nome LIKE '" + this.EscapeTexto(Nome) + "%'");

            using (ICursor cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    IPaciente paciente = this.ObtenhaBMO(cursor);
                    pacientes.Add(paciente);
                }
            }

            return pacientes;
        }

        /// <summary>
        /// Stores or updates the person, points the paciente row at that person's code, then
        /// rewrites all attributes through SalvarAtributosPaciente.
        /// </summary>
        public void Alterar(IPaciente paciente)
        {
            this.SalvarPessoa(paciente);

            StringBuilder update = new StringBuilder();
            update.Append("UPDATE paciente SET codigopessoa = " + paciente.Pessoa.Codigo);
            update.Append(" WHERE codigo = " + paciente.Codigo);

            base.ObtenhaComando(update.ToString()).Execute();

            this.SalvarAtributosPaciente(paciente);
        }

        /// <summary>
        /// Returns false and deletes nothing when any prescription (receita) or attribute row still
        /// names this patient. Only the paciente row is removed; the person row stays.
        /// </summary>
        public bool Excluir(IPaciente paciente)
        {
            if (this.ExisteAssociacao(paciente))
            {
                return false;
            }

            string delete = "DELETE FROM paciente WHERE codigo = " + paciente.Codigo;
            base.ObtenhaComando(delete).Execute();

            return true;
        }

        /// <summary>
        /// args[0] carries the search value and args[1] the filter, so at least two elements are
        /// required. Only EFiltrosPesquisa.Codigo selects the code branch; any other filter value
        /// searches by name prefix.
        /// </summary>
        public IList<IPaciente> ObtenhaPacientes(params object[] args)
        {
            IList<IPaciente> pacientes = new List<IPaciente>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT pa.codigo, pa.codigopessoa FROM paciente pa");

            if (args[1].Equals(EFiltrosPesquisa.Codigo))
            {
                long codigo;
                // When args[0] does not parse, TryParse leaves codigo at 0, and the query then
                // asks for patient code 0.
                long.TryParse(args[0].ToString(), out codigo);

                sql.Append(" WHERE pa.codigo = " + codigo);
            }
            else
            {
                string nome = args[0].ToString();

                sql.Append(" INNER JOIN pessoa p ON p.codigo = pa.codigopessoa");
                sql.Append(" WHERE p.nome LIKE '" + this.EscapeTexto(nome) + "%'");
            }

            // Unlike the other queries, this one reads through ObtenhaCursorDesconectado with the
            // argument 100.
            using (ICursor cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado(100))
            {
                while (cursor.Proximo())
                {
                    IPaciente paciente = this.ObtenhaBMO(cursor);
                    pacientes.Add(paciente);
                }
            }

            return pacientes;
        }

        /// <summary>
        /// Same result as Consultar(IPaciente): a lookup by the patient's code only.
        /// </summary>
        public IPaciente ObtenhaPaciente(IPaciente Paciente)
        {
            return this.Consultar(Paciente);
        }

        #endregion

        #region métodos privados

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. Null passes through unchanged.
        /// </summary>
        private string EscapeTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// paciente.Pessoa must not be null. A person not found, or found with code 0, is inserted;
        /// otherwise it is updated. Either way paciente.Pessoa is replaced by the object the facade
        /// returns, which is where a newly assigned code comes from.
        /// </summary>
        private void SalvarPessoa(IPaciente paciente)
        {
            IFachadaPessoa fachadaPessoa = CriadorFachadaPessoa.CrieFachadaPessoa();

            IPessoa pessoa = fachadaPessoa.ObtenhaPessoa(paciente.Pessoa.Codigo);
            if (pessoa == null || pessoa.Codigo == 0)
            {
                paciente.Pessoa = fachadaPessoa.SalvarPessoa(paciente.Pessoa);
            }
            else
            {
                paciente.Pessoa = fachadaPessoa.AlterarPessoa(paciente.Pessoa);
            }
        }

        /// <summary>
        /// For each atributopaciente row, runs one lookup for the attribute through the attribute
        /// mapper and one query for its values, so a patient with three attributes costs three more
        /// lookups and three more queries.
        /// </summary>
        private IList<IAtributoPaciente> ObtenhaBMOAtributosPaciente(IPaciente paciente)
        {
            IList<IAtributoPaciente> atributos = new List<IAtributoPaciente>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT codigoatributo, codigopaciente FROM atributopaciente ");
            sql.Append("WHERE codigopaciente = " + paciente.Codigo);

            using (ICursor cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    IAtributoPaciente atributoPac = CriadorAtributosPaciente.CrieAtributoPaciente();

                    atributoPac.Atributo = this.ObtenhaAtributo(cursor.ObtenhaLongo("codigoatributo"));
                    atributoPac.Paciente = paciente;
                    atributoPac.Valores = this.ObtenhaBMOValoresAtributo(paciente, atributoPac.Atributo);

                    atributos.Add(atributoPac);
                }
            }

            return atributos;
        }

        /// <summary>
        /// Codigo is set before the attributes are loaded because the attribute query filters on
        /// paciente.Codigo.
        /// </summary>
        private IPaciente ObtenhaBMO(ICursor cursor)
        {
            IPaciente paciente = CriadorPapeisPessoa.CriePaciente();

            paciente.Codigo = cursor.ObtenhaLongo("codigo");
            paciente.Pessoa = this.ObtenhaPessoa(cursor.ObtenhaLongo("codigopessoa"));
            paciente.Atributos = this.ObtenhaBMOAtributosPaciente(paciente);

            return paciente;
        }

        private IAtributo ObtenhaAtributo(long codigo)
        {
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorAtributo().ConsultaAtributo(codigo);
        }

        private IPessoa ObtenhaPessoa(long codigo)
        {
            return CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(codigo);
        }

        /// <summary>
        /// The join returns values only when a matching atributopaciente row exists for the same
        /// patient and attribute.
        /// </summary>
        private IList<IValorAtributo> ObtenhaBMOValoresAtributo(IPaciente paciente, IAtributo atributo)
        {
            IList<IValorAtributo> valoresAtributo = new List<IValorAtributo>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT va.codigo, va.valor, va.codigopaciente, va.codigoatributo ");
            sql.Append("FROM atributopaciente ap INNER JOIN valoratributo va ON va.codigopaciente = ap.codigopaciente ");
            sql.Append("AND va.codigoatributo = ap.codigoatributo ");
            sql.Append("WHERE va.codigopaciente = " + paciente.Codigo);
            sql.Append(" AND va.codigoatributo = " + atributo.Codigo);

            using (ICursor cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    IValorAtributo valorAtributo = CriadorAtributosPaciente.CrieValorAtributo();

                    valorAtributo.Codigo = cursor.ObtenhaLongo("codigo");
                    valorAtributo.Valor = cursor.ObtenhaString("valor");
                    valorAtributo.Paciente = paciente;
                    valorAtributo.Atributo = atributo;

                    valoresAtributo.Add(valorAtributo);
                }
            }

            return valoresAtributo;
        }

        private bool ExisteAssociacao(IPaciente paciente)
        {
            // Evaluation stops early, so the attribute count is queried only when no prescription
            // is found.
            if (this.ExisteAssociacaoPrescricao(paciente) ||
                this.ExisteAssociacaoAtributoPaciente(paciente))
            {
                return true;
            }

            return false;
        }

        private bool ExisteAssociacaoPrescricao(IPaciente paciente)
        {
            // COUNT returns a row even when nothing matches, with the value 0, so the result
            // depends on the count and not on whether a row exists.
            string select = "SELECT COUNT(codigopaciente) AS count FROM receita WHERE codigopaciente = " + paciente.Codigo;

            using (ICursor cursor = base.ObtenhaComando(select).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    return cursor.ObtenhaLongo("count") > 0;
                }
            }

            return false;
        }

        private bool ExisteAssociacaoAtributoPaciente(IPaciente paciente)
        {
            string select = "SELECT COUNT(codigopaciente) AS count FROM atributopaciente WHERE codigopaciente = " + paciente.Codigo;

            using (ICursor cursor = base.ObtenhaComando(select).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    return cursor.ObtenhaLongo("count") > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// A null Atributos list leaves the stored attributes untouched. An empty list deletes them
        /// all and inserts nothing.
        /// </summary>
        private void SalvarAtributosPaciente(IPaciente paciente)
        {
            if (paciente.Atributos == null)
            {
                return;
            }

            //apaga todos os atributos e valores de atributos do paciente.
            StringBuilder delete = new StringBuilder("DELETE FROM valoratributo WHERE codigopaciente = " + paciente.Codigo);
            // Value rows are removed before attribute rows, and both go before the new rows are
            // inserted, so each save replaces the whole set.
            base.ObtenhaComando(delete.ToString()).Execute();

            delete = new StringBuilder("DELETE FROM atributopaciente WHERE codigopaciente = " + paciente.Codigo);
            base.ObtenhaComando(delete.ToString()).Execute();

            foreach (IAtributoPaciente atributo in paciente.Atributos)
            {
                // The patient code comes from atributo.Paciente, not from the paciente argument,
                // so each attribute must point at the saved patient.
                StringBuilder insert = new StringBuilder(
                    string.Format("INSERT INTO atributopaciente (codigoatributo, codigopaciente) VALUES ({0}, {1})",
                    atributo.Atributo.Codigo, atributo.Paciente.Codigo)
                );

                base.ObtenhaComando(insert.ToString()).Execute();

                // An attribute with null Valores is stored without any value rows.
                if (atributo.Valores != null)
                {
                    foreach (IValorAtributo valor in atributo.Valores)
                    {
                        insert = new StringBuilder(
                            string.Format("INSERT INTO valoratributo (codigoatributo, codigopaciente, valor) VALUES ({0}, {1}, '{2}')",
                            atributo.Atributo.Codigo, atributo.Paciente.Codigo, this.EscapeTexto(valor.Valor))
                        );

                        base.ObtenhaComando(insert.ToString()).Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the cursor yields no row.
        /// </summary>
        private long ObtenhaUltimoCodigo(long codigoPessoa)
        {
            string select = "SELECT MAX(codigo) AS maxcod FROM paciente WHERE codigopessoa = " + codigoPessoa;

            using (ICursor cursor = base.ObtenhaComando(select).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    return cursor.ObtenhaLongo("maxcod");
                }
            }

            return 0;
        }
        #endregion
    }
}
