/*
 * Validates, saves and deletes shifts through FachadaCadastros, and forwards lookups of one shift
 * by code and of filtered query rows to that facade. Excluir and Salvar call ValidarDados first
 * and reach the facade only on Status true. The result ends up in the shared Retorno field and is
 * returned.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.Utilitarios;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadTurno : IControladorCadastros<Turno>
    {
        #region Instancias
        /// <summary>
        /// ValidarDados mutates whatever object this holds, which after a successful save or delete
        /// is the one the facade returned.
        /// </summary>
        Retorno retorno = new Retorno();
        #endregion
    
    
        public Retorno Excluir(Turno objeto)
        {
            retorno = ValidarDados(objeto, ETipoCRUD.EXCLUIR);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirCadTurno(objeto);
            return retorno;
        }

        public Retorno Salvar(Turno objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // EXCLUIR matches neither branch and returns the validation result unsaved.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.CRIAR)
                retorno = new FachadaCadastros().CriarCadTurno(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.ALTERAR)
                retorno = new FachadaCadastros().AlterarCadTurno(objeto);
            return retorno;
        }

        public Retorno ValidarDados(Turno objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo 0 with ALTERAR or EXCLUIR fails first, and a blank Nome only matters for
            // CRIAR and ALTERAR.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Turno não existe!";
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

        public Turno ObterTurno(long codigoTurno)
        {
            return new FachadaCadastros().ObterTurno(codigoTurno);
        }
    }
}
