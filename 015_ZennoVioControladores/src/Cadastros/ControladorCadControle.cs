/*
 * Validates Controle records and forwards them to FachadaCadastros. It also provides fixed option
 * lists, a generic query and lookups by code or report filter. Salvar runs ValidarDados on the
 * shared retorno field before choosing between create and update. Excluir and the lookups each go
 * straight to a new facade.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadControle : IControladorCadastros<Controle>
    {
        /// <summary>
        /// Shared result object. It is replaced whenever Salvar stores a facade result, and later
        /// validations then write their Status into that replacement.
        /// </summary>
        private Retorno retorno = new Retorno();

        public Retorno Salvar(Controle objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // Only Inserir and Alterar reach the facade. A passing validation for any other type,
            // such as Excluir with a nonzero Codigo, is returned as is with Status true.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.Inserir)
                retorno = new FachadaCadastros().CriarCadControle(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.Alterar)
                retorno = new FachadaCadastros().AlterarCadControle(objeto);

            return retorno;
        }

        public Retorno ValidarDados(Controle objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 is rejected only for Alterar and Excluir, and an empty Nome only for
            // Inserir and Alterar. When both apply, the code check wins. On success only Status is
            // set, and a null Nome passes.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Controle não existe!";
                return retorno;
            }
            else if (objeto.Nome == "" && (eTipoCRUD == ETipoCRUD.Inserir || eTipoCRUD == ETipoCRUD.Alterar))
            {
                retorno.Status = false;
                retorno.Mensagem = "O nome não pode estar em branco!";
                return retorno;
            }
            else
            {
                retorno.Status = true;
                return retorno;
            }
        }

        public Retorno Excluir(Controle objeto)
        {
            // Deletes through the facade without calling ValidarDados, so a Codigo of 0 is not
            // caught at this level.
            return new FachadaCadastros().ExluirCadControle(objeto); ;
        }

        public List<string> PreencherComboTipoInformacao()
        {
            // A new list is built on every call, so callers may modify the returned list.
            List<string> strTipoInformacao = new List<string>() { "Booleano", "Valor", "Periodo" };
            return strTipoInformacao;
        }

        public List<string> PreencherComboTipoChecagem()
        {
            List<string> strTipoChecagem = new List<string>() { "Início", "Andamento", "Final" };
            return strTipoChecagem;
        }

        /// <summary>
        /// Passes the caller's filter unchanged to the facade's generic query and returns its rows.
        /// </summary>
        public List<RetornoConsulta> ConsultarCadastro(FiltrosConsulta filtro)
        {
            return new FachadaCadastros().Consultar(filtro);
        }

        public Controle ObterControle(long codigoControle)
        {
            return new FachadaCadastros().ObterControle(codigoControle);
        }

        /// <summary>
        /// The report filter is handed to the facade as is, and the facade builds the list.
        /// </summary>
        public List<Controle> ObtenhaListaControles(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaControles(filtro);
        }
    }
}
