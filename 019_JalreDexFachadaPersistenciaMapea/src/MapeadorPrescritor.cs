namespace JalreDex.FachadaPersistencia.Mapeadores
{
    using SabreFramework.Persistencia.ConexaoBancoDados;
    using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
    using System.Collections.Generic;
    using System.Text;
    using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
    using DradaRix.PrototipoCriador.Interfaces.Fachada;
    using DradaRix.PrototipoCriador.Criadores.Fachada;
    using JalreDex.PrototipoCriador.Criadores.DominioProblema;
    using SabreFramework.Persistencia;
    using SabreFramework.Persistencia.Interfaces;
    using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
    using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
    using DradaRix.PrototipoCriador.Uteis.Enumeradores;
    
    /// <summary>
    /// Maps prescribers to the medico table; person data is kept through the person facade and
    /// clinic links in clinicamedico.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorPrescritor))]
    public class MapeadorPrescritor : MapeadorAbstrato, IMapeadorPrescritor
    {
        /// <summary>
        /// Inicia a instância
        /// </summary>
        protected override void iniciar()
        {
        }

        /// <summary>
        /// Salva a medico no banco de dados
        /// </summary>
        /// <returns>Médico com código</returns>
        public IPrescritor Salvar(IPrescritor Prescritor)
        {
            // The person is saved first because the medico row stores its codigopessoa, which
            // SalvarPessoa may replace with a newly assigned code.
            SalvarPessoa(Prescritor);

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO medico (codigopessoa, registro, especialidade, estabelescimento) values (");
            strBuilder.Append(Prescritor.Pessoa.Codigo + ", '" + EscapeSql(Prescritor.RegOrgao) + "', '");
            strBuilder.Append(EscapeSql(Prescritor.Especialidade) + "', '" + EscapeSql(Prescritor.Estabeleciemnto) + "')");
            ObtenhaComando(strBuilder.ToString()).Execute(true);

            // The code must be set before the clinic links are written, because they are inserted
            // with medico.Codigo; it is read as the highest codigo among this person's rows.
            Prescritor.Codigo = ObtenhaUltimoCodigo(Prescritor.Pessoa.Codigo);

            AtualizarClinicasPrescritor(Prescritor);

            return Prescritor;
        }

        /// <summary>
        /// Consultar Prescritor
        /// </summary>
        /// <param name="codPrescritor">Código do prescritor</param>
        /// <returns>Objeto de prescritor a partr do código</returns>
        public IPrescritor Consultar(long codPrescritor)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT codigo, codigopessoa, registro, especialidade, estabelescimento ");
            strBuilder.Append("FROM medico ");
            strBuilder.Append("WHERE codigo = " + codPrescritor);
            ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursor();
            IPrescritor prescritor = null;

            using (cursor)
            {
                if (cursor.Proximo())
                {
                    prescritor = ObtenhaBMO(cursor);
                    return prescritor;
                }
            }

            return prescritor;
        }

        /// <summary>
        /// Consultar Prescritor
        /// </summary>
        /// <param name="medico">Prescritor</param>
        /// <returns>Objeto de prescritor completo</returns>
        public IPrescritor Consultar(IPrescritor medico)
        {
            return Consultar(medico.Codigo);
        }

        /// <summary>
        /// Altera o Prescritor
        /// </summary>
        public IPrescritor Alterar(IPrescritor Prescritor)
        {
            // Decides between insert and update of the person by whether the stored code exists,
            // then writes the possibly new code into codigopessoa.
            SalvarPessoa(Prescritor);

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE medico SET codigopessoa = " + Prescritor.Pessoa.Codigo);
            strBuilder.Append(", registro = '" + EscapeSql(Prescritor.RegOrgao) + "', especialidade = '" + EscapeSql(Prescritor.Especialidade));
            strBuilder.Append("', estabelescimento = '" + EscapeSql(Prescritor.Estabeleciemnto) + "'");
            strBuilder.Append(" WHERE codigo = " + Prescritor.Codigo);
            ObtenhaComando(strBuilder.ToString()).Execute();

            AtualizarClinicasPrescritor(Prescritor);

            return Prescritor;
        }

        /// <summary>
        /// Exclui o prescritor do banco de dados
        /// </summary>
        public bool Excluir(IPrescritor Prescritor)
        {
            // A prescriber referenced by any receita row is never deleted; clinic links are
            // removed first so no clinicamedico row is left pointing at the deleted medico.
            if (ExisteAssociacao(Prescritor))
            {
                return false;
            }

            ExcluirClinicasPrescritor(Prescritor);

            string strSelect = "DELETE FROM medico WHERE codigo = " + Prescritor.Codigo;
            ObtenhaComando(strSelect).Execute();

            return true;
        }
        
        /// <summary>
        /// Obtém lista de Prescritor pelo código a partir do banco de dados
        /// </summary>
        /// <returns>Retorna a lista de Prescritor</returns>
        public IList<IPrescritor> ObtenhaPrescritors(params object[] args)
        {
            IList<IPrescritor> medicos = new List<IPrescritor>();

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT m.codigo, m.codigopessoa, m.registro, m.especialidade, m.estabelescimento ");
            strBuilder.Append("FROM medico m");

            // args[0] is the search value and args[1] the EFiltrosPesquisa filter; fewer than two
            // arguments throws. Any filter other than Codigo or Nome searches by specialty.
            if (args[1].Equals(EFiltrosPesquisa.Codigo))
            {
                long nCodigo;
                // A value that does not parse leaves nCodigo at 0, so the query runs with codigo =
                // 0 instead of failing.
                long.TryParse(args[0].ToString(), out nCodigo);
                strBuilder.Append(" WHERE m.codigo = " + nCodigo);
            }
            else if (args[1].Equals(EFiltrosPesquisa.Nome))
            {
                string nome = args[0].ToString();
                strBuilder.Append(" INNER JOIN pessoa p ON p.codigo = m.codigopessoa");
                // Prefix match: "Ana" finds names starting with Ana. A % or _ typed by the user
                // still acts as a wildcard.
                strBuilder.Append(" WHERE p.nome LIKE '" + EscapeSql(nome) + "%'");
            }
            else
            {
                string especialidade = args[0].ToString();
                strBuilder.Append(" WHERE m.especialidade LIKE '" + EscapeSql(especialidade) + "%'");
            }
            
            // Reads through a disconnected cursor with the argument 100.
            using (ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursorDesconectado(100))
            {
                // Turns off clinic loading in ObtenhaBMO for the search rows; the flag is set on
                // the instance and restored afterwards, so later Consultar calls load clinics.
                var lazyLoadAnterior = UsarLazyLoad;
                UsarLazyLoad = true;
                try
                {
                    while (cursor.Proximo())
                    {
                        IPrescritor medico = ObtenhaBMO(cursor);
                        medicos.Add(medico);
                    }
                }
                finally
                {
                    UsarLazyLoad = lazyLoadAnterior;
                }
            }

            return medicos;
        }

        /// <summary>
        /// Salva os dados da pessoa no banco de dados
        /// </summary>
        /// <param name="medico">Prescritor</param>
        private void SalvarPessoa(IPrescritor medico)
        {
            IFachadaPessoa fachadaPessoa = CriadorFachadaPessoa.CrieFachadaPessoa();
            IPessoa pessoa = fachadaPessoa.ObtenhaPessoa(medico.Pessoa.Codigo);

            // A missing person, or one with code 0, is inserted; otherwise the stored person is
            // updated with the incoming data.
            if (pessoa == null || pessoa.Codigo == 0)
            {
                medico.Pessoa = fachadaPessoa.SalvarPessoa(medico.Pessoa);
            }
            else
            {
                medico.Pessoa = fachadaPessoa.AlterarPessoa(medico.Pessoa);
            }
        }

        #region Métodos Privados

        /// <summary>
        /// Obtem o objeto a partir do DataReader
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>Objeto de médico verdadeira</returns>
        private IPrescritor ObtenhaBMO(ICursor dr)
        {
            IPrescritor medico = CriadorPapeisPessoa.CriePrescritor();
            medico.Codigo = dr.ObtenhaLongo("codigo");
            medico.Especialidade = dr.ObtenhaString("especialidade");
            medico.Estabeleciemnto = dr.ObtenhaString("estabelescimento");
            medico.RegOrgao = dr.ObtenhaString("registro");

            // Person data comes from the person facade by code, one lookup per row.
            medico.Pessoa = ObtenhaPessoa(dr.ObtenhaLongo("codigopessoa"));

            if (!UsarLazyLoad)
            {
                medico.Clinicas = this.GetMapeadorClinica().ObtenhaClinicas(medico);
            }

            return medico;
        }

        /// <summary>
        /// Obtém a pessoa a partir do código
        /// </summary>
        /// <param name="codigo">Código da pessoa</param>
        /// <returns>Pessoa com dados completos</returns>
        private IPessoa ObtenhaPessoa(long codigo)
        {
            return CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(codigo);
        }

        /// <summary>
        /// Verifica se existe associação de médico com receita verdadeira
        /// </summary>
        /// <param name="medico">Médico</param>
        /// <returns>Indica se está sendo utilizado</returns>
        private bool ExisteAssociacao(IPrescritor medico)
        {
            string strSelect = "SELECT COUNT(codigomedico) AS count FROM receita WHERE codigomedico = " + medico.Codigo;
            using (ICursor cursor = ObtenhaComando(strSelect).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    return (cursor.ObtenhaLongo("count") > 0);
                }
            }

            return false;
        }

        /// <summary>
        /// Obtém o maior código existente
        /// </summary>
        /// <returns>O maior código existente</returns>
        private long ObtenhaUltimoCodigo(long codigoPessoa)
        {
            string strSelect = "SELECT MAX(codigo) AS maxcod FROM medico WHERE codigopessoa = " + codigoPessoa;

            using (ICursor cursor = ObtenhaComando(strSelect).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    return cursor.ObtenhaLongo("maxcod");
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Exclui os vínculos das clinicas com o prescritor
        /// </summary>
        /// <param name="medico">Prescritor</param>
        private void ExcluirClinicasPrescritor(IPrescritor medico)
        {
            string strSelect = "DELETE FROM clinicamedico WHERE codigomedico = " + medico.Codigo;
            ObtenhaComando(strSelect).Execute();
        }

        /// <summary>
        /// Atualiza os vínculos das clinicas com o prescritor
        /// </summary>
        /// <param name="medico">Prescritor</param>
        private void AtualizarClinicasPrescritor(IPrescritor medico)
        {
            // A null clinic list leaves the existing links untouched, while an empty list removes
            // all of them.
            if (medico.Clinicas == null)
            {
                return;
            }

            // Links are replaced wholesale: all rows for this prescriber are deleted and the
            // current list reinserted, so duplicate clinics in the list produce duplicate rows.
            string strSelect = "DELETE FROM clinicamedico WHERE codigomedico = " + medico.Codigo;
            ObtenhaComando(strSelect).Execute();

            foreach (IClinica clinica in medico.Clinicas)
            {
                strSelect = "INSERT INTO clinicamedico (codigomedico, codigoclinica) VALUES (" + medico.Codigo + ", " +
                            clinica.Codigo + ")";

                ObtenhaComando(strSelect).Execute();
            }
        }

        /// <summary>
        /// Obtém o mapeador de clínica
        /// </summary>
        /// <returns>Objeto do mapeador de clínica</returns>
        private IMapeadorClinica GetMapeadorClinica()
        {
            return CriadorMapeadorAtributosPessoa.CrieMapeadorClinica();
        }

        /// <summary>
        /// Escapa aspas simples de um valor texto para uso em SQL
        /// </summary>
        /// <param name="valor">Valor texto</param>
        /// <returns>Valor com aspas escapadas</returns>
        private static string EscapeSql(string valor)
        {
            // Null stays null; the callers concatenate it into a literal as empty text.
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion
    }
}
