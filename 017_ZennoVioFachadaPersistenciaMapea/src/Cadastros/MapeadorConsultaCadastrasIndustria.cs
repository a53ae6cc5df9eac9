/*
 * Builds one SELECT statement for an industry lookup screen, runs it, and turns each row into a
 * RetornoConsulta. The query kind in the filter decides the table, the column list, the column
 * searched, and whether inactive rows are hidden. The search value and its comparison come from
 * the filter's data type and criterion. ConsultarCadastros calls ObterConsulta, which joins the
 * fragments from the Obter* helpers into a single SQL string. The read loop then asks for the
 * alias names (codigo, nome, sigla, codigo_eng) set up in ObterCamposConsulta, so those helpers
 * and the loop have to change together.
 */
using System;
using System.Collections.Generic;
using SabreFramework.Persistencia.ConexaoBancoDados;
using ZennoVio.Utilitarios;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Mapper with no state of its own. Each call builds its SQL from the FiltrosConsulta it is
    /// given and asks the MapeadorAbstrato base for the command and cursor.
    /// </summary>
    public class MapeadorConsultaCadastrasIndustria : MapeadorAbstrato
    {
        #region [Consulta Todos Cadastros]

        /// <summary>
        /// Returns one entry per row the query returns, in cursor order, or an empty list when
        /// nothing matches. The switch on eConsulta must match the aliases ObterCamposConsulta
        /// selected for that kind, because each ObtenhaString call reads a column by its alias
        /// name.
        /// </summary>
        public List<RetornoConsulta> ConsultarCadastros(FiltrosConsulta filtro)
        {
            List<RetornoConsulta> Lista = new List<RetornoConsulta>();

            string Comando = ObterConsulta(filtro);

            // The complete SQL text goes to the base mapper's command, and the rows are read one
            // by one through its cursor until Proximo reports no more.
            var Cursor = base.ObtenhaComando(Comando).ObtenhaCursor();

            while (Cursor.Proximo())
            {
                RetornoConsulta registro = new RetornoConsulta();

                switch (filtro.eConsulta)
                {
                    // Units are the only kind that also selects a third column, aliased sigla,
                    // which goes into Adicional_1.
                    case EConsultaIndustria.Unidades:

                        registro.Codigo = Cursor.ObtenhaString("codigo");
                        registro.Nome = Cursor.ObtenhaString("nome");
                        registro.Adicional_1 = Cursor.ObtenhaString("sigla");

                        break;

                    // These product-table kinds select only codigo and nome. ProdutoUsinagem also
                    // uses the produto table but has no case here, so it reaches the default
                    // branch, which reads the same two columns.
                    case EConsultaIndustria.Produtos:
                    case EConsultaIndustria.MateriasPrimas:
                    case EConsultaIndustria.ProdutoEtiqueta:
                    case EConsultaIndustria.PesoVazioLocacao:

                        registro.Codigo = Cursor.ObtenhaString("codigo");
                        registro.Nome = Cursor.ObtenhaString("nome");

                        break;

                    // For engineering rows the engineering record's key (codigo_eng) becomes
                    // Codigo. The joined product's code is kept in Adicional_1 so both identifiers
                    // are available.
                    case EConsultaIndustria.Engenharia:

                        registro.Codigo = Cursor.ObtenhaString("codigo_eng");
                        registro.Adicional_1 = Cursor.ObtenhaString("codigo");
                        registro.Nome = Cursor.ObtenhaString("nome");

                        break;
                    // Every other kind aliases its columns as codigo and nome in
                    // ObterCamposConsulta, so this branch reads the same names as the product
                    // branch.
                    default:

                        registro.Codigo = Cursor.ObtenhaString("codigo");
                        registro.Nome = Cursor.ObtenhaString("nome");

                        break;
                }

                Lista.Add(registro);
            }

            return Lista;
        }

        #endregion

        #region [Obtem Consulta]
        /// <summary>
        /// Assembles the statement in a fixed order: column list, table, searched column, operator
        /// and value, FiltroAdicional, then the inactive filter. Example for Produtos, field
        /// "Código", Decimal, IgualA, value "15": "SELECT (codigo) as codigo, (descricao) as nome
        /// FROM produto WHERE codigo  = 15 AND inativo = 0 ".
        /// </summary>
        private string ObterConsulta(FiltrosConsulta filtro)
        {
            System.Text.StringBuilder SB = new System.Text.StringBuilder();

            string Tabela = ObterTabela(filtro.eConsulta);
            string Campos = ObterCamposConsulta(filtro);
            string Campo = ObterCampoFiltro(filtro);
            string Condicao = ObterCriterioComCondicao(filtro);
            string FiltroInativo = ObterFiltroInativos(filtro);

            // FiltroAdicional is appended straight after the value with no separator, so it must
            // carry its own leading connector, such as " AND ...". A null value passes this test,
            // but appending null adds nothing.
            if (filtro.FiltroAdicional != "")
                Condicao += filtro.FiltroAdicional;


            // The inactive-row clause goes last. It already starts with " AND ", so it chains onto
            // whatever condition came before.
            if (FiltroInativo != "")
                Condicao += FiltroInativo;

            // Only one space separates the column from the condition. Every fragment from
            // ObterCriterioComCondicao already starts with a space before its operator.
            SB.Append("SELECT " + Campos + " FROM " + Tabela + " WHERE " + Campo + " " + Condicao);
            return (SB.ToString());
        }
        #endregion

        #region [Obtem Tabela]
        /// <summary>
        /// Returns the FROM target for the query kind. The five product-related kinds share the
        /// produto table. Any kind without a case here, such as Operadores' relatives added later,
        /// returns an empty string.
        /// </summary>
        private string ObterTabela(EConsultaIndustria Cadastro)
        {
            switch (Cadastro)
            {
                case EConsultaIndustria.TiposDeControle:
                    {
                        return "tb_pcp_tipo_controle";
                    }

                case EConsultaIndustria.ResponsaveisTecnicos:
                    {
                        return "tb_pcp_responsavel_tecnico";
                    }

                case EConsultaIndustria.Controles:
                    {
                        return "tb_pcp_controle";
                    }

                case EConsultaIndustria.Turnos:
                    {
                        return "tb_pcp_turno";
                    }

                case EConsultaIndustria.Operadores:
                    {
                        return "tb_pcp_operador";
                    }

                case EConsultaIndustria.EstacoesTrabalho:
                    {
                        return "tb_pcp_estacao_trabalho";
                    }

                case EConsultaIndustria.Maquinas:
                    {
                        return "tb_pcp_maquina";
                    }

                case EConsultaIndustria.CentrosTrabalho:
                    {
                        return "tb_pcp_centro_trabalho";
                    }

                case EConsultaIndustria.PlanosProducao:
                    {
                        return "tb_pcp_plano_producao";
                    }

                case EConsultaIndustria.Produtos:
                case EConsultaIndustria.MateriasPrimas:
                case EConsultaIndustria.ProdutoUsinagem:
                case EConsultaIndustria.ProdutoEtiqueta:
                case EConsultaIndustria.PesoVazioLocacao:
                    {
                        return "produto";
                    }
                case EConsultaIndustria.Engenharia:
                    {
                        // The aliases eng and pd defined in this join are the ones
                        // ObterCampoFiltro, ObterCamposConsulta and ObterFiltroInativos use to
                        // qualify their columns. Changing the aliases here means changing all
                        // three.
                        return "tb_pcp_engenharia_produto eng inner join produto pd on eng.fk_produtoacabado = pd.codigo";
                    }
                case EConsultaIndustria.Unidades:
                    {
                        return "cadastro_unidades";
                    }
                case EConsultaIndustria.Funcionarios:
                    {
                        return "funcionario";
                    }
				// Supplier lookups read from the cliente table. Their name column is razao_social,
				// as the filter and column helpers show.
				case  EConsultaIndustria.Fornecedores:
					{
                    return "cliente";
                    }
                case EConsultaIndustria.ManutencaoTipo:
                    {
                        return "tb_pcp_manutencao";
                    }
				case  EConsultaIndustria.SoUsuarios:
					{
                    return "usuario";
                    }
            }
            return "";
        }
        #endregion

        #region [Obtem Filtro Inativos]
        /// <summary>
        /// Hides inactive records only for kinds whose tables are filtered on an inativo flag: the
        /// product kinds, units, employees, suppliers and users. The tb_pcp_* kinds return an empty
        /// string. ManutencaoTipo has no case at all and gets the same empty string from the
        /// fallback.
        /// </summary>
        private string ObterFiltroInativos(FiltrosConsulta filtro)
        {
            switch (filtro.eConsulta)
            {
                case EConsultaIndustria.TiposDeControle:
                    {
                        return "";
                    }
                case EConsultaIndustria.ResponsaveisTecnicos:
                    {
                        return "";
                    }

                case EConsultaIndustria.Controles:
                    {
                        return "";
                    }

                case EConsultaIndustria.Turnos:
                    {
                        return "";
                    }

                case EConsultaIndustria.Operadores:
                    {
                        return "";
                    }

                case EConsultaIndustria.EstacoesTrabalho:
                    {
                        return "";
                    }

                case EConsultaIndustria.Maquinas:
                    {
                        return "";
                    }

                case EConsultaIndustria.CentrosTrabalho:
                    {
                        return "";
                    }

                case EConsultaIndustria.PlanosProducao:
                    {
                        return "";
                    }

                case EConsultaIndustria.Produtos:
                case EConsultaIndustria.MateriasPrimas:
                case EConsultaIndustria.ProdutoUsinagem:
                case EConsultaIndustria.ProdutoEtiqueta:
                case EConsultaIndustria.PesoVazioLocacao:
                    {
                        return " AND inativo = 0 ";
                    }
                case EConsultaIndustria.Engenharia:
                    {
                        // The engineering query is a join, so the flag is qualified with pd and
                        // refers to the finished product's row.
                        return " AND pd.inativo = 0 ";
                    }
                case EConsultaIndustria.Unidades:
                    {
                        return " AND inativo = 0 ";
                    }
                case EConsultaIndustria.Funcionarios:
                    {
                        return " AND inativo = 0 ";
                    }
				 case EConsultaIndustria.Fornecedores:
					{
                    return " AND inativo = 0 ";
                    }
				 case EConsultaIndustria.SoUsuarios:
					{
                    return " AND inativo = 0 ";
                    }

            }
            return "";
        }
        #endregion

        #region [Obtem Campo Filtro]
        /// <summary>
        /// Maps the field label chosen on screen to the column placed after WHERE. The comparison
        /// is an exact, case-sensitive match on the accented text "Código". Any other label,
        /// including null, selects the kind's name or description column.
        /// </summary>
        private string ObterCampoFiltro(FiltrosConsulta Filtro)
        {
            switch (Filtro.eConsulta)
            {
                case EConsultaIndustria.TiposDeControle:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.ResponsaveisTecnicos:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.Controles:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.Turnos:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.Operadores:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.EstacoesTrabalho:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.Maquinas:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.CentrosTrabalho:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }

                case EConsultaIndustria.PlanosProducao:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }
                // In the product tables the key column is codigo and the text column is descricao,
                // not nome. ObterCamposConsulta aliases descricao to nome for the same reason.
                case EConsultaIndustria.Produtos:
                case EConsultaIndustria.MateriasPrimas:
                case EConsultaIndustria.ProdutoUsinagem:
                case EConsultaIndustria.ProdutoEtiqueta:
                case EConsultaIndustria.PesoVazioLocacao:
                    {
                        if (Filtro.Campo == "Código")
                            return "codigo";
                        else
                            return "descricao";
                    }
                // Engineering is the one kind with three choices. "Código" searches the
                // engineering key, "Cód. Produto" searches the joined product's code, and anything
                // else searches the product description.
                case EConsultaIndustria.Engenharia:
                    {
                        if (Filtro.Campo == "Código")
                            return "eng.pk_id";
                        else if (Filtro.Campo == "Cód. Produto")
                            return "pd.codigo";
                        else
                            return "pd.descricao";
                    }

                case EConsultaIndustria.Unidades:
                    {
                        if (Filtro.Campo == "Código")
                            return "codigo";
                        else
                            return "descricao";
                    }
                case EConsultaIndustria.Funcionarios:
                    {
                        if (Filtro.Campo == "Código")
                            return "codigo";
                        else
                            return "nome";
                    }
				 // Suppliers are searched by razao_social whenever the label is not "Código".
				 case EConsultaIndustria.Fornecedores:
					{
                    if (Filtro.Campo == "Código")
                        return "codigo";
                    else
                        return "razao_social";
                    }
                case EConsultaIndustria.ManutencaoTipo:
                    {
                        if (Filtro.Campo == "Código")
                            return "pk_id";
                        else
                            return "nome";
                    }
				 case EConsultaIndustria.SoUsuarios:
					{
                    if (Filtro.Campo == "Código")
                        return "codigo";
                    else
                        return "nome";
                    }
                  
            }
            // Reached only for kinds with no case above. It returns an empty column name.
            return "";
        }        
        #endregion

        #region [Obtem Campos Consulta]
        /// <summary>
        /// Builds the SELECT list. Each kind aliases its key to codigo and its text to nome so the
        /// read loop can use the same column names whatever the table. The parentheses only wrap
        /// each column expression before the alias.
        /// </summary>
        private string ObterCamposConsulta(FiltrosConsulta Filtro)
        {

            switch (Filtro.eConsulta)
            {
                case EConsultaIndustria.TiposDeControle:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.ResponsaveisTecnicos:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.Controles:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.Turnos:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.Operadores:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.EstacoesTrabalho:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.Maquinas:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.CentrosTrabalho:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }

                case EConsultaIndustria.PlanosProducao:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }
                case EConsultaIndustria.Produtos:
                case EConsultaIndustria.MateriasPrimas:
                case EConsultaIndustria.ProdutoUsinagem:
                case EConsultaIndustria.ProdutoEtiqueta:
                case EConsultaIndustria.PesoVazioLocacao:
                    {
                        return "(codigo) as codigo, (descricao) as nome ";
                    }
                case EConsultaIndustria.Engenharia:
                    {
                        // Selects three columns. The engineering key is aliased to codigo_eng so
                        // it does not clash with the product's codigo.
                        return "(eng.pk_id) as codigo_eng, (pd.codigo) as codigo, (pd.descricao) as nome ";
                    }
                case EConsultaIndustria.Unidades:
                    {
                        // Units add the unidade column under the alias sigla, which the read loop
                        // stores in Adicional_1.
                        return "(codigo) as codigo, (descricao) as nome , (unidade) as sigla ";
                    }
                case EConsultaIndustria.Funcionarios:
                    {
                        return "(codigo) as codigo, (nome) as nome";
                    }
				case  EConsultaIndustria.Fornecedores:
					{
                    return "(codigo) as codigo, (razao_social) as nome";
                    }
                case EConsultaIndustria.ManutencaoTipo:
                    {
                        return "(pk_id) as codigo, (nome) as nome";
                    }
				case EConsultaIndustria.SoUsuarios:
					{
                    // Users select the plain columns, which already carry the names codigo and
                    // nome the read loop expects.
                    return "codigo, nome";
                    }

            }
            return "";
        }
        #endregion

        #region [Critérios Com Condição]
        /// <summary>
        /// Builds the operator and value that follow the searched column, choosing by data type and
        /// then by criterion. For decimals this method overwrites Filtro.Condicao, so the caller's
        /// filter object is changed too.
        /// </summary>
        private string ObterCriterioComCondicao(FiltrosConsulta Filtro)
        {
            switch (Filtro.TipoDeDado)
            {
                /// CASE Decimal
                case ETipoDeDado.Decimal:
                    decimal vlr;

                    // Text that does not parse as a decimal, such as "abc", is replaced by "0",
                    // giving " = 0" for IgualA. Parsed text is inserted exactly as typed; the
                    // parsed value in vlr is not used.
                    if (!decimal.TryParse(Filtro.Condicao, out vlr))
                        Filtro.Condicao = "0";
                    // Criteria are checked in turn. A criterion none of them match, such as
                    // ContemComeco on a number, falls back to equality.
                    if (Filtro.Criterio == ECriterioConsulta.Diferentes)
                        return " <> " + Filtro.Condicao;
                    if (Filtro.Criterio == ECriterioConsulta.IgualA)
                        return " = " + Filtro.Condicao;
                    if (Filtro.Criterio == ECriterioConsulta.Maior)
                        return " > " + Filtro.Condicao;
                    if (Filtro.Criterio == ECriterioConsulta.Menor)
                        return " < " + Filtro.Condicao;
                    else
                        return " = " + Filtro.Condicao;
                        
                // Text values have their quotes doubled first and are then wrapped in single
                // quotes. Diferentes and ContemComeco both search for the text anywhere, using
                // case-insensitive ILIKE and NOT ILIKE with a wildcard on each side. Maior and
                // Menor compare text order. Any other criterion keeps only the leading wildcard,
                // so "aço" becomes " ILIKE '%aço'" and matches values that end with it.
                case ETipoDeDado.String:
                    string Texto = EscaparTexto(Filtro.Condicao);
                    
                    if (Filtro.Criterio == ECriterioConsulta.Diferentes)
                        return " NOT ILIKE '%" + Texto + "%'";
                    if (Filtro.Criterio == ECriterioConsulta.IgualA)
                        return " = '" + Texto + "'";
                    if (Filtro.Criterio == ECriterioConsulta.Maior)
                        return " > '" + Texto +"'";
                    if (Filtro.Criterio == ECriterioConsulta.Menor)
                        return " < '" + Texto + "'";
                    if (Filtro.Criterio == ECriterioConsulta.ContemComeco)
                        return " ILIKE '%" + Texto + "%'";
                    else
                        return " ILIKE '%" + Texto + "'";
            }

            // Data types other than Decimal and String are compared for equality as quoted text. A
            // null value produces " = ''" because concatenating null adds nothing.
            return " = '" + EscaparTexto(Filtro.Condicao) + "'";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. Null is returned unchanged, and the callers' string concatenation
        /// then treats it as empty.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            if (valor == null)
                return null;

            return valor.Replace("'", "''");
        }
        #endregion
        /// <summary>
        /// Required override of the base mapper's start hook. This mapper has nothing to prepare,
        /// so the body is empty.
        /// </summary>
        protected override void iniciar()
        {

        }
    }
}
