/*
 * Validates and saves maintenance-order time entries (ApontamentoOM), and reads those entries and
 * ERP products through the persistence facades. Salvar runs ValidarDados first. Only a passing
 * result reaches FachadaApontamentos, which creates or updates the entry; otherwise the validation
 * Retorno goes back to the caller. ValidarDados works on the instance's retorno field and returns
 * that same object, so state set by one call is still there in the next.
 */
using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorApontamentoOM
    {
        /// <summary>
        /// Shared result object that ValidarDados mutates and Salvar reassigns. It is never reset,
        /// so a Mensagem from an earlier failure stays on it until a later failure overwrites it.
        /// </summary>
        Retorno retorno = new Retorno();

        public Retorno Salvar(ApontamentoOM objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status == true)
            {
                // Any CRUD type other than Inclusão goes to AlterarApontamentoOM, not only
                // Alteração.
                if (eTipoCRUD == ETipoCRUD.Inclusão)
                    return (new FachadaApontamentos().CriarApontamentoOM(objeto));
                else
                    return (new FachadaApontamentos().AlterarApontamentoOM(objeto));
            }

            return (retorno);
        }

        private Retorno ValidarDados(ApontamentoOM objeto, ETipoCRUD eTipoCRUD)
        {
            #region Exceptions

            // A zero Codigo means the entry was never stored, so it cannot be altered.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alteração))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Apontamento não existe";
                return retorno;
            }

            #endregion Exceptions

            // These checks run only for new entries with Codigo 0; an Inclusão with a nonzero
            // Codigo skips them.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Inclusão))
            {
                if (objeto.Responsavel == 0)
                {
                    retorno.Status = false;
                    retorno.Mensagem = "Um responsável deve ser informado!";
                    return retorno;
                }
                if (objeto.HoraApontamento.ToString() == String.Empty)
                {
                    retorno.Status = false;
                    retorno.Mensagem = "A hora do apontamento deve ser informada!";
                    return retorno;
                }
            }

            // valida se algum vai ser retornado
            retorno.Status = true;
            return retorno;
        }

        public List<ApontamentoOM> ObterListaApontamentos(long codigoOM)
        {
            FachadaApontamentos fachada = new FachadaApontamentos();
            return (fachada.ObterListaApontamentosOM(codigoOM));
        }

        /// <summary>
        /// This lookup goes to FachadaCadastros rather than FachadaApontamentos, and it is keyed by
        /// the ERP product code string.
        /// </summary>
        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            FachadaCadastros fachada = new FachadaCadastros();
            return (fachada.ObterProdutoERPPorCodigo(codigoProdutoERP));
        }
    }
}
