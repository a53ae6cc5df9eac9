/*
 * Validates and persists process controls for two screens, and lists, fetches and deletes them
 * through the process-control facade. The instance is built with a movement code and a screen
 * name, and Salvar uses both. The screen picks between the production-order and the engineering
 * facade calls, and the code is passed along as the control's owning movement. Validation writes
 * into the instance's shared Retorno before any save.
 */
using SabreFramework.DominioProblema;

using ZennoVio.DominioProblema.Enumeradores;

using ZennoVio.DominioProblema.Movimentos;

using System.Collections.Generic;

namespace ZennoVio.Controladores.Movimentos {
    public class CtrlProcessoControle {
        /// <summary>
        /// Screen name set by the constructor; only the exact text OP selects the production-order
        /// methods.
        /// </summary>
        private string Tela { get; set; }

        /// <summary>
        /// Code of the movement the control belongs to, sent with every create or alter.
        /// </summary>
        private long CodigoMovimento { get; set; }

        Retorno retorno = new Retorno();

        public CtrlProcessoControle(long codigoMov, string tela) {
            CodigoMovimento = codigoMov;
            Tela = tela;
        }

        public Retorno Salvar(ProcessoControle objeto, ETipoCRUD eTipoCRUD) {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status) {
                // Any other screen value, including null or OP in a different case, goes to the
                // engineering variants.
                if (Tela == "OP") {
                    if (eTipoCRUD == ETipoCRUD.Criar)
                        return new FachadaPersistencia.Fachadas.FachadaProcessoControle().CriarProcessoControle(objeto, CodigoMovimento);
                    else
                        return new FachadaPersistencia.Fachadas.FachadaProcessoControle().AlterarProcessoControle(objeto, CodigoMovimento);
                }
                else {
                    if (eTipoCRUD == ETipoCRUD.Criar)
                        return new FachadaPersistencia.Fachadas.FachadaProcessoControle().CriarProcessoEngControle(objeto, CodigoMovimento);
                    else
                        return new FachadaPersistencia.Fachadas.FachadaProcessoControle().AlterarProcessoEngControle(objeto, CodigoMovimento);
                }
            }
            else
                return retorno;
        }

        /// <summary>
        /// Deletion skips ValidarDados and the stored screen; the screen type is supplied on each
        /// call instead.
        /// </summary>
        public Retorno ExcluirControles(List<ProcessoControle> controles, string tipoTela) {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ExcluirControles(controles,tipoTela);
        }


        /// <summary>
        /// Rejects only an alter of a record whose code is 0; every other combination, including
        /// Excluir, is valid.
        /// </summary>
        Retorno ValidarDados(ProcessoControle objeto, ETipoCRUD eTipoCRUD) {
            if (objeto.Codigo == 0 && eTipoCRUD == ETipoCRUD.Alterar) {
                retorno.Status = false;
                retorno.Mensagem = "O Controle não existe";
                return retorno;
            }

            else {
                retorno.Status = true;
                return retorno;
            }
        }

        public ProcessoControle ObterControle(long codigo) {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ObterControle(codigo);
        }

        /// <summary>
        /// Passes codigoControleMov, 0 by default, to the facade unchanged, as
        /// ObterListaControleEngenharia does.
        /// </summary>
        public List<ProcessoControle> ObterListaControle(ETipoTela eTipo, long codigoComponente, long codigoOP, long codigoControleMov = 0) {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ObterListaControle(eTipo, codigoComponente, codigoOP, codigoControleMov);
        }

        public List<ProcessoControle> ObterListaControle(long codigoOP)
        {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ObterListaControle(codigoOP);
        }
        public long ObterCodigoControle(ETipoTela tipoTela, long codigo)
        {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ObterCodigoControle(tipoTela, codigo);
        }
        public List<ProcessoControle> ObterListaControleEngenharia(ETipoTela eTipo, long codigoComponente, long codigoEngenharia, long codigoControleMov = 0)
        {
            return new FachadaPersistencia.Fachadas.FachadaProcessoControle().ObterListaEngControle(eTipo, codigoComponente, codigoEngenharia, codigoControleMov);
        }
    }
}
