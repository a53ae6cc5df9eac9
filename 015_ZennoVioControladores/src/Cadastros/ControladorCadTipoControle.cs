/*
 * Validates, saves and deletes control types through FachadaCadastros, and forwards a filtered
 * query to its Consultar method. Excluir and Salvar run ValidarDados first and call the facade
 * only when Status is true. They store the outcome in the shared Retorno field.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadTipoControle : IControladorCadastros<TipoControle>
    {
        #region Instancias
        Retorno retorno = new Retorno();
        #endregion
    
    
        public Retorno Excluir(TipoControle objeto)
        {
            // Only Codigo 0 blocks the delete, because the name is not checked for EXCLUIR.
            retorno = ValidarDados(objeto, ETipoCRUD.EXCLUIR);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadTipoControle(objeto);
            return retorno;
        }

        public Retorno Salvar(TipoControle objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // Neither branch runs for EXCLUIR, so that case returns the passed validation Retorno
            // without saving.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.CRIAR)
                retorno = new FachadaCadastros().CriarCadTipoControle(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.ALTERAR)
                retorno = new FachadaCadastros().AlterarCadTipoControle(objeto);
            return retorno;
        }

        public Retorno ValidarDados(TipoControle objeto, ETipoCRUD eTipoCRUD)
        {
            // Example: ALTERAR with Codigo 5 and Nome "" skips the first branch and fails on the
            // name. CRIAR with Codigo 0 and Nome "A" succeeds.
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

        public List<RetornoConsulta> ConsultarCadastro(FiltrosConsulta filtro)
        {
            return new FachadaCadastros().Consultar(filtro);
        }
    }
}
