/*
 * Reads and writes technical-responsible records in table responsaveltecnico by building SQL text
 * and running it through the inherited ObtenhaComando. Salvar and Alterar first persist the linked
 * person through the person facade, so Pessoa.Codigo is current before it is written into the row;
 * Salvar then reads back the new key. Every read turns a cursor row into an object through
 * ObtenhaBMO, which loads the person and the credential through their facades. Excluir refuses
 * when acceptance or opening/closing term rows still reference the record. Text goes through
 * ObtenhaTextoToBD and dates through ObtenhaDataToBD before concatenation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Seguranca.Interfaces;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorResponsavelTecnico))]
    public class MapeadorResponsavelTecnico : MapeadorAbstrato, IMapeadorResponsavelTecnico
    {
        protected override void iniciar()
        {
        }
        public IResponsavelTecnico Consultar(IResponsavelTecnico responsavelTecnico)
        {
            // Only the Codigo of the argument is used; a fresh object is loaded from the table,
            // and the other values passed in play no part.
            return this.Consultar(responsavelTecnico.Codigo);
        }
        public IResponsavelTecnico Consultar(long codResponsavelTecnico)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT codigo, codigopessoa, registro, codigousuario, vinculoempresa, nivelformacao, ");
            strSql.Append("dtiniciovigencia, dtfimvigencia, imagemassinatura ");
            strSql.Append("FROM responsaveltecnico ");
            // The code is a long, so concatenation yields only digits here.
            strSql.Append("WHERE codigo = " + codResponsavelTecnico);

            ICursor dr = this.ObtenhaComando(strSql.ToString()).ObtenhaCursor();

            IResponsavelTecnico item = null;
            try
            {
                // Only the first row is read; when no row matches, item stays null and null is
                // returned after the finally disposes the cursor.
                if (dr.Proximo())
                {
                    item = this.ObtenhaBMO(dr);
                    return item;
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return item;

        }
        public IResponsavelTecnico Salvar(IResponsavelTecnico responsavelTecnico)
        {
            // This must run before the INSERT: SalvarPessoa replaces Pessoa with the facade's
            // returned person, so a newly created person has its code before the row references
            // it.
            this.SalvarPessoa(responsavelTecnico);

            StringBuilder strSql = new StringBuilder();
            // Values follow the column list order. Text values sit inside quotes written here,
            // while dates are appended bare because ObtenhaDataToBD already returns either a
            // quoted literal or NULL.
            strSql.Append("INSERT INTO responsaveltecnico (codigopessoa, registro, codigousuario, vinculoempresa, ");
            strSql.Append("nivelformacao, dtiniciovigencia, dtfimvigencia, imagemassinatura) values (");
            strSql.Append(responsavelTecnico.Pessoa.Codigo);
            strSql.Append(", '");
            strSql.Append(this.ObtenhaTextoToBD(responsavelTecnico.RegOrgao));
            strSql.Append("', ");
            strSql.Append(responsavelTecnico.Credencial.Codigo);
            strSql.Append(", ");
            // Enumerated items are stored by Identificador; ObtenhaBMO reverses this with
            // ObtenhaShort and ObtenhaItem.
            strSql.Append(responsavelTecnico.VinculoEmpresa.Identificador);
            strSql.Append(", ");
            strSql.Append(responsavelTecnico.NivelFormacao.Identificador + ", ");
            strSql.Append(this.ObtenhaDataToBD(responsavelTecnico.DataInicialVigencia));
            strSql.Append(", ");
            strSql.Append(this.ObtenhaDataToBD(responsavelTecnico.DataFinalVigencia));
            strSql.Append(", '");
            // A null signature makes ObtenhaTextoToBD return null, which StringBuilder.Append adds
            // as nothing, so the column receives an empty string literal.
            strSql.Append(this.ObtenhaTextoToBD(responsavelTecnico.ImagemAssinatura));
            strSql.Append("')");

            this.ObtenhaComando(strSql.ToString()).Execute();
            // The new key is taken as the highest codigo among this person's rows. For example, if
            // person 7 now has rows 3 and 12, the record gets 12.
            responsavelTecnico.Codigo = this.ObtenhaUltimoCodigo(responsavelTecnico.Pessoa.Codigo);

            return responsavelTecnico;
        }
        public IResponsavelTecnico Alterar(IResponsavelTecnico responsavelTecnico)
        {
            // Alterar also goes through SalvarPessoa, so a person the facade cannot find by code
            // is inserted instead of updated.
            this.SalvarPessoa(responsavelTecnico);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE responsaveltecnico SET codigopessoa = " + responsavelTecnico.Pessoa.Codigo);
            strSql.Append(", registro = '");
            strSql.Append(this.ObtenhaTextoToBD(responsavelTecnico.RegOrgao));
            strSql.Append("', codigousuario = ");
            strSql.Append(responsavelTecnico.Credencial.Codigo);
            strSql.Append(", vinculoempresa = " + responsavelTecnico.VinculoEmpresa.Identificador);
            strSql.Append(", nivelformacao = " + responsavelTecnico.NivelFormacao.Identificador);
            strSql.Append(", dtiniciovigencia = " + this.ObtenhaDataToBD(responsavelTecnico.DataInicialVigencia));
            strSql.Append(", dtfimvigencia = " + this.ObtenhaDataToBD(responsavelTecnico.DataFinalVigencia));
            strSql.Append(", imagemassinatura = '" + this.ObtenhaTextoToBD(responsavelTecnico.ImagemAssinatura) + "'");
            // The row is chosen by responsavelTecnico.Codigo, so the object must carry the code
            // obtained from Salvar or a query.
            strSql.Append(" WHERE codigo = " + responsavelTecnico.Codigo);

            this.ObtenhaComando(strSql.ToString()).Execute();

            return responsavelTecnico;
        }
        public bool Excluir(IResponsavelTecnico responsavelTecnico)
        {
            // When any reference exists, nothing is deleted and false tells the caller so.
            if (this.ExisteAssociacao(responsavelTecnico))
                return false;

            string strSql = "DELETE FROM responsaveltecnico WHERE codigo = " + responsavelTecnico.Codigo;

            this.ObtenhaComando(strSql).Execute();
            return true;
        }
        public IList<IResponsavelTecnico> ObtenhaResponsaveisTecnicos(params object[] args)
        {
            IList<IResponsavelTecnico> responsaveis = new List<IResponsavelTecnico>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT r.codigo, r.codigopessoa, r.registro, r.codigousuario, r.vinculoempresa, r.nivelformacao, ");
            strSql.Append("r.dtiniciovigencia, r.dtfimvigencia, r.imagemassinatura ");
            strSql.Append("FROM responsaveltecnico r");

            // args[0] is the search value and args[1] the filter kind; fewer than two elements
            // throws IndexOutOfRangeException.
            if (args[1].Equals(EFiltrosPesquisa.Codigo))
            {
                long codigo;
                // The parse result is ignored, so text such as "abc" leaves codigo at 0 and the
                // query looks for codigo = 0.
                long.TryParse(args[0].ToString(), out codigo);

                strSql.Append(" WHERE r.codigo = " + codigo);
            }
            else
            {
                // Any filter other than Codigo is a name search: it joins pessoa, restricts
                // tipopessoa = 1 and prefix-matches the name, so "Ana" becomes LIKE 'Ana%'.
                string nome = this.ObtenhaTextoToBD(args[0].ToString());
                strSql.Append(" INNER JOIN pessoa p ON p.codigo = r.codigopessoa");
                strSql.Append(" WHERE p.tipopessoa = 1 AND p.nome LIKE '" + nome + "%'");
            }

            ICursor dr = this.ObtenhaComando(strSql.ToString()).ObtenhaCursorDesconectado(100);
            // The flag is set on the mapper instance before rows are built and is not reset in
            // this method.
            this.UsarLazyLoad = true;

            try
            {
                while (dr.Proximo())
                {
                    IResponsavelTecnico responsavel = ObtenhaBMO(dr);
                    responsaveis.Add(responsavel);
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }

            return responsaveis;

        }
        public IResponsavelTecnico ObtenhaResponsavelTecnicoVigente()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT codigo, codigopessoa, registro, codigousuario, vinculoempresa, nivelformacao, ");
            strSql.Append("dtiniciovigencia, dtfimvigencia, imagemassinatura ");
            strSql.Append("FROM responsaveltecnico ");
            // Today's date, in yyyy-MM-dd form, must fall inclusively within the validity range. A
            // NULL end date, which ObtenhaDataToBD writes for DateTime.MinValue, makes BETWEEN
            // unknown, so such rows never match. With no ORDER BY, overlapping ranges return
            // whichever row the database yields first.
            strSql.Append("WHERE '").Append(DateTime.Now.ToString("yyyy-MM-dd")).Append("' BETWEEN dtiniciovigencia AND dtfimvigencia");

            // The using block disposes the cursor even on the early return inside it.
            using (ICursor dr = this.ObtenhaComando(strSql.ToString()).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    IResponsavelTecnico responsavelTecnico = ObtenhaBMO(dr);
                    return responsavelTecnico;
                }
            }

            return null;
        }

        #region Metodos Privados
        private void SalvarPessoa(IResponsavelTecnico responsavelTecnico)
        {
            IFachadaPessoa fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            IPessoa pessoa = fachada.ObtenhaPessoa(responsavelTecnico.Pessoa.Codigo);

            // A null result or code 0 means the person is new and is saved; otherwise it is
            // altered. Either way, Pessoa is replaced by the object the facade returns.
            if (pessoa == null || pessoa.Codigo == 0)
            {
                responsavelTecnico.Pessoa = fachada.SalvarPessoa(responsavelTecnico.Pessoa);
            }
            else
            {
                responsavelTecnico.Pessoa = fachada.AlterarPessoa(responsavelTecnico.Pessoa);
            }
        }
        /// <summary>
        /// Returns 0 only when the cursor yields no row at all.
        /// </summary>
        private long ObtenhaUltimoCodigo(long codigoPessoa)
        {
            string strSql = "SELECT MAX(codigo) AS maxcod FROM responsaveltecnico WHERE codigopessoa = " + codigoPessoa;

            using (ICursor dr = this.ObtenhaComando(strSql).ObtenhaCursor())
            {
                if (dr.Proximo())
                {
                    return dr.ObtenhaLongo("maxcod");
                }
            }
            return 0;
        }
        private string ObtenhaDataToBD(DateTime? data)
        {
            // DateTime.MinValue is the marker for "no date" and becomes an unquoted NULL. Any
            // other value becomes a quoted yyyy-MM-dd literal, so callers append it without adding
            // quotes.
            if (data.Equals(DateTime.MinValue))
                return "NULL";
            else
                return "'" + data.Value.ToString("yyyy-MM-dd") + "'";
        }
        private string ObtenhaTextoToBD(string texto)
        {
            // Single quotes are doubled so the text can sit inside a '...' literal, for example
            // it's becomes it''s. Null passes through as null, which concatenation treats as
            // empty.
            if (texto == null)
                return null;
            else
                return texto.Replace("'", "''");
        }

        private IResponsavelTecnico ObtenhaBMO(ICursor dr)
        {
            // Each row triggers separate person and credential lookups through their facades, so a
            // list of n rows costs n of each.
            IResponsavelTecnico item = CriadorPapeisPessoa.CrieResponsavelTecnico();
            item.Codigo = dr.ObtenhaLongo("codigo");
            item.Pessoa = this.ObtenhaPessoa(dr.ObtenhaLongo("codigopessoa"));

            item.RegOrgao = dr.ObtenhaString("registro");
            item.Credencial = this.ObtenhaCredencial(dr.ObtenhaLongo("codigousuario"));
            item.VinculoEmpresa = EnumeradorAbstrato<EVinculoResponsavelTecnico>.ObtenhaItem(dr.ObtenhaShort("vinculoempresa"));
            item.NivelFormacao = EnumeradorAbstrato<ENivelFormacaoResponsavelTecnico>.ObtenhaItem(dr.ObtenhaShort("nivelformacao"));
            item.DataInicialVigencia = dr.ObtenhaData("dtiniciovigencia");
            item.DataFinalVigencia = dr.ObtenhaData("dtfimvigencia");

            item.ImagemAssinatura = dr.ObtenhaString("imagemassinatura");

            return item;
        }
        private IPessoa ObtenhaPessoa(long codigo)
        {
            IFachadaPessoa fachada = CriadorFachadaPessoa.CrieFachadaPessoa();
            return fachada.ObtenhaPessoa(codigo);
        }
        private ICredencial ObtenhaCredencial(long codigo)
        {
            return CriadorFachadaCredencial.Crie().ObtenhaCredencial(codigo);
        }
        private bool ExisteAssociacao(IResponsavelTecnico responsavelTecnico)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts references in both tables and sums them through UNION ALL. For example, 2
            // acceptances and 0 terms give 2, so the result is true.
            strSql.Append("SELECT SUM(contagem) AS count FROM(");
            strSql.Append("SELECT COUNT(codigoresponsaveltecnico) AS contagem FROM ordemservicoaceiteresponsaveltecnico WHERE codigoresponsaveltecnico = " + responsavelTecnico.Codigo);
            strSql.Append(" UNION ALL ");
            strSql.Append("SELECT COUNT(codigoresponsaveltecnico) AS contagem FROM termoaberturaencerramento WHERE codigoresponsaveltecnico = " + responsavelTecnico.Codigo + ") AS contagem");
            using (ICursor dr = this.ObtenhaComando(strSql.ToString()).ObtenhaCursor())
            {
                if(dr.Proximo())
                    return dr.ObtenhaLongo("count") > 0;
            }
            return false;
        }
        #endregion Metodos Privados
    }
}
