/*
 * Coordinates production readings: it validates and saves them, cancels them singly or for a whole
 * production order, and handles the per-size grade movements tied to them. Saving and cancelling
 * share two guards. A reading with products or scrap cannot fall before the last closed inventory,
 * and a final reading must pass the traceability check for each product. Failures are written into
 * one Retorno held by the instance. Persistence and lookups go to the readings, registers,
 * traceability and characteristic facades, each created per call.
 */
using GalraRex.DominioProblema.Logistica;
using GalraRex.DominioProblema.Movimentacao;
using SabreFramework.DominioProblema;

using ZennoVio.DominioProblema.Enumeradores;

using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Fachadas;
using System.Collections.Generic;
using System;
using GalraRex.FachadaPersistencia.Fachadas.Movimentacao;

namespace ZennoVio.Controladores.Movimentos {
    public class CtrlApontamentoProducao {
        /// <summary>
        /// Used for failure results by ValidarDados, ValidarCancelamentoOP and CancelarApontamento.
        /// SalvarMovimentoCaracteristicaProduto and CancelarApontamentosOrdemProducao use a local
        /// Retorno instead.
        /// </summary>
        Retorno retorno = new Retorno();

        /// <summary>
        /// AtualizarCusto is forwarded only on create. Any type other than Criar is treated as
        /// alter, and alter does not receive the flag.
        /// </summary>
        public Retorno Salvar(Apontamento objeto, ETipoCRUD eTipoCRUD, Boolean AtualizarCusto = false) {
            retorno = ValidarDados(objeto, eTipoCRUD); 

            if (retorno.Status) {
                if (eTipoCRUD == ETipoCRUD.Criar)
                    return new FachadaApontamentos().CriarApontamentoProducao(objeto, AtualizarCusto);
                else
                    return new FachadaApontamentos().AlterarApontamentoProducao(objeto);
            }
            else
                return retorno;
        }

        /// <summary>
        /// Rules are checked in order and the first failure returns. Alter needs a nonzero code,
        /// and a new reading needs a responsible person and an hour.
        /// </summary>
        Retorno ValidarDados(Apontamento objeto, ETipoCRUD eTipoCRUD) {
            if (objeto.Codigo == 0 && eTipoCRUD == ETipoCRUD.Alterar) {
                retorno.Status = false;
                retorno.Mensagem = "O Apontamento não existe";
                return retorno;
            }

            else {
                if (objeto.Codigo == 0 && eTipoCRUD == ETipoCRUD.Criar) {
                    if (objeto.Responsavel == 0) {
                        retorno.Status = false;
                        retorno.Mensagem = "Um responsável deve ser informado!";
                        return retorno;
                    }
                    if (objeto.HoraApontamento.ToString() == "") {
                        retorno.Status = false;
                        retorno.Mensagem = "A hora do apontamento deve ser informada!";
                        return retorno;
                    }
                }

                // Because | binds tighter than &&, this reads as Concluido and a type of Inicio,
                // Manutencao, Parada or Preparação, with every | operand evaluated. The matching
                // starting reading for the same type and production order must exist and must not
                // be later than this one.
                if (objeto.Status == (int)EStatus.Concluido && objeto.TipoApontamento == ETipoApontamento.Inicio | objeto.TipoApontamento == ETipoApontamento.Manutencao | objeto.TipoApontamento == ETipoApontamento.Parada | objeto.TipoApontamento == ETipoApontamento.Preparação)
                {
                    Apontamento inicial = new FachadaApontamentos().ObterApontamentoParaValidacao(objeto.TipoApontamento, objeto.OrdemProducao);
                    if (inicial.Codigo == 0)
                    {
                        retorno.Status = false;
                        retorno.Mensagem = "Apontamento inicial não localizado!";
                        return retorno;
                    }
                    if(inicial.DataApontamento.Date > objeto.DataApontamento.Date)
                    {
                        retorno.Status = false;
                        retorno.Mensagem = "A data do apontamento de conclusão deve ser maior ou igual a data do aponamento de início!";
                        return retorno;
                    }
                    // Hours are compared only when both readings fall on the same day. A start at
                    // 14:00 and a conclusion at 13:00 on the same date fails, while a conclusion
                    // on a later date passes whatever its hour.
                    if (inicial.DataApontamento.Date == objeto.DataApontamento.Date)
                    {
                        if(inicial.HoraApontamento > objeto.HoraApontamento)
                        {
                            retorno.Status = false;
                            retorno.Mensagem = "A hora do apontamento de conclusão deve ser maior ou igual a data do apontamento de início!";
                            return retorno;
                        }
                    }

                }

                // Applies only to new readings that carry products or scrap. A true result from
                // the facade for the reading's date rejects it.
                if (objeto.Codigo == 0 && objeto.ApontamentoProdutos.Count > 0 | objeto.ApontamentoRefugos.Count>0) {
                    if(new FachadaApontamentos().ValidarInventarioEncerrado(objeto.DataApontamento)) {
                        retorno.Status = false;
                        retorno.Mensagem = "A data do apontamento e inferior à data do ultimo inventário encerrado!";
                        return retorno;
                    }
                }

                // Each product is checked in turn, and the first failing traceability result is
                // returned as is, replacing the shared result object.
                if (objeto.TipoApontamento == ETipoApontamento.Final) {
                    foreach (ApontamentoProduto produto in objeto.ApontamentoProdutos) {
                        retorno = new FachadaApontamentos().ValidarRastreabilidadeSaidaPA(produto);
                        if (!retorno.Status)
                            return retorno;
                    }
                }

                retorno.Status = true;
                return retorno;
            }
        }

