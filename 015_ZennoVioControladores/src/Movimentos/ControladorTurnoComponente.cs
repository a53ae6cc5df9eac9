/*
 * Validates and saves shift-activity records through the movements facade, supplies fixed
 * component and status texts for combo boxes, and fetches readings by component through the
 * readings facade. Salvar runs ValidarDados against the instance's shared Retorno. It picks the
 * create or alter facade call only when that result succeeds.
 */
using SabreFramework.DominioProblema;

using ZennoVio.DominioProblema.Enumeradores;

using ZennoVio.DominioProblema.Movimentos;

using System.Collections.Generic;

namespace ZennoVio.Controladores.Movimentos {
    public class ControladorTurnoComponente {
        Retorno retorno = new Retorno();

        public Retorno Salvar(TurnoAtividade objeto, ETipoCRUD eTipoCRUD) {
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status) {
                // Any operation type other than Criar, including Excluir, goes to
                // AlterarTurnoAtividade.
                if (eTipoCRUD == ETipoCRUD.Criar)
                    return new FachadaPersistencia.Fachadas.FachadaMovimentos().CriarOperadorAtividade(objeto);
                else
                    return new FachadaPersistencia.Fachadas.FachadaMovimentos().AlterarTurnoAtividade(objeto);
            }
            else
                return retorno;
        }

        public List<string> PreencherComboComponente() {
            return new List<string>() { "Máquina",
                                        "Estacao de Trabalho"
                                      };
        }

        public List<string> PreencherComboStatus() {
            return new List<string>() { "Iniciado",
                                        "Terminado"
                                      };
        }

        /// <summary>
        /// Rejects an alter of a record whose code is 0. For a new record with code 0, it also
        /// checks the text form of CodigoAtividade. Every other case is marked valid, and Mensagem
        /// keeps whatever an earlier failure left.
        /// </summary>
        Retorno ValidarDados(TurnoAtividade objeto, ETipoCRUD eTipoCRUD) {
            if (objeto.Codigo == 0 && eTipoCRUD == ETipoCRUD.Alterar) {
                retorno.Status = false;
                retorno.Mensagem = "A Atividade não existe";
                return retorno;
            }

            else {
                if (objeto.Codigo == 0 && eTipoCRUD == ETipoCRUD.Criar) {
                    if (objeto.CodigoAtividade.ToString()=="") {
                        retorno.Status = false;
                        retorno.Mensagem = "A Atividade deve ser informado!";
                        return retorno;
                    }
                }
                retorno.Status = true;
                return retorno;
            }
        }

        public TurnoAtividade ObterAtividadePorCodigo(long codigo) {
            return new FachadaPersistencia.Fachadas.FachadaMovimentos().ObterAtividadePorCodigo(codigo);
        }



        /// <summary>
        /// Passes the component code and its ETipoComponente to the readings facade rather than the
        /// movements facade used by the rest of this controller.
        /// </summary>
        public List<ApontamentoTurno> ObterListaApontamentosPorComponente(long codigo, ETipoComponente componente) {
            return new FachadaPersistencia.Fachadas.FachadaApontamentos().ObterListaApontamentoPorComponente(codigo, componente);
        }
    }
}
