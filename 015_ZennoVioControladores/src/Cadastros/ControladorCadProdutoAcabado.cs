/*
 * Validates finished products and looks them up through FachadaCadastros. ValidarDados checks a
 * string Codigo and the Nome against the CRUD type. The four lookup methods each build a
 * FachadaCadastros and return its finished product, unit, ERP product or filtered list unchanged.
 * ValidarDados mutates and returns the single Retorno field, so repeated calls share one object.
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
    public class ControladorCadProdutoAcabado : IControladorCadastros<ProdutoAcabado>
    {
        #region Instancias
        /// <summary>
        /// The one Retorno that ValidarDados writes Status and Mensagem into and returns.
        /// </summary>
        Retorno retorno = new Retorno();
        #endregion

        public Retorno Excluir(ProdutoAcabado objeto)
        {
            return null;
        }

        public Retorno Salvar(ProdutoAcabado objeto, ETipoCRUD eTipoCRUD)
        {
            return null;
        }

        public Retorno ValidarDados(ProdutoAcabado objeto, ETipoCRUD eTipoCRUD)
        {
            // Codigo is a string, so only an exact "" counts as missing, and only for ALTERAR or
            // EXCLUIR; null passes. A blank Nome fails CRIAR and ALTERAR, and EXCLUIR ignores the
            // name.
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

        /// <summary>
        /// Takes the ERP product code and the unit code, and returns the facade's unit as is.
        /// </summary>
        public IUnidadeMedida ObterUnidadeProdutoPorCdogio(string produtoERP, long codigoUnidade)
        {
            return new FachadaCadastros().ObterUnidadeProdutoPorCodigo(produtoERP, codigoUnidade);
        }

        public ProdutoAcabado ObterProdutoAcabado(string codigo)
        {
            return new FachadaCadastros().ObterProdutoAcabado(codigo);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigoProdutoERP);
        }

        public List<ProdutoAcabado> ObterListaProdutoAcabado(FiltroRelatorio filtro)
        {
            return new FachadaCadastros().ObterListaProdutoAcabado(filtro);
        }
    }
}