        /// <summary>
        /// Only codigoApontamento is passed to the facade.
        /// </summary>
        public Apontamento ObterApontamento(long codigoApontamento, string codigoProduto = "") {
            return new FachadaApontamentos().ObterApontamento(codigoApontamento);
        }


        public List<DtoDadosApontamentosPainel> ObterApontamentosParaPainel(long codigoOP) {
            return new FachadaApontamentos().ObterApontamentosParaPainel(codigoOP);
        }

        public List<Apontamento> ObterListaApontamentos(long codigoOrdem) {
            return new FachadaApontamentos().ObterListaApontamentos(codigoOrdem);
        }

        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP) {
            return new FachadaCadastros().ObterProdutoERPPorCodigo(codigoProdutoERP);
        }

        public Retorno ValidarApontamentoParaControlesIniciaisObrigatorios(ProcessoControle controle, long codigoOrdem) {
            return new FachadaApontamentos().ObterApontamentoParaControleInicialObrigatorio(controle, codigoOrdem);
        }

        public Retorno VerificarProdutoControlaRastreabilidade(string codigo) {
            return new FachadaMovimentoRastreabilidade().VerificarProdutoRastreabilidade(codigo);
        }
        public DtoEtiquetaProdutoAcabado ObterDadosParaEtiqueta(string codigoApontamento, long codigoEmpresa)
        {
            return new FachadaApontamentos().ObterDadosParaEtiqueta(codigoApontamento, codigoEmpresa);
        }
        public bool VerificarProdutoUtilizaGrade(string CodigoProduto)
        {
            return new FachadaMovimentoCaracteristica().VerificarProdutoUtilizaGrade(CodigoProduto);
        }
        /// <summary>
        /// Sums the grade quantities and requires an exact match: 2 and 3 against 5 gives true,
        /// while 2 and 2 against 5 gives false. A null list gives false, and an empty list gives
        /// true only when QtdeAprovacao is 0.
        /// </summary>
        public bool ValidarQuantidadeParaConfirmar(List<MovimentoCaracteristicaProduto> movimento, decimal QtdeAprovacao)
        {
            decimal quantidade = new decimal();
            bool retorno = false;
            if(movimento != null)
            {
                foreach(MovimentoCaracteristicaProduto item in movimento)
                {
                    quantidade += item.Quantidade;
                }
                retorno = quantidade == QtdeAprovacao;
            }
            return retorno;
        }
        /// <summary>
        /// Inserts new items (code 0) and alters existing ones. The first insert's CodigoRegistro
        /// is stamped on every later new item before its insert, so all new items share one code.
        /// With three new items where the first returns 57, the second and third go in with code
        /// 57. Only the last call's result decides the final status and message.
        /// </summary>
        public Retorno SalvarMovimentoCaracteristicaProduto(List<MovimentoCaracteristicaProduto> movimento)
        {
            long Salvou = 0;
            Retorno retorno = new Retorno();
            foreach(MovimentoCaracteristicaProduto mov in movimento)
            {
                if(mov.Codigo == 0)
                {
                    if (Salvou > 0)
                        mov.Codigo = Salvou;
                    retorno = new FachadaMovimentoCaracteristica().Incluir(mov);
                    if (Salvou == 0)
                        Salvou = retorno.CodigoRegistro;
                }
                else
                    retorno = new FachadaMovimentoCaracteristica().Alterar(mov);
            }
            if(retorno.Status)
                retorno.Mensagem = "Movimento grade salvo com sucesso!";
            else
                retorno.Mensagem = "Houve um problema ao salvar o movimento grade: " + retorno.Mensagem;

            return retorno;
        }
        public bool ValidarQuantidadeParaBaixaNoEstoque(string codigoERP, decimal quantidade)
        {
            // When negative stock is allowed the check always passes. Otherwise a quantity of 10
            // against an ERP quantity of 8 fails, and 8 against 8 passes.
            if (Utilitarios.UtlValidacao.BaixaEstoqueNegativo()) return true;
            ProdutoERP produtoERP = new FachadaCadastros().ObterProdutoERPPorCodigo(codigoERP);
            return quantidade <= produtoERP.Quantidade;
        }
        /// <summary>
        /// Runs the same inventory and traceability guards used for cancelling over every reading
        /// of the order, without cancelling anything. It stops at the first failure and returns a
        /// fresh successful Retorno when all readings pass.
        /// </summary>
        public Retorno ValidarCancelamentoOP(List<Apontamento> apontamentos)
        {
            foreach (var apontamento in apontamentos)
            {
                if (apontamento.ApontamentoProdutos.Count > 0 | apontamento.ApontamentoRefugos.Count > 0)
                {
                    if (new FachadaApontamentos().ValidarInventarioEncerrado(apontamento.DataApontamento))
                    {
                        retorno.Status = false;
                        retorno.Mensagem = "A data do apontamento e inferior à data do ultimo inventário encerrado!";
                        return retorno;
                    }
                }

                if (apontamento.TipoApontamento == ETipoApontamento.Final)
                {
                    foreach (ApontamentoProduto produto in apontamento.ApontamentoProdutos)
                    {
                        retorno = new FachadaApontamentos().ValidarRastreabilidadeSaidaPA(produto);
                        if (!retorno.Status)
                            return retorno;
                    }
                }
            }
            return new Retorno(true);
        }
        /// <summary>
        /// The cancellation reaches the facade only after both guards pass. Here the inventory
        /// guard applies to any reading with products or scrap, new or not.
        /// </summary>
        public Retorno CancelarApontamento(Apontamento objeto)
        {
            if(objeto.ApontamentoProdutos.Count > 0 | objeto.ApontamentoRefugos.Count > 0)
            {
                if (new FachadaApontamentos().ValidarInventarioEncerrado(objeto.DataApontamento))
                {
                    retorno.Status = false;
                    retorno.Mensagem = "A data do apontamento e inferior à data do ultimo inventário encerrado!";
                    return retorno;
                }
            }
            if (objeto.TipoApontamento == ETipoApontamento.Final)
            {
                foreach (ApontamentoProduto produto in objeto.ApontamentoProdutos)
                {
                    retorno = new FachadaApontamentos().ValidarRastreabilidadeSaidaPA(produto);
                    if (!retorno.Status)
                        return retorno;
                }
            }
            return new FachadaApontamentos().CancelarApontamento(objeto);
        }
        /// <summary>
        /// Cancels each reading of the order in turn, and a failed guard does not stop the loop.
        /// The result is therefore that of the last reading, and an order with no readings returns
        /// a default-constructed Retorno. Any exception stops the loop and becomes a failure
        /// carrying its message.
        /// </summary>
        public Retorno CancelarApontamentosOrdemProducao(long codigoOP)
        {
            List<Apontamento> Apontamentos = new FachadaApontamentos().ObterApontamentosPorOrdemProducao(codigoOP);
            Retorno retorno = new Retorno();
            try
            {
                foreach (Apontamento apontamento in Apontamentos)
                {
                    retorno = CancelarApontamento(apontamento);
                }
            }
            catch (Exception ex)
            {
                return new Retorno(false, "Problema ao caneclar Apontamento. " + ex.Message);
            }

            return retorno;
        }

