/*
 * Validates, saves and deletes production plans through FachadaCadastros, and forwards plan lookup
 * by code and removal of a work centre from a plan to that facade. Excluir and Salvar call
 * ValidarDados first. They store whatever they get back in the shared Retorno field, and that
 * field is what they return.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadPlanoProducao:IControladorCadastros<PlanoProducao>
    {
        #region Instancias
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(PlanoProducao objeto)
        {
            // Only the existence check applies here: Codigo 0 stops the delete, and a blank Nome
            // does not.
            retorno = ValidarDados(objeto, ETipoCRUD.EXCLUIR);
            if (retorno.Status)
                retorno = new FachadaCadastros().ExcluirPlanoProducao(objeto);
            return retorno;
        }

        public Retorno Salvar(PlanoProducao objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // Only CRIAR and ALTERAR reach the facade. EXCLUIR passes validation and comes back
            // with the validation Retorno, Status true, and nothing saved.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.CRIAR)
                retorno = new FachadaCadastros().CriarCadPlanoProducao(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.ALTERAR)
                retorno = new FachadaCadastros().AlterarCadPlanoProducao(objeto);
            return retorno;
        }

        public Retorno ValidarDados(PlanoProducao objeto, ETipoCRUD eTipoCRUD)
        {
            // Checks stop at the first failure, so ALTERAR with Codigo 0 never reaches the name
            // check.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "A Maquina não existe!";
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

        public IPlanoProducao ObterPlanoProducaoPorCodigo(long codigoPlano)
        {
            return new FachadaCadastros().ObterPlanoProducaoPorCodigo(codigoPlano);
        }

        public Retorno ExcluirCentroTrabalhoDoPlano(long codigoPlano, long codigoCentro)
        {
            return new FachadaCadastros().ExcluirCentroTrabalhoDoPlano(codigoPlano, codigoCentro);
        }
    }
}
