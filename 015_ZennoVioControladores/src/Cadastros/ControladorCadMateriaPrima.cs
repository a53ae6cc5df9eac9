/*
 * Validates and saves raw material records through FachadaCadastros, and forwards lookups of the
 * material, its unit, its ERP product and filtered lists to that facade unchanged. Salvar calls
 * the facade only after ValidarDados reports Status true, while both delete methods refuse
 * outright. ValidarDados mutates and returns the single Retorno field, so each new call changes
 * the object an earlier failed call returned.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.FachadaPersistencia.Fachadas;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;
using Interfaces = ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadMateriaPrima : IControladorCadastros<Interfaces.IMateriaPrima>
    {
        #region Instancias
        /// <summary>
        /// Shared by every ValidarDados call, and Salvar reassigns it to that same instance.
        /// </summary>
        Retorno retorno = new Retorno();
        #endregion

        /// <summary>
        /// Returns a failed Retorno with the not-available message and never calls the facade.
        /// </summary>
        public Retorno Excluir(Interfaces.IMateriaPrima objeto)
        {
            return new Retorno(false, "Recurso não disponível!");
        }

        public Retorno ExcluirMateriaPrimaAlternativa(long codigoMP, long codigoMPA)
        {
            return new Retorno(false, "Recurso não disponível!");
        }

        public Retorno Salvar(Interfaces.IMateriaPrima objeto, ETipoCRUD eTipoCRUD)
        {
            // On failure the validation Retorno goes back, and on success the facade's Retorno
            // does. Any type other than CRIAR, EXCLUIR included, goes to AlterarCadMateriaPrima.
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                if (eTipoCRUD == ETipoCRUD.CRIAR)
                    return new FachadaCadastros().CriarCadMateriaPrima(objeto);
                else
                    return new FachadaCadastros().AlterarCadMateriaPrima(objeto);

            }
            else
                return retorno;
        }

        public Retorno ValidarDados(Interfaces.IMateriaPrima objeto, ETipoCRUD eTipoCRUD)
        {
            // The first failure wins: ALTERAR with Codigo "" and Nome "" reports the missing
            // material, not the blank name. Only an exact "" fails, so null passes.
            if (objeto.Codigo == "" && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "A Matéria Prima não existe!";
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

        public IUnidadeMedida ObterUnidadeProdutoPorCdogio(string produtoERP, long codigoUnidade)
        {
            return new FachadaCadastros().ObterUnidadeProdutoPorCodigo(produtoERP, codigoUnidade);
        }


        public Interfaces.IMateriaPrima ObterMateriaPrima(string codigo)
        {
            return new FachadaCadastros().ObterMateriaPrima(codigo);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigoProdutoERP);
        }

        public List<Interfaces.IMateriaPrima> ObtenhaListaMateriaPrima(FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaMateriaPrima(filtro);
        }
    }
}
