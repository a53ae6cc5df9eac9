/*
 * Validates, saves and deletes technical-responsible records through FachadaCadastros, and
 * forwards lookup by code and a filtered query to that facade. Excluir and Salvar validate first
 * and keep the result, or the facade's result, in the shared Retorno field before returning it.
 * ConsultarCadastro returns RetornoConsulta rows from the facade's Consultar.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadResponsavelTecnico : IControladorCadastros<ResponsavelTecnico>
    {
        #region Instancias
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(ResponsavelTecnico objeto)
        {
            // Validated as EXCLUIR: a zero Codigo stops the delete, and a blank Nome does not.
            retorno = ValidarDados(objeto, ETipoCRUD.EXCLUIR);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadResponsavelTecnico(objeto);
            return retorno;
        }

        public Retorno Salvar(ResponsavelTecnico objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // EXCLUIR passed here is validated, then returned with Status true and no facade call.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.CRIAR)
                retorno = new FachadaCadastros().CriarCadResponsavelTecnico(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.ALTERAR)
                retorno = new FachadaCadastros().AlterarCadResponsavelTecnico(objeto);
            return retorno;
        }

        public Retorno ValidarDados(ResponsavelTecnico objeto, ETipoCRUD eTipoCRUD)
        {
            // A zero Codigo fails ALTERAR and EXCLUIR before Nome is checked, and a blank Nome
            // fails CRIAR and ALTERAR.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Tipo de Controle não existe!";
                return retorno;
            }
            else if (objeto.Nome == "" && (eTipoCRUD == ETipoCRUD.CRIAR || eTipoCRUD == ETipoCRUD.ALTERAR))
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

        public ResponsavelTecnico ObterResponsavelTecnico(long codigo)
        {
             return new FachadaCadastros().ObterResponsavelTecnico(codigo);
        }

        /// <summary>
        /// The filter alone decides what is queried, and this controller adds no restriction.
        /// </summary>
        public List<RetornoConsulta> ConsultarCadastro(FiltrosConsulta filtro)
        {
            return new FachadaCadastros().Consultar(filtro);
        }
    }
}
