/*
 * Validates and saves consumable products through FachadaCadastros, and forwards lookups by code,
 * unit, ERP product and filtered list to that facade. Salvar only reaches the facade after
 * ValidarDados sets Status true, while Excluir always refuses. ValidarDados writes into the single
 * Retorno field and returns it.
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
    public class ControladorCadProdutoConsumo : IControladorCadastros<ProdutoConsumo>
    {
        #region Instancias
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(ProdutoConsumo objeto)
        {
            // Returns a fixed failure with the not-available message, and the facade is not
            // called.
            return new Retorno(false, "Recurso não disponível!");
        }

        public Retorno Salvar(ProdutoConsumo objeto, ETipoCRUD eTipoCRUD)
        {
            // A failed check returns the shared field itself. A passed check returns the facade's
            // Retorno and leaves the field on Status true. EXCLUIR with a non-zero Codigo reaches
            // AlterarCadProdutoConsumo.
            retorno = ValidarDados(objeto, eTipoCRUD);
            if (retorno.Status)
            {
                if (eTipoCRUD == ETipoCRUD.CRIAR)
                    return new FachadaCadastros().CriarCadProdutoConsumo(objeto);
                else 
                    return new FachadaCadastros().AlterarCadProdutoConsumo(objeto);

            }
            else
                return retorno;
        }

        public Retorno ValidarDados(ProdutoConsumo objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo is numeric, and 0 fails ALTERAR and EXCLUIR. Example: CRIAR with Codigo 0 and
            // Nome "" passes the first check and fails on the blank name.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.ALTERAR || eTipoCRUD == ETipoCRUD.EXCLUIR))
            {
                retorno.Status = false;
                retorno.Mensagem = "O produto consumo não existe!";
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
        /// Passes the numeric code to ObterProdutoConsumo and returns its result.
        /// </summary>
        public ProdutoConsumo ObterProdutoConsumoPorCodgio(long codigoPC)
        {
            return new FachadaCadastros().ObterProdutoConsumo(codigoPC);
        }
 
        public IUnidadeMedida ObterUnidadeProdutoPorCdogio(string produtoERP, long codigoUnidade)
        {
            return new FachadaCadastros().ObterUnidadeProdutoPorCodigo(produtoERP, codigoUnidade);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigoProdutoERP);
        }

        public List<ProdutoConsumo> ObterListaProdutoConsumo(FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaProdutoConsumo(filtro);
        }
    }
}
