namespace JalreDex.FachadaPersistencia.Mapeadores
{
    using SabreFramework.Enumeradores;
    using SabreFramework.Persistencia.ConexaoBancoDados;
    using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
    using JalreDex.PrototipoCriador.Criadores.DominioProblema;
    using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
    using JalreDex.PrototipoCriador.Uteis.Enumeradores;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SabreFramework.Persistencia;
    using SabreFramework.Persistencia.Interfaces;
    using JalreDex.FachadaPersistencia.Mapeadores.Criadores;

    /// <summary>
    /// Maps attributes to the atributo table; codigotipo holds the category code and tipoatributo
    /// the type id stored as text.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorAtributo))]
    public class MapeadorAtributo : MapeadorAbstrato, IMapeadorAtributo
    {
        /// <summary>
        /// Inicia a instância
        /// </summary>
        protected override void iniciar()
        {
        }

        /// <summary>
        /// Salva o atributo no banco de dados
        /// </summary>
        /// <returns>Objeto com código</returns>
        public IAtributo SalvarAtributo(IAtributo Atributo)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO atributo (descricao, tipoatributo, codigotipo) values ('");
            strBuilder.Append(EscapeSql(Atributo.Descricao) + "', '");
            strBuilder.Append(Atributo.TipoAtributo.Id + "', ");
            strBuilder.Append(Atributo.Categoria.Codigo + ")");
            strBuilder.Append(" RETURNING codigo");
            Atributo.Codigo = Convert.ToInt64(ObtenhaComando(strBuilder.ToString()).ObtenhaValorUnico());

            return Atributo;
        }

        /// <summary>
        /// Altera as informações do atributo
        /// </summary>
        /// <returns>Retorna o objeto pesquisado</returns>
        public IAtributo AlterarAtributo(IAtributo Atributo)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE atributo SET descricao = '" + EscapeSql(Atributo.Descricao) + "', ");
            strBuilder.Append("tipoatributo = '" + Atributo.TipoAtributo.Id + "', codigotipo = ");
            strBuilder.Append(Atributo.Categoria.Codigo + " WHERE codigo = " + Atributo.Codigo);
            ObtenhaComando(strBuilder.ToString()).Execute();

            return Atributo;
        }

        /// <summary>
        /// Pesquisa o atributo a partir do código
        /// </summary>
        /// <param name="codAtributo">Código do atributo</param>
        /// <returns>Objeto listado pelo código</returns>
        public IAtributo ConsultaAtributo(long codAtributo)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT codigo, descricao, tipoatributo, codigotipo FROM atributo ");
            strBuilder.Append("WHERE codigo = " + codAtributo);

            ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursor();

            IAtributo atributo = null;

            using (cursor)
            {
                if (cursor.Proximo())
                {
                    atributo = ObtenhaBMO(cursor);

                    return atributo;
                }
            }

