/*
 * Validates and persists production requests through the movements persistence facade, and
 * supplies fixed status and origin lists for combo boxes. Salvar first runs ValidarDados, which
 * writes into the single Retorno object held by the instance. It calls the facade to create or
 * alter only when that result's Status is true. Lookups and status updates go straight to a new
 * facade instance on each call.
 */
using SabreFramework.DominioProblema;

using ZennoVio.DominioProblema.Enumeradores;

using ZennoVio.DominioProblema.Movimentos;

using System.Collections.Generic;

namespace ZennoVio.Controladores.Movimentos {
    public class ControladorSolicitacaoProducao {
        /// <summary>
        /// Shared result object: ValidarDados sets Status and Mensagem on it and Salvar replaces it
        /// with the facade's result, so what it holds depends on the previous call made on this
        /// instance.
        /// </summary>
        Retorno retorno = new Retorno();

        public Retorno Salvar(SolicitacaoProducao objeto, ETipoCRUD eTipoCRUD) {
            retorno = ValidarDados(objeto, eTipoCRUD);
            // Excluir passes validation but matches neither branch, so Salvar returns the
            // validation result without any persistence call.
            if (retorno.Status && eTipoCRUD == ETipoCRUD.Criar)
                retorno = new FachadaPersistencia.Fachadas.FachadaMovimentos().CriarSolicitacaoProducao(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.Alterar)
                retorno = new FachadaPersistencia.Fachadas.FachadaMovimentos().AlterarSolicitacaoProducao(objeto);
            return retorno;
        }

        /// <summary>
        /// Rules are checked in order and the first failure returns. A code of 0 fails alter or
        /// delete, and an empty NumeroSolicitacao fails create or alter. A success only sets Status
        /// to true, so any Mensagem left by an earlier failure on this instance stays in place.
        /// </summary>
        public Retorno ValidarDados(SolicitacaoProducao objeto, ETipoCRUD eTipoCRUD) {
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir)) {
                retorno.Status = false;
                retorno.Mensagem = "O movimento não existe!";
                return retorno;
            }
            else if (objeto.NumeroSolicitacao=="" && (eTipoCRUD == ETipoCRUD.Criar || eTipoCRUD == ETipoCRUD.Alterar)) {
                retorno.Status = false;
                retorno.Mensagem = "O Número da solicitação de produção não pode estar em branco!";
                return retorno;
            }
            else
            {
                retorno.Status = true;
                return retorno;
            }
        }

        public Retorno AtualizarStatusSolicitacaoProducao(EStatus status, long codigoSolicitacao) {
            return new FachadaPersistencia.Fachadas.FachadaMovimentos().AtualizarStatusSolicitacaoProducao(status, codigoSolicitacao);
        }

        /// <summary>
        /// Returns a new list on every call in this fixed order, so a caller may change it without
        /// affecting later calls.
        /// </summary>
        public List<string> PreencherComboStatus() {
            return new List<string>() { "CRIADO",
                                        "EM ANDAMENTO",
                                        "CONCLUIDO",
                                        "FECHADO",
                                        "CANCELADO"
                                      };
        }
        public List<string> PreencherComboOrigem() {
            return new List<string>() { "PCP",
                                        "VENDAS"
                                      };
        }

        public SolicitacaoProducao ObterSolicitacaoPorCodigo(long codigoSolicitacao) {
            return new FachadaPersistencia.Fachadas.FachadaMovimentos().ObterSolicitacaoPorCodigo(codigoSolicitacao);
        }
    }
}
