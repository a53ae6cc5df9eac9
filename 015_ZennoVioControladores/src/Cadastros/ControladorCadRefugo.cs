/*
 * Validates and saves scrap records through FachadaCadastros, and forwards lookups of a scrap by
 * code, a unit, an ERP product and a filtered scrap list to the facade. Salvar reaches the facade
 * only once ValidarDados sets Status true, while Excluir always refuses. The Retorno field is the
 * object ValidarDados mutates and returns on each call.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.FachadaPersistencia.Fachadas;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadRefugo : IControladorCadastros<Refugo>
    {
        #region Instancias
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(Refugo objeto)
        {
            return new Retorno(false, "Recurso não disponível!");
        }

        public Retorno Salvar(Refugo objeto, ETipoCRUD eTipoCRUD)
        {
            // Any type other than CRIAR, EXCLUIR included, goes to AlterarCadRefugo after
            // validation passes.
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                if (eTipoCRUD == ETipoCRUD.CRIAR)
                    return new FachadaCadastros().CriarCadRefugo(objeto);
                else
                    return new FachadaCadastros().AlterarCadRefugo(objeto);

            }
            else
                return retorno;
        }

        public Retorno ValidarDados(Refugo objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo is a string checked against "" exactly, so null passes. The existence check
            // runs before the name check, so ALTERAR with both fields blank reports the missing
            // scrap.
            if (objeto.Codigo == "" && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O refugo não existe!";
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
    
        /// <summary>
        /// Each lookup opens a new FachadaCadastros and returns its result unchanged.
        /// </summary>
        public Refugo ObterRefugoPorCodgio(long codigoRefugo)
        {
            return new FachadaCadastros().ObterRefugoPorCodigo(codigoRefugo);
        }
 
        public IUnidadeMedida ObterUnidadeProdutoPorCdogio(string produtoERP, long codigoUnidade)
        {
            return new FachadaCadastros().ObterUnidadeProdutoPorCodigo(produtoERP, codigoUnidade);
        }
        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigoProdutoERP);
        }

        public List<Refugo> ObterListaRefugo(FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaRefugo(filtro);
        }
    }
}
