namespace JalreDex.FachadaPersistencia.Mapeadores
{
    using SabreFramework.Persistencia.ConexaoBancoDados;
    using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
    using JalreDex.PrototipoCriador.Criadores.DominioProblema;
    using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
    using System.Collections.Generic;
    using System.Text;
    using SabreFramework.Persistencia;
    using SabreFramework.Persistencia.Interfaces;

    /// <summary>
    /// Maps attribute categories to the categoriaatributo table; attributes refer to a category
    /// through atributo.codigotipo.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorCategoriaAtributos))]
    public class MapeadorCategoriaAtributo : MapeadorAbstrato, IMapeadorCategoriaAtributos 
    {
        /// <summary>
        /// Inicia a instância
        /// </summary>
        protected override void iniciar()
        {
        }

        /// <summary>
        /// Salva a categoria de Atributos
        /// </summary>
        public ICategoriaAtributos SalvarCategoria(ICategoriaAtributos categoria)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("INSERT INTO categoriaatributo (descricao) values ('");
            strBuilder.Append(EscapeSql(categoria.Descricao) + "') RETURNING codigo");

            categoria.Codigo = System.Convert.ToInt64(ObtenhaComando(strBuilder.ToString()).ObtenhaValorUnico());
            return categoria;
        }

        /// <summary>
        /// Altera a caterogia de atributos
        /// </summary>
        public ICategoriaAtributos AlterarCategoria(ICategoriaAtributos categoria)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("UPDATE categoriaatributo SET descricao = '" + EscapeSql(categoria.Descricao));
            strBuilder.Append("' WHERE codigo = " + categoria.Codigo);

            ObtenhaComando(strBuilder.ToString()).Execute();

            return categoria;
        }

        /// <summary>
        /// Consulta caterogia de atributos
        /// </summary>
        public ICategoriaAtributos ConsultaCategoria(long codigo)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("SELECT codigo, descricao FROM categoriaatributo ");
            strBuilder.Append("WHERE codigo = " + codigo);
            ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursor();
            ICategoriaAtributos categoria = null;

            using (cursor)
            {
                if (cursor.Proximo())
                {
                    categoria = ObtenhaBMO(cursor);

                    return categoria;
                }
            }

            return categoria;
        }

        /// <summary>
        /// Exclui caterogia de atributos
        /// </summary>
        public bool ExcluirCategoria(ICategoriaAtributos categoria)
        {
            // Returns false and deletes nothing while the category is still in use; in use here
            // means some attribute belongs to the category.
            if (ExisteAssociacao(categoria))
            {
                return false;
            }

            string strSelect = "DELETE FROM categoriaatributo WHERE codigo = " + categoria.Codigo;
            ObtenhaComando(strSelect).Execute();

            return true;
        }

        /// <summary>
        /// Obtém a lista de categorias de atributos
        /// </summary>
        public List<ICategoriaAtributos> ObtemListaCategoriaAtributos()
        {
            List<ICategoriaAtributos> categorias = new List<ICategoriaAtributos>();

            StringBuilder strBuilder = new StringBuilder();
            // Newest categories come first, assuming codes only grow.
            strBuilder.Append("SELECT codigo, descricao FROM categoriaatributo ORDER BY codigo DESC");

            using (ICursor cursor = ObtenhaComando(strBuilder.ToString()).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    ICategoriaAtributos categoria = ObtenhaBMO(cursor);

                    categorias.Add(categoria);
                }
            }

            return categorias;
        }

        #region Métodos Privados

        /// <summary>
        /// Obtem o objeto a partir do DataReader
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <returns>Objeto de categoriaatributos verdadeira</returns>
        private ICategoriaAtributos ObtenhaBMO(ICursor dr)
        {
            ICategoriaAtributos categoria = CriadorAtributosPaciente.CrieCategoriaAtributo();
            categoria.Codigo = dr.ObtenhaLongo("codigo");
            categoria.Descricao = dr.ObtenhaString("descricao");

            return categoria;
        }

        /// <summary>
        /// Verifica se existe associação de categoria com atributos
        /// </summary>
        /// <param name="categoria">Categoria</param>
        /// <returns>Indica se está sendo utilizado</returns>
        private bool ExisteAssociacao(ICategoriaAtributos categoria)
        {
            // Any attribute that belongs to the category blocks deletion, since the DELETE below
            // removes only the category row.
            string strSelect = "SELECT COUNT(codigotipo) AS count FROM atributo " + 
                               "WHERE codigotipo = " + categoria.Codigo;
            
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
        /// Escapa aspas simples de um valor texto para uso em SQL
        /// </summary>
        /// <param name="valor">Valor texto</param>
        /// <returns>Valor com aspas escapadas</returns>
        private static string EscapeSql(string valor)
        {
            // Doubles single quotes so the text can sit inside a SQL string literal.
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion
    }
}