        /// <summary>
        /// Builds one movement per colour and size pair, so two colours with three sizes each give
        /// six movements. Codes stay 0 so that SalvarMovimentoCaracteristicaProduto inserts them,
        /// and the company is fixed at 1.
        /// </summary>
        public List<MovimentoCaracteristicaProduto> ObterObjetoMovimentoPelaCaracteristica(CaracteristicaProduto Caracteristica, GalraRex.DominioProblema.Enumeradores.EStatusMovimentoCaracteristica Status)
        {
            List<MovimentoCaracteristicaProduto> movimentos = new System.Collections.Generic.List<MovimentoCaracteristicaProduto>();
            foreach (var cor in Caracteristica.Cores)
            {
                foreach (var tamanho in cor.Tamanhos)
                {
                    MovimentoCaracteristicaProduto movimento = new MovimentoCaracteristicaProduto();

                    movimento.Codigo = 0;
                    movimento.CodigoCaracteristica = tamanho.CodigoCaracterisitaTamanho;
                    movimento.Quantidade = tamanho.QuantidadeMovimento;
                    movimento.Status = Status;
                    movimento.CodigoEmpresa = 1;

                    movimentos.Add(movimento);
                }
            }
            return movimentos;
        }

        /// <summary>
        /// Builds an SQL filter fragment, quoting each code and doubling any embedded quote: codes
        /// 10 and O'X give And Codigo in ('10', 'O''X'). A comma is added only while i is below the
        /// count, so none follows the last code. An empty list gives an empty string.
        /// </summary>
        public string ObterCodigosSimilares(List<ZennoVio.DominioProblema.Interfaces.IProdutoAcabado> Prods)
        {
            if (Prods.Count > 0) {
                int i = 1;
                string cods = "";
                foreach (ZennoVio.DominioProblema.Interfaces.IProdutoAcabado item in Prods) {
                    cods += "'" + (item.Codigo + "").Replace("'", "''") + "'";
                    cods += i < Prods.Count ? ", " : "";
                    i++;
                }

                return $"And Codigo in ({cods})";
            }
            else
                return "";
        }
    }
}