            return atributo;
        }

        /// <summary>
        /// Exclui o atributo do banco de dados
        /// </summary>
        public bool ExcluirAtributo(IAtributo Atributo)
        {
            // Deletion is refused while any atributopaciente row still points at this attribute;
            // false means nothing was removed.
            if (ExisteAssociacao(Atributo))
            {
                return false;
            }

            string strSelect = "DELETE FROM atributo WHERE codigo = " + Atributo.Codigo;
            ObtenhaComando(strSelect).Execute();

            return true;
        }

        /// <summary>
        /// Exclui uma lista de atributo do banco de dados
        /// </summary>
        public bool ExcluirAtributos(IList<IAtributo> Atributos)
        {
            // Every attribute is checked before anything is deleted, so one attribute in use
            // blocks the whole batch and no row is removed.
            foreach (IAtributo atributo in Atributos)
            {
                if (ExisteAssociacao(atributo))
                {
                    return false;
                }
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("DELETE FROM atributo WHERE codigo IN (");

            foreach (IAtributo atributo in Atributos)
            {
                strBuilder.Append(atributo.Codigo + ", ");
            }

            // Drops the trailing ", " left by the loop, e.g. "IN (3, 7, " becomes "IN (3, 7". An
            // empty list would instead cut into "IN (" itself and produce invalid SQL.
            strBuilder.Remove(strBuilder.Length - 2, 2);

            strBuilder.Append(")");

            ObtenhaComando(strBuilder.ToString()).Execute();

            return true;
        }

        /// <summary>
        /// Obtém uma lista de atributos a partir da categoria
        /// </summary>
        /// <param name="categoria">Categoria do atributo</param>
        /// <returns>Retorna a lista de atributos</returns>
        public IList<IAtributo> ObtemListaAtributos(ICategoriaAtributos categoria)
        {
            // A null category yields an empty list rather than a query.
            if (categoria == null)
            {
                return new List<IAtributo>();
            }

            IList<IAtributo> atributos = new List<IAtributo>();

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT codigo, descricao, tipoatributo, codigotipo FROM atributo ");
            strBuilder.Append("WHERE codigotipo = " + categoria.Codigo);

            using (ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    IAtributo atributo = ObtenhaBMO(cursor);

                    atributos.Add(atributo);
                }
            }

            return atributos;
        }

        /// <summary>
        /// Obtém a lista de atributos
        /// </summary>
        public IList<IAtributo> ObtemListaAtributos()
        {
            IList<IAtributo> atributos = new List<IAtributo>();
            
            string strSelect = "SELECT codigo, descricao, tipoatributo, codigotipo FROM atributo";

            using (ICursor cursor = ObtenhaComando(strSelect).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    IAtributo atributo = ObtenhaBMO(cursor);

                    atributos.Add(atributo);
                }
            }

            return atributos;
        }

        #region Métodos Privados

        /// <summary>
        /// Obtem o objeto a partir do DataReader
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>Objeto de atributo verdadeira</returns>
        private IAtributo ObtenhaBMO(ICursor dr)
        {
            IAtributo atributo = CriadorAtributosPaciente.CrieAtributo();
            atributo.Codigo = dr.ObtenhaLongo("codigo");
            atributo.Descricao = dr.ObtenhaString("descricao");
            // Each row loads its category with a separate query through the category mapper, so a
            // list of n attributes issues n extra lookups.
            atributo.Categoria = this.ObtenhaCategoriaAtributo(dr.ObtenhaLongo("codigotipo"));
            // The stored text of tipoatributo must match an ETipoAtributo item, since it is
            // resolved back through ObtenhaItem.
            atributo.TipoAtributo = 
                EnumeradorAbstrato<ETipoAtributo>.ObtenhaItem(dr.ObtenhaString("tipoatributo"));

            return atributo;
        }

        /// <summary>
        /// Obtém a categoria de atributos
        /// </summary>
        /// <returns>Objeto de categoria de atributos</returns>
        private ICategoriaAtributos ObtenhaCategoriaAtributo(long codigo)
        {
            return 
                CriadorMapeadoresReceituarioOptico.CrieMapeadorCategoriaAtributo().ConsultaCategoria(codigo);
        }

        /// <summary>
        /// Verifica se existe associação de atributo com atributo verdadeiro
        /// </summary>
        /// <param name="atributo">Atributo</param>
        /// <returns>Indica se está sendo utilizado</returns>
        private bool ExisteAssociacao(IAtributo atributo)
        {
            string strSelect = "SELECT COUNT(codigoatributo) AS count FROM atributopaciente WHERE codigoatributo = " + atributo.Codigo;

            using (ICursor cursor = ObtenhaComando(strSelect).ObtenhaCursor())
            {
                if (cursor.Proximo())
                {
                    // COUNT always returns one row, so the fallback false below is reached only if
                    // the cursor yields nothing.
                    return (cursor.ObtenhaLongo("count") > 0);
                }
            }

            return false;
        }

        /// <summary>
        /// Escapa aspas simples de um valor texto para uso em SQL
        /// </summary>
        /// <param name="valor">Valor texto</param>
        /// <returns>Valor com aspas escapadas</returns>
        private static string EscapeSql(string valor)
        {
            // Doubling single quotes keeps a description such as O'Brien from ending the SQL
            // literal early, e.g. O'Brien becomes O''Brien.
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion
    }
}
