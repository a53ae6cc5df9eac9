/*
 * Describes the search screen for registration records. For an EConsultaIndustria value it
 * supplies the field names and comparison criteria for the combos, the grid column headers and the
 * window title, and Consultar runs the search through FachadaCadastros. Every list is built new on
 * each call, so callers can alter it freely. The three switch-based methods list the same twenty
 * consultation types; a type added to only some of them gets empty combos or the generic title in
 * the others.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;
namespace ZennoVio.Controladores.Consultas
{
    /// <summary>
    /// Holds no fields; every method depends only on its argument, apart from Consultar, which
    /// reaches persistence.
    /// </summary>
    public class CtrlConsultaCadastros
    {
        #region Combos

        /// <summary>
        /// Returns the searchable field names for the given type; nineteen of the twenty listed
        /// types give exactly Nome and Código, in that order.
        /// </summary>
        public List<string> PreencherComboCampos(EConsultaIndustria eCadastro)
        {
            // Created before the switch so that the default branch can return it empty rather than
            // null; callers always get a non-null list.
            List<string> lItens = new List<string>();
            // Each case returns from inside the switch, so no break is needed and nothing runs
            // after it.
            switch (eCadastro)
            {
                // Although the bodies are identical, each type has its own block, so the fields of
                // one type can be changed by editing only that block.
                case EConsultaIndustria.Controle:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.TipoControle:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.ResponsalveTecnico:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.Turno:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                // Operador and DefinicaoUsuario fall through to one shared block, so user
                // definitions are searched by the same two fields as operators.
                case EConsultaIndustria.Operador:
                case EConsultaIndustria.DefinicaoUsuario:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.EstacaoTrabalho:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.Maquina:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                // ControladorAlteracaoEngenharia.ObterTipoDeDado classes CentroTrabalho, Maquina
                // and EstacaoTrabalho as Inteiro, yet their field lists here are the same as those
                // of the String-keyed types.
                case EConsultaIndustria.CentroTrabalho:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.PlanoProducao:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.MateriaPrima:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.ProdutoAcabado:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                // Engenharia is the only type with a third field, giving three entries: Nome,
                // Código, Cód. Produto.
                case EConsultaIndustria.Engenharia:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    lItens.Add("Cód. Produto");
                    return lItens;

                case EConsultaIndustria.Unidade:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.ProdutoErp:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.Funcionario:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;

                case EConsultaIndustria.Refugo:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;
                case EConsultaIndustria.Cliente:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;
                case EConsultaIndustria.ProdutoConsumo:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;
                case EConsultaIndustria.Manutencao:
                    lItens.Add("Nome");
                    lItens.Add("Código");
                    return lItens;
                // Types with no case here, OrdemProducao for example, get an empty list, so the
                // field combo offers nothing to choose.
                default:
                    return lItens;
            }
        }


        /// <summary>
        /// Returns the seven comparison operators for every listed type, in a fixed order from
        /// Contém to Diferente de; text and ordering operators are offered together whether the
        /// field is Nome or Código.
        /// </summary>
        public List<string> PreencherComboCriterio(EConsultaIndustria eCadastro)
        {
            // Built before the switch for the same reason as in PreencherComboCampos: an unlisted
            // type yields an empty, non-null list.
            List<string> lItens = new List<string>();
            switch (eCadastro)
            {
                // Each block repeats the same seven strings, so changing the wording of one
                // criterion has to be done in every block to keep the combos consistent across
                // types.
                case EConsultaIndustria.Controle:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.TipoControle:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.ResponsalveTecnico:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Turno:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                // Unlike PreencherComboCampos, Operador has its own block here, and
                // DefinicaoUsuario falls through with Manutencao instead; each still receives the
                // same seven entries.
                case EConsultaIndustria.Operador:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.EstacaoTrabalho:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.PlanoProducao:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Maquina:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.CentroTrabalho:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.MateriaPrima:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.ProdutoAcabado:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Engenharia:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Unidade:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.ProdutoErp:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Funcionario:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;

                case EConsultaIndustria.Refugo:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;
                case EConsultaIndustria.Cliente:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;
                case EConsultaIndustria.ProdutoConsumo:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;
                // Keeping DefinicaoUsuario in this shared block is what gives the user search its
                // criteria, since the default branch returns nothing.
                case EConsultaIndustria.DefinicaoUsuario:
                case EConsultaIndustria.Manutencao:
                    lItens.Add("Contém");
                    lItens.Add("Inicia Com");
                    lItens.Add("Termina Com");
                    lItens.Add("Maior que");
                    lItens.Add("Menor que");
                    lItens.Add("Igual");
                    lItens.Add("Diferente de");
                    return lItens;
                // Types not listed, such as the movement types handled by CtrlConsultaMovimentos,
                // return no criteria.
                default:
                    return lItens;
            }
        }
        #endregion Combos

        #region Grid

        /// <summary>
        /// Gives the grid column headers. The switch has only a default branch, so every type,
        /// whether listed elsewhere or not, gets Código then Nome.
        /// </summary>
        public List<string> PreencherGridPesquisa(EConsultaIndustria eCadastro)
        {
            List<string> lCampos = new List<string>();

            switch (eCadastro)
            {
                default:
                    // The order here is Código before Nome, the reverse of the field combo, so
                    // grid column positions and combo indexes do not line up.
                    lCampos = new List<string>() { "Código", "Nome" };
                    return lCampos;
            }
        }

        #endregion Grid

        #region Metodos Consulta
        /// <summary>
        /// Maps the type to the window caption; types without a case, including the movement types,
        /// fall back to the generic Consulta Cadastros.
        /// </summary>
        public string PreencherTituloConsulta(EConsultaIndustria eCadastro)
        {
            // Each case returns a fixed Portuguese caption; none is built from the enumeration
            // name.
            switch (eCadastro)
            {
                case EConsultaIndustria.Controle:
                    return "Consulta Tipo de Controle";
                case EConsultaIndustria.TipoControle:
                    return "Consulta Responsável Técnico";
                case EConsultaIndustria.ResponsalveTecnico:
                    return "Consulta Cadastro de Controle";
                case EConsultaIndustria.Turno:
                    return "Consulta Cadastro de Turno";
                case EConsultaIndustria.Operador:
                    return "Consulta Cadastro de Operador";
                case EConsultaIndustria.EstacaoTrabalho:
                    return "Consulta Cadastro de Estação de Trabalho";
                case EConsultaIndustria.Maquina:
                    return "Consulta Cadastro de Maquina";
                case EConsultaIndustria.MateriaPrima:
                    return "Consulta Cadastro de Matéria Prima";
                case EConsultaIndustria.ProdutoAcabado:
                    return "Consulta Cadastro de Produto Acabado";
                case EConsultaIndustria.CentroTrabalho:
                    return "Consulta Cadastro de Centro de Trabalho";
                case EConsultaIndustria.PlanoProducao:
                    return "Consulta Cadastro de Plano de Produção";
                case EConsultaIndustria.Engenharia:
                    return "Consulta Cadastro de Engenharia de Produto";
                case EConsultaIndustria.Unidade:
                    return "Consulta Cadastro de Unidades";
                case EConsultaIndustria.ProdutoErp:
                    return "Consulta Cadastro de Produto ERP";
                case EConsultaIndustria.Funcionario:
                    return "Consulta Cadastro de Funcionário";
                case EConsultaIndustria.Refugo:
                    return "Consulta Cadastro de Refugo";
                case EConsultaIndustria.Cliente:
                    return "Consulta Cadastro de Clientes";
                case EConsultaIndustria.ProdutoConsumo:
                    return "Consulta Cadastro de Produto Consumo";
                case EConsultaIndustria.Manutencao:
                    return "Consulta Cadastro de Manutenção";
                // DefinicaoUsuario is titled Consulta Usuários instead of following the Consulta
                // Cadastro de pattern used by most other types.
                case EConsultaIndustria.DefinicaoUsuario:
                    return "Consulta Usuários";
                default:
                    return "Consulta Cadastros";
            }
        }

        /// <summary>
        /// Hands the filter straight to FachadaCadastros.Consultar; nothing here reads or adjusts
        /// it, so whatever selection the screen made must already be in the filter.
        /// </summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtro)
        {
            // A new facade is created per search, so this controller keeps no facade between
            // searches.
            FachadaCadastros fC = new FachadaCadastros();
            return fC.Consultar(filtro);
        }
        #endregion Metodos Consulta


    }


}
