/*
 * Validates and saves production lots through FachadaMovimentos, updates lot status, lists pending
 * production requests and supplies status labels for a combo box. Salvar validates first, then
 * creates the lot on Inclusão or updates it on Alteração. With any other CRUD type, such as
 * Finalização, it returns the validation result without touching storage. ValidarDados is public
 * and writes into the instance's retorno field, so it can be called on its own but shares that
 * object with Salvar.
 */
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorLoteProducao
    {
        Retorno retorno = new Retorno();

        public Retorno Salvar(LoteProducao objeto, ETipoCRUD eTipoCRUD)
        {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status == true && eTipoCRUD == ETipoCRUD.Inclusão)
                retorno = (new FachadaMovimentos().CriarLoteProducao(objeto));
            else if (retorno.Status == true && eTipoCRUD == ETipoCRUD.Alteração)
                retorno = (new FachadaMovimentos().AlterarLoteProducao(objeto));

            return (retorno);
        }

        public Retorno ValidarDados(LoteProducao objeto, ETipoCRUD eTipoCRUD)
        {
            #region Exceptions

            // Both Alteração and Finalização need a stored lot, so Codigo 0 fails for either.
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alteração || eTipoCRUD == ETipoCRUD.Finalização))
            {
                retorno.Status = false;
                retorno.Mensagem = "O movimento não existe!";
                return retorno;
            }

            // Only an exactly empty string fails this check; a null or whitespace NumeroLote
            // passes it.
            if (objeto.NumeroLote == "" && (eTipoCRUD == ETipoCRUD.Inclusão || eTipoCRUD == ETipoCRUD.Alteração))
            {
                retorno.Status = false;
                retorno.Mensagem = "O Número do lote não pode estar em branco!";
                return retorno;
            }

            #endregion Exceptions


            // valida se algum vai ser retornado
            retorno.Status = true;
            return retorno;
        }

        public List<string> PreencherComboStatus()
        {
            // A new list is built on every call, so a caller may change its copy without affecting
            // later calls.
            return (new List<string>() { "CRIADO", "EM ANDAMENTO", "CONCLUIDO", "FECHADO", "CANCELADO" });
        }

        public Retorno AtualizarStatusLoteProducao(EStatus status, long codigoLote)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return(fachada.AtualizarStatusLoteProducao(status, codigoLote));
        }

        public List<SolicitacaoProducao> ObterSolicitacoesPendentes()
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterSolicitacoesPendentes());
        }

        public LoteProducao ObterLoteProducao(long codigoLote)
        {
            FachadaMovimentos fachada = new FachadaMovimentos();
            return (fachada.ObterLoteProducao(codigoLote));
        }
    }
}
