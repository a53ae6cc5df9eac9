/*
 * Coordinates production orders between callers and the movements persistence facade. Saving runs
 * ValidarDados on the shared retorno field and sends only Criar and Alterar on to the facade.
 * CriarOrdemProducaoAutomatica builds an order from a product's engineering, scales it by quantity
 * and saves it. IdentificarProcessoAtual walks the order's plan in a fixed order to find the first
 * unfinished step, and ObterQuantidadeProcessos gives the total that this progress is measured
 * against. CancelarOP, ReabrirOP and AtualizarCustosProducao change statuses or costs across each
 * work centre and its components before updating or saving the order, and most other methods hand
 * their arguments straight to a new facade instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using ZennoVio.FachadaPersistencia.Fachadas;
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Cadastros;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorOrdemProducao
    {
        /// <summary>
        /// Shared by Salvar and ValidarDados: ValidarDados writes Status and Mensagem into this
        /// object and returns it, and Salvar then replaces it with the facade's result. A Retorno
        /// handed out by an earlier ValidarDados call is therefore the same object a later
        /// validation on this controller overwrites.
        /// </summary>
        Retorno retorno = new Retorno();

        /// <summary>
        /// Returns the validation result unchanged when validation fails, or for any operation
        /// other than Criar and Alterar. For Excluir, this means only the checks run and nothing is
        /// deleted here.
        /// </summary>
        public Retorno Salvar(OrdemProducao objeto, ETipoCRUD eTipoCRUD)
        {
            // Validation has to come first, because both persistence branches below test the
            // Status it leaves in retorno.
            retorno = ValidarDados(objeto, eTipoCRUD);

            if (retorno.Status && eTipoCRUD == ETipoCRUD.Criar)
                retorno = new FachadaMovimentos().CriarOrdemProducao(objeto);
            else if (retorno.Status && eTipoCRUD == ETipoCRUD.Alterar)
                retorno = new FachadaMovimentos().AlterarOrdemProducao(objeto);

            return retorno;
        }

        /// <summary>
        /// Checks are tried in order and the first match wins. An order with Codigo 0 cannot be
        /// changed or deleted, and an order with an empty Numero cannot be changed. Creation with
        /// an empty Numero still passes, since only Alterar tests it.
        /// </summary>
        public Retorno ValidarDados(OrdemProducao objeto, ETipoCRUD eTipoCRUD)
        {
            if (objeto.Codigo == 0 && (eTipoCRUD == ETipoCRUD.Alterar || eTipoCRUD == ETipoCRUD.Excluir))
            {
                retorno.Status = false;
                retorno.Mensagem = "O movimento não existe!";
                return retorno;
            }
            else if (objeto.Numero == "" && eTipoCRUD == ETipoCRUD.Alterar)
            {
                retorno.Status = false;
                retorno.Mensagem = "O Número da ordem de produção não pode estar em branco!";
                return retorno;
            }
            else
            {
                // Only the Status is set on success, so any Mensagem left in the shared field by
                // an earlier call is still there.
                retorno.Status = true;
                return retorno;
            }
        }

        /// <summary>
        /// This and the lookup methods below each create a new FachadaMovimentos and return its
        /// result as is, without any checks here.
        /// </summary>
        public Retorno AtualizarStatusOrdemProducao(EStatus status, long codigoOP)
        {
            return new FachadaMovimentos().AtualizarStatusOrdemProducao(status, codigoOP);
        }

        public OrdemProducao ObterOrdemProducao(long codigoOP)
        {
            return new FachadaMovimentos().ObterOrdemProducao(codigoOP);
        }

        public OrdemProducao ObterOPCustosAtualizados(long codigoOP)
        {
            return new FachadaMovimentos().ObterOPCustosAtualizados(codigoOP);
        }

        public ICentroTrabalho ObterCentrosTrabalhoOPPorCodigo(long codigoCT)
        {
            return new FachadaMovimentos().ObterCentroTrabalhoOPPorCodigo(codigoCT);
        }

        public IEstacaoTrabalho ObterEstacaoTrabalhoOPPorCodigo(long codigoET)
        {
            return new FachadaMovimentos().ObterEstacaoTrabalhoOPPorCodigo(codigoET);
        }

        public IMaquina ObterOPMaquinaPorCodigo(long codigoMaquina)
        {
            return new FachadaMovimentos().ObterOPMaquinaPorCodigo(codigoMaquina);
        }

        public IMateriaPrima ObterMateriaPrimaOrdemProducaoPorCodigo(long codigoMP)
        {
            return new FachadaMovimentos().ObterMateriaPrimaOrdemProducaoPorCodigo(codigoMP);
        }

        public IProdutoAcabado ObterProdutoIntermediarioOrdemProducaoPorCodigo(long codigoPI)
        {
            return new FachadaMovimentos().ObterProdutoIntermediarioOrdemProducaoPorCodigo(codigoPI);
        }

        public IRefugo ObterRefugoOrdemProducaoPorCodigo(long codigoRefugo)
        {
            return new FachadaMovimentos().ObterRefugoOrdemProducaoPorCodigo(codigoRefugo);
        }

        /// <summary>
        /// ComCancelados defaults to false and is passed through unchanged. ValidarConclusaoSaidaPA
        /// relies on that default.
        /// </summary>
        public List<DtoDadosSaidaPA> ObterDtoDadosSaidaPA(long codigoOP, bool ComCancelados = false)
        {
            return new FachadaMovimentos().ObterDadosSaidaPA(codigoOP, ComCancelados);
        }

        public DtoDadosConclusaoOP ObterDadosConclusaoOP(long codigoOP)
        {
            return new FachadaMovimentos().ObterDadosConclusaoOP(codigoOP);
        }

        /// <summary>
        /// Fixed display labels in this order. They are literal strings, not built from EStatus, so
        /// adding a status to the enum does not change this list.
        /// </summary>
        public List<string> PreencherComboStatus()
        {
            return new List<string>()
            {
                "CRIADO",
                "EM ANDAMENTO",
                "CONCLUIDO",
                "FECHADO",
                "CANCELADO",
                "PAUSA",
                "RETOMADA",
            };
        }

        /// <summary>
        /// Succeeds when the order has no controls, or none that is both required (Exigido) and of
        /// the initial checkpoint type. Otherwise each such control is validated in list order
        /// against the order's apontamentos, and the first failing Retorno is returned as is.
        /// </summary>
        public Retorno ValidarControlesInicioOrdemProducao(OrdemProducao ordem)
        {
            Retorno retorno = new Retorno();
            // Controls are loaded by the order's Codigo with the "OP" key, so an order not yet
            // saved (Codigo 0) is looked up under that code.
            List<ProcessoControle> controles = new CtrlProcessoControle(ordem.Codigo, "OP").ObterListaControle(ordem.Codigo);
            if (controles.Count > 0)
            {
                List<ProcessoControle> controlesIniciais = controles.Where(controle => controle.Controle.Exigido == true && controle.Controle.ePontoChecagem == EPontoChecagem.Iniciais).ToList();
                if (controlesIniciais.Count == 0)
                    return new Retorno(true);
                foreach (var controleInicial in controlesIniciais)
                {
                    retorno = new CtrlApontamentoProducao().ValidarApontamentoParaControlesIniciaisObrigatorios(controleInicial, ordem.Codigo);
                    if (!retorno.Status)
                        return retorno;
                }
                // Every validation passed at this point, so a fresh success Retorno replaces the
                // last one, dropping any message it carried.
                if (retorno.Status)
                    retorno = new Retorno(true);
            }
            else
            {
                retorno = new Retorno(true);
            }
            return retorno;
        }

        /// <summary>
        /// Builds an order from the product's engineering record, scales it by quantity and saves
        /// it as a new order. The order is returned even when saving fails. In that case its Codigo
        /// stays unset, so callers must check Codigo to know whether it was persisted.
        /// </summary>
        public OrdemProducao CriarOrdemProducaoAutomatica(ProdutoAcabado produto, decimal quantidade, DateTime dateEntrega, long codigoLote)
        {
            OrdemProducao OPNova = new OrdemProducao();
            ControladorCadEngenhariaProduto ctrlEngenharia = new ControladorCadEngenhariaProduto();
            EngenhariaProduto engenharia = ctrlEngenharia.ObterEngenhariaPorProdutoAcabado(produto.Codigo);

            // The number joins the lot code and the two-digit current year. For lot 42 it reads
            // "OP L.: 42 /" followed by those two digits.
            OPNova.Numero = "OP L.: " + codigoLote.ToString() + " /" + DateTime.Now.ToString("yy");
            OPNova.CodigoVinculoLote = codigoLote;
            OPNova.CodigoVinculoEngenharia = engenharia.Codigo;
            OPNova.DataEntrega = dateEntrega;
            OPNova.DataCriacao = DateTime.Now;
            OPNova.Status = EStatus.Criado;
            // The engineering's plan object is assigned directly, so the scaling below works on
            // that same Plano instance and its centres.
            OPNova.ProdutoAcabado = engenharia.ProdutoAcabado;
            OPNova.Plano = engenharia.Plano;
            OPNova.Quantidade = quantidade;
            OPNova.QuantidadePorCarga = engenharia.QuantidadePorCarga;
            // Scaling runs before Salvar so that the saved cycle, quantities and operation costs
            // already reflect the ordered quantity.
            OPNova = AtualizarValoresPelaQuantidade(OPNova, quantidade);
            Retorno salvarRetorno = Salvar(OPNova, ETipoCRUD.Criar);
            if (salvarRetorno.Status)
                OPNova.Codigo = salvarRetorno.CodigoRegistro;

            return OPNova;
        }

        /// <summary>
        /// Multiplies the per-unit plan by quantity in place and returns the same order object. The
        /// cycle is converted to a TimeSpan and its ticks are multiplied, so a 30-minute cycle with
        /// quantity 3 becomes 90 minutes before being formatted back. Raw-material and intermediate
        /// quantities and station and machine operation costs are multiplied too. Refugos and
        /// MaoDeObras are not scaled.
        /// </summary>
        private OrdemProducao AtualizarValoresPelaQuantidade(OrdemProducao ordemProducao, decimal quantidade)
        {
            TimeSpan ciclo = UtlFormatacao.ConverteParaTimeSapn(ordemProducao.Plano.Ciclo);
            // The decimal product is cast to long ticks, so any fraction of a tick is dropped.
            ciclo = TimeSpan.FromTicks((long)(ciclo.Ticks * quantidade));
            ordemProducao.Plano.Ciclo = UtlFormatacao.FormatarHoraMinutoSegundo(ciclo);
            foreach (var CT in ordemProducao.Plano.CentrosTrabalho)
            {
                foreach (var MP in CT.MateriasPrimas)
                {
                    MP.Quantidade *= quantidade;
                }
                foreach (var PI in CT.ProdutosIntermediarios)
                {
                    PI.Quantidade *= quantidade;
                }
                foreach (var ET in CT.EstacoesTrabalho)
                {
                    ET.CustoOperacao *= quantidade;
                }
                foreach (var Maquina in CT.Maquinas)
                {
                    Maquina.CustoOperacao *= quantidade;
                }
            }



            return ordemProducao;
        }

        /// <summary>
        /// Finds the first unfinished step of the order and reports it together with a progress
        /// count. The walk goes by work centre, then its intermediates, its unlinked raw materials,
        /// its stations and machines by sequence (with raw materials linked to a started
        /// component), its refugos, its finished-product output and finally the centre itself. The
        /// counter rises by one for each item passed, so ProgressoAtual can be compared with
        /// QuantidadeProcessos from ObterQuantidadeProcessos.
        /// </summary>
        public ProgressoProducao IdentificarProcessoAtual(OrdemProducao ordem)
        {
            int progresso = 0;
            ProgressoProducao progressoAtual = new ProgressoProducao();
            progressoAtual.QuantidadeProcessos = ObterQuantidadeProcessos(ordem.Plano.CentrosTrabalho);
            progressoAtual.CodigoOrdemProducao = ordem.Codigo;
            progressoAtual.SaidaPA = 0;

            // A freshly created order has not started any centre yet, so the order itself is
            // reported with progress 0 and the total quantity.
            if (ordem.Status == EStatus.Criado)
            {
                progressoAtual.StatusProgresso = ordem.Status;
                progressoAtual.EComponente = EComponenteProgresso.OP;
                progressoAtual.CodigoComponente = ordem.Codigo.ToString();
                progressoAtual.CodigoComponenteMov = ordem.Codigo;
                progressoAtual.NomeComponente = ordem.Numero;
                progressoAtual.Produto.Codigo = ordem.ProdutoAcabado.Codigo;
                progressoAtual.Produto.Quantidade = ordem.QuantidadeTotal; ;
                progressoAtual.ProgressoAtual = progresso;
                return progressoAtual;
            }
            else
            {
                List<ComponenteCentroTrabalho> componentes = new List<ComponenteCentroTrabalho>();
                foreach (ICentroTrabalho centro in ordem.Plano.CentrosTrabalho)
                {
                    progresso++;
                    // A centre still in Criado is reported before any of its components, so none
                    // of its items is examined.
                    if (centro.Status == EStatus.Criado)
                    {
                        progressoAtual.StatusProgresso = centro.Status;
                        progressoAtual.EComponente = EComponenteProgresso.CT;
                        progressoAtual.CodigoComponente = centro.Codigo.ToString();
                        progressoAtual.CodigoComponenteMov = centro.CodigoNoMovimento;
                        progressoAtual.NomeComponente = centro.Nome;
                        progressoAtual.ProgressoAtual = progresso;
                        return progressoAtual;

                    }

                    // For example, a started centre whose only intermediate is concluded and whose
                    // first unlinked raw material is pending counts centre 1 and intermediate 2,
                    // and then returns that raw material with progress 3.
                    foreach (IProdutoAcabado PI in centro.ProdutosIntermediarios)
                    {
                        progresso++;
                        if (PI.Status < EStatus.Concluido)
                        {
                            progressoAtual.StatusProgresso = PI.Status;
                            progressoAtual.EComponente = EComponenteProgresso.PI;
                            progressoAtual.CodigoComponente = PI.Codigo;
                            progressoAtual.CodigoComponenteMov = PI.CodigoNoMovimento;
                            progressoAtual.NomeComponente = PI.Nome;
                            progressoAtual.Produto.Codigo = PI.Codigo;
                            progressoAtual.Produto.Quantidade = PI.Quantidade;
                            progressoAtual.ProgressoAtual = progresso;
                            return progressoAtual;
                        }
                    }

                    foreach (IMateriaPrima MP in centro.MateriasPrimas)
                    {
                        progresso++;
                        // Only raw materials with an empty link type are reported here. Materials
                        // linked to a station or machine are handled in the component loop once
                        // that component has started.
                        if (MP.Status < EStatus.Concluido && MP.TipoComponenteVinculo == "")
                        {
                            progressoAtual.StatusProgresso = MP.Status;
                            progressoAtual.EComponente = EComponenteProgresso.MP;
                            progressoAtual.CodigoComponente = MP.Codigo;
                            progressoAtual.CodigoComponenteMov = MP.CodigoMPMov;
                            progressoAtual.NomeComponente = MP.Nome;
                            progressoAtual.Produto.Codigo = MP.Codigo;
                            progressoAtual.Produto.Quantidade = MP.Quantidade;
                            progressoAtual.ProgressoAtual = progresso;
                            return progressoAtual;
                        }
                    }

                    // The list is rebuilt for each centre, holding its stations and machines as
                    // one list sorted by SequenciaCT, so both kinds are visited in their shared
                    // sequence.
                    componentes.Clear();
                    foreach (var ET in centro.EstacoesTrabalho)
                    {
                        ComponenteCentroTrabalho novoComponente = new ComponenteCentroTrabalho();
                        novoComponente.TipoComponente = ETipoComponente.Estacao;
                        novoComponente.CodigoCentroTrabalho = centro.Codigo;
                        novoComponente.CodigoComponente = ET.CodigoNoMovimento;
                        novoComponente.NomeComponente = ET.Nome;
                        novoComponente.SequenciaCT = ET.SequenciaCTrabalho;
                        novoComponente.Status = ET.Status;
                        componentes.Add(novoComponente);
                    }
                    foreach (var Maquina in centro.Maquinas)
                    {
                        ComponenteCentroTrabalho novoComponente = new ComponenteCentroTrabalho();
                        novoComponente.TipoComponente = ETipoComponente.Maquina;
                        novoComponente.CodigoCentroTrabalho = centro.Codigo;
                        novoComponente.CodigoComponente = Maquina.CodigoNoMovimento;
                        novoComponente.NomeComponente = Maquina.Nome;
                        novoComponente.SequenciaCT = Maquina.SequenciaCTrabalho;
                        novoComponente.Status = Maquina.Status;
                        componentes.Add(novoComponente);
                    }
                    // OrderBy is a stable sort, so a station and a machine with the same sequence
                    // keep the stations-first order in which they were added.
                    componentes = componentes.OrderBy(e => e.SequenciaCT).ToList();

                    for (int j = 1; j <= componentes.Count; j++)
                    {
                        progresso++;
                        ComponenteCentroTrabalho componenteAtual = componentes[j - 1];
                        if (componenteAtual.Status < EStatus.Concluido)
                        {
                            //MP por Maquina
                            if (componenteAtual.Status > EStatus.Criado)
                            {
                                foreach (var MP in centro.MateriasPrimas)
                                {
                                    ETipoComponente etipo = MP.TipoComponenteVinculo == "Máquina" ? ETipoComponente.Maquina : ETipoComponente.Estacao;
                                    if (MP.Status < EStatus.Concluido && 
                                        MP.CodigoVinculoComponente == new FachadaMovimentos().ObterCodigoCadastroComponentePeloMovimento(componenteAtual.TipoComponente, componenteAtual.CodigoComponente) &&
                                        etipo == componenteAtual.TipoComponente)
                                    {
                                        progressoAtual.StatusProgresso = MP.Status;
                                        progressoAtual.EComponente = EComponenteProgresso.MP;
                                        progressoAtual.CodigoComponente = MP.Codigo;
                                        progressoAtual.CodigoComponenteMov = MP.CodigoMPMov;
                                        progressoAtual.NomeComponente = MP.Nome;
                                        progressoAtual.Produto.Codigo = MP.Codigo;
                                        progressoAtual.Produto.Quantidade = MP.Quantidade;
                                        progressoAtual.ProgressoAtual = progresso;
                                        return progressoAtual;
                                    }
                                }
                            }
                            // When no linked material is pending, the component is reported and
                            // the counter rises once more, so a component found here adds two to
                            // the progress. CodigoComponente carries the centre's code and
                            // CodigoComponenteMov the component's movement code.
                            progresso++;
                            progressoAtual.StatusProgresso = componenteAtual.Status;
                            progressoAtual.EComponente = componenteAtual.TipoComponente == ETipoComponente.Maquina ? EComponenteProgresso.Maquina : EComponenteProgresso.Estacao;
                            progressoAtual.CodigoComponente = componenteAtual.CodigoCentroTrabalho.ToString();
                            progressoAtual.CodigoComponenteMov = componenteAtual.CodigoComponente;
                            progressoAtual.NomeComponente = componenteAtual.NomeComponente;
                            progressoAtual.ProgressoAtual = progresso;
                            return progressoAtual;
                        }
                    }

                    foreach (var Refugo in centro.Refugos)
                    {
                        progresso++;
                        if (Refugo.Status < EStatus.Concluido)
                        {
                            progressoAtual.StatusProgresso = Refugo.Status;
                            progressoAtual.EComponente = EComponenteProgresso.Refugo;
                            progressoAtual.CodigoComponente = Refugo.Codigo;
                            progressoAtual.CodigoComponenteMov = Refugo.CodigoNoMovimento;
                            progressoAtual.NomeComponente = Refugo.Nome;
                            progressoAtual.Produto.Codigo = Refugo.Codigo;
                            progressoAtual.Produto.Quantidade = Refugo.Quantidade;
                            progressoAtual.ProgressoAtual = progresso;
                            return progressoAtual;
                        }

                    }

                    // The output step applies only to a centre flagged with SaidaPA 1 that is not
                    // concluded, and only while the order has no concluded output apontamento.
                    if(centro.Status < EStatus.Concluido && centro.SaidaPA == 1 && !ValidarConclusaoSaidaPA(ordem.Codigo))
                    {
                        progresso++;
                        progressoAtual.StatusProgresso = centro.Status;
                        progressoAtual.EComponente = EComponenteProgresso.SaidaOP;
                        progressoAtual.CodigoComponenteMov = centro.CodigoNoMovimento;
                        progressoAtual.CodigoComponente = centro.Codigo.ToString();
                        progressoAtual.NomeComponente = centro.Nome;
                        progressoAtual.Produto.Codigo = ordem.ProdutoAcabado.Codigo;
                        progressoAtual.Produto.Quantidade = ordem.Quantidade;
                        progressoAtual.ProgressoAtual = progresso;
                        progressoAtual.SaidaPA = 1;
                        return progressoAtual;
                    }

                    if (centro.Status < EStatus.Concluido)
                    {
                        progressoAtual.StatusProgresso = centro.Status;
                        progressoAtual.EComponente = EComponenteProgresso.CT;
                        progressoAtual.CodigoComponente = centro.Codigo.ToString();
                        progressoAtual.CodigoComponenteMov = centro.CodigoNoMovimento;
                        progressoAtual.NomeComponente = centro.Nome;
                        progressoAtual.ProgressoAtual = progresso;
                        return progressoAtual;
                    }
                }
                // Every centre is concluded or beyond at this point. A still-open order is
                // reported itself, with the progress counted over all items.
                if (ordem.Status < EStatus.Concluido)
                {
                    progressoAtual.StatusProgresso = ordem.Status;
                    progressoAtual.EComponente = EComponenteProgresso.OP;
                    progressoAtual.CodigoComponente = ordem.Codigo.ToString();
                    progressoAtual.CodigoComponenteMov = ordem.Codigo;
                    progressoAtual.NomeComponente = ordem.Numero;
                    progressoAtual.ProgressoAtual = progresso;
                    return progressoAtual;
                }
                else if (ordem.Status == EStatus.Concluido || ordem.Status == EStatus.Retomada)
                {
                    progressoAtual.StatusProgresso = ordem.Status;
                    progressoAtual.EComponente = EComponenteProgresso.SaidaOP;
                    progressoAtual.CodigoComponente = ordem.Codigo.ToString();
                    progressoAtual.CodigoComponenteMov = ordem.Codigo;
                    progressoAtual.NomeComponente = ordem.Numero;
                    progressoAtual.Produto.Codigo = ordem.ProdutoAcabado.Codigo;
                    progressoAtual.Produto.Quantidade = ordem.Quantidade;
                    progressoAtual.ProgressoAtual = progresso;
                    return progressoAtual;
                }
                else
                    return progressoAtual;
            }            
        }

        /// <summary>
        /// Counts the steps of a plan, starting from 2 and adding one per centre and one per
        /// station, machine, raw material and intermediate. Refugos are not counted. For example,
        /// one centre with two stations, one machine, three raw materials and no intermediates
        /// gives 2 + 1 + 2 + 1 + 3 = 9.
        /// </summary>
        public long ObterQuantidadeProcessos(List<ICentroTrabalho> centros)
        {
            long quantidadeProcessos = 2; // iniciado com 2, pois o primeiro processo conta como 2.
            foreach (var centro in centros)
            {
                quantidadeProcessos++;
                foreach (var Estacao in centro.EstacoesTrabalho)
                {
                    quantidadeProcessos++;
                }
                foreach (var Maquina in centro.Maquinas)
                {
                    quantidadeProcessos++;
                }
                foreach (var MP in centro.MateriasPrimas)
                {
                    quantidadeProcessos++;
                }
                foreach (var PI in centro.ProdutosIntermediarios)
                {
                    quantidadeProcessos++;
                }
            }

            return quantidadeProcessos;
        }

        /// <summary>
        /// Returns true as soon as any output record for the order is concluded. Records are
        /// fetched with the default that leaves cancelled ones out, and an empty list gives false.
        /// </summary>
        private bool ValidarConclusaoSaidaPA(long codigoOP)
        {
            List<DtoDadosSaidaPA> _apontamentosSaida = ObterDtoDadosSaidaPA(codigoOP);
            foreach (var movimento in _apontamentosSaida)
            {
                if (movimento.Status == EStatus.Concluido)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when at least one work centre in the plan is flagged with SaidaPA 1. An empty plan
        /// gives false.
        /// </summary>
        public bool ValidarCTSaidaPA(OrdemProducao ordem)
        {
            foreach (var centro in ordem.Plano.CentrosTrabalho)
            {
                if (centro.SaidaPA == 1)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Maps the component found by IdentificarProcessoAtual to the matching apontamento type.
        /// Any value without its own case falls back to the order-level type.
        /// </summary>
        public ETipoApontamento ObterEnumeradorApontamento(EComponenteProgresso eComponente)
        {
            switch (eComponente)
            {
                case EComponenteProgresso.OP:
                    return ETipoApontamento.OP;
                case EComponenteProgresso.CT:
                    return ETipoApontamento.CT;
                case EComponenteProgresso.Estacao:
                    return ETipoApontamento.CTEstacao;
                case EComponenteProgresso.Maquina:
                    return ETipoApontamento.CTMaquina;
                case EComponenteProgresso.MP:
                    return ETipoApontamento.CTMateriaPrima;
                case EComponenteProgresso.SaidaOP:
                    return ETipoApontamento.OPSaidaPA;
                case EComponenteProgresso.PI:
                    return ETipoApontamento.CTProdutoIntermediario;
                case EComponenteProgresso.SaidaPA:
                    return ETipoApontamento.CTSaidaPA;
                case EComponenteProgresso.Refugo:
                    return ETipoApontamento.CTRefugo;
                default:
                    return ETipoApontamento.OP;
            }
        }


        /// <summary>
        /// Returns success without looking at the order.
        /// </summary>
        public Retorno VerificarRequisitosParaAberturaDaProducao(OrdemProducao op)
        {
            return new Retorno(true);
        }

        public Retorno ExcluirMaoDeObraOP(IMaoDeObra objeto)
        {
            return new FachadaMovimentos().ExcluirMaoDeObraOP(objeto);
        }

        /// <summary>
        /// The intermediate and raw-material removals take a code, while the other two removals
        /// take the object itself.
        /// </summary>
        public Retorno ExcluirOPPI(long codigo)
        {
            return new FachadaMovimentos().ExcluirOPPI(codigo);
        }

        public Retorno ExcluirOPPS(IProdutoAcabado objeto)
        {
            return new FachadaMovimentos().ExcluirOPPS(objeto);
        }

        public Retorno ExcluirOPMP(long codigo)
        {
            return new FachadaMovimentos().ExcluirOPMP(codigo);
        }

        /// <summary>
        /// Cancels the order's apontamentos one by one and then marks the whole plan and the order
        /// as cancelled. CtrlApontamentoProducao decides first whether cancelling is allowed, and a
        /// refusal is returned before anything changes. Apontamentos already cancelled count as
        /// successes and are not sent to the facade again.
        /// </summary>
        public Retorno CancelarOP(OrdemProducao ordem)
        {
            Retorno retorno = new Retorno();
            List<Apontamento> movimentos = new FachadaApontamentos().ObterApontamentosPorOrdemProducao(ordem.Codigo);
            retorno = new CtrlApontamentoProducao().ValidarCancelamentoOP(movimentos);
            if (!retorno.Status)
                return retorno;
            foreach (var movimento in movimentos)
            {
                // The loop stops at the first movement that fails to cancel, and that failure
                // reaches the check below, so the order is not cancelled.
                if (movimento.Status != (int)EStatus.Cancelado)
                    retorno = new FachadaApontamentos().CancelarApontamento(movimento);
                else
                    retorno = new Retorno(true, "Apontamento já foi cancelado!");
                if (!retorno.Status)
                    break;
            }

            // If any apontamento failed, nothing below runs and that failure is returned. With no
            // apontamentos, the validation result alone has already been checked to be a success.
            if (retorno.Status || movimentos.Count == 0)
            {
                // Component statuses are saved first, then the order status, then the log. A
                // failure in either of the first two steps is returned at once; otherwise the
                // returned status is the log write's. The message is replaced even when that write failed.
                retorno = AtualizarStatusComponentesOPCancelamento(ordem);
                if (!retorno.Status)
                    return retorno;
                retorno = new FachadaMovimentos().AtualizarStatusOrdemProducao(EStatus.Cancelado, ordem.Codigo);
                if (!retorno.Status)
                    return retorno;
                retorno = new FachadaConfiguracoes().GravarLogSenhas("Cancelamento da Ordem de Produção Código: " + ordem.Codigo.ToString(), UtlGeral.ObterUsuarioLogado(), "", "Ordem de Produção");
                retorno.Mensagem = "Ordem de Produção Cancelada";
            }
            return retorno;
        }

        /// <summary>
        /// Sets every centre and its stations, machines, raw materials, intermediates and refugos
        /// to Cancelado in memory, then saves the order as a change. MaoDeObras keep their status.
        /// Because the save goes through ValidarDados, an order with Codigo 0 or an empty Numero is
        /// refused and nothing is persisted.
        /// </summary>
        public Retorno AtualizarStatusComponentesOPCancelamento(OrdemProducao ordem)
        {
            foreach (var centro in ordem.Plano.CentrosTrabalho)
            {
                centro.Status = EStatus.Cancelado;
                foreach (var estacao in centro.EstacoesTrabalho)
                {
                    estacao.Status = EStatus.Cancelado;
                }
                foreach (var maquina in centro.Maquinas)
                {
                    maquina.Status = EStatus.Cancelado;
                }
                foreach (var MP in centro.MateriasPrimas)
                {
                    MP.Status = EStatus.Cancelado;
                }
                foreach (var ProdInter in centro.ProdutosIntermediarios)
                {
                    ProdInter.Status = EStatus.Cancelado;
                }
                foreach (var refugo in centro.Refugos)
                {
                    refugo.Status = EStatus.Cancelado;
                }
            }

            return Salvar(ordem, ETipoCRUD.Alterar);
        }

        /// <summary>
        /// Sets each station and machine, then its centre, and finally the order to EmAndamento
        /// through separate facade calls keyed by movement codes. The results of the component and
        /// centre updates are overwritten in turn, so the value returned is the order update's.
        /// </summary>
        public Retorno ReabrirOP(OrdemProducao ordem)
        {
            Retorno retorno;
            foreach (var centro in ordem.Plano.CentrosTrabalho)
            {
                foreach (var et in centro.EstacoesTrabalho)
                {
                    retorno = new FachadaMovimentos().AtualizarStatusOPEstacaoTrabalho(EStatus.EmAndamento, et.CodigoNoMovimento);
                }
                foreach (var Maquina in centro.Maquinas)
                {
                    retorno = new FachadaMovimentos().AtualizarStatusOPMaquina(EStatus.EmAndamento, Maquina.CodigoNoMovimento);
                }
                retorno = new FachadaMovimentos().AtualizarStatusOPCentroTrabalho(EStatus.EmAndamento, centro.CodigoNoMovimento);
            }

            return new FachadaMovimentos().AtualizarStatusOrdemProducao(EStatus.EmAndamento, ordem.Codigo);
        }

        /// <summary>
        /// Compares the order's costs with a fresh copy loaded with current costs, matching items
        /// by Codigo, and saves the order only when something differed. Centres, stations and
        /// machines get the current hourly operation cost times their production time in hours. Raw
        /// materials, refugos and intermediates copy unit and total cost when the unit cost
        /// differs, and labour copies hourly and total cost when the hourly cost differs.
        /// </summary>
        public Retorno AtualizarCustosProducao(OrdemProducao ordem)
        {
            Retorno _retorno = new Retorno(true);
            bool custoAtualizado = false;
            OrdemProducao OPCustoAtual = new FachadaMovimentos().ObterOPCustosAtualizados(ordem.Codigo);

            foreach (var centro in ordem.Plano.CentrosTrabalho)
            {
                ICentroTrabalho centroOriginal = OPCustoAtual.Plano.CentrosTrabalho.Where(ct => ct.Codigo == centro.Codigo).FirstOrDefault();
                // The time is turned into hours as a double, formatted as text and parsed back to
                // decimal. For example, a current cost of 50 and a production time of 1h30 gives
                // 1.5 hours and a new cost of 75.
                if (centro.CustoOperacao != (centroOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(centro.TempoProducao).TotalHours.ToString())))
                {
                    centro.CustoOperacao = (centroOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(centro.TempoProducao).TotalHours.ToString()));
                    custoAtualizado = true;
                }

                foreach (var estacao in centro.EstacoesTrabalho)
                {
                    IEstacaoTrabalho estacaoOriginal = centroOriginal.EstacoesTrabalho.Where(e => e.Codigo == estacao.Codigo).FirstOrDefault();
                    if (estacao.CustoOperacao != (estacaoOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(estacao.TempoProducao).TotalHours.ToString())))
                    {
                        estacao.CustoOperacao = (estacaoOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(estacao.TempoProducao).TotalHours.ToString()));
                        custoAtualizado = true;
                    }
                }
                foreach (var maquina in centro.Maquinas)
                {
                    IMaquina maquinaOriginal = centroOriginal.Maquinas.Where(m => m.Codigo == maquina.Codigo).FirstOrDefault();
                    if (maquina.CustoOperacao != (maquinaOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(maquina.TempoProducao).TotalHours.ToString())))
                    {
                        maquina.CustoOperacao = (maquinaOriginal.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(maquina.TempoProducao).TotalHours.ToString()));
                        custoAtualizado = true;
                    }
                }
                foreach (var MP in centro.MateriasPrimas)
                {
                    IMateriaPrima materiaOriginal = centroOriginal.MateriasPrimas.Where(m => m.Codigo == MP.Codigo).FirstOrDefault();
                    // Only a change in unit cost triggers an update. A differing total with the
                    // same unit cost is left as it is.
                    if (MP.CustoUnitario != materiaOriginal.CustoUnitario)
                    {
                        MP.CustoUnitario = materiaOriginal.CustoUnitario;
                        MP.CustoTotal = materiaOriginal.CustoTotal;
                        custoAtualizado = true;
                    }
                }
                foreach (var refugo in centro.Refugos)
                {
                    IRefugo refugoOriginal = centroOriginal.Refugos.Where(r => r.Codigo == refugo.Codigo).FirstOrDefault();
                    if (refugo.CustoUnitario != refugoOriginal.CustoUnitario)
                    {
                        refugo.CustoUnitario = refugoOriginal.CustoUnitario;
                        refugo.CustoTotal = refugoOriginal.CustoTotal;
                        custoAtualizado = true;
                    }
                }
                foreach (var PI in centro.ProdutosIntermediarios)
                {
                    IProdutoAcabado PIOriginal = centroOriginal.ProdutosIntermediarios.Where(i => i.Codigo == PI.Codigo).FirstOrDefault();
                    if (PI.CustoUnitario != PIOriginal.CustoUnitario)
                    {
                        PI.CustoUnitario = PIOriginal.CustoUnitario;
                        PI.CustoTotal = PIOriginal.CustoTotal;
                        custoAtualizado = true;
                    }
                }
                foreach (var MO in centro.MaoDeObras)
                {
                    IMaoDeObra moOriginal = centroOriginal.MaoDeObras.Where(o => o.Codigo == MO.Codigo).FirstOrDefault();
                    if (MO.CustoHora != moOriginal.CustoHora)
                    {
                        MO.CustoHora = moOriginal.CustoHora;
                        MO.CustoMaoDeObra = moOriginal.CustoMaoDeObra;
                        custoAtualizado = true;
                    }
                }

            }
            // The save goes through Salvar and so through ValidarDados. The success message is set
            // only when that save succeeds, and when nothing changed the initial success Retorno
            // is returned with an informational message.
            if (custoAtualizado)
            {
                _retorno = Salvar(ordem, ETipoCRUD.Alterar);
                if (_retorno.Status)
                    _retorno.Mensagem = "Custos atualizados com sucesso!";
            }
            else
                _retorno.Mensagem = "Não há atualizações de custos a serem realizadas!";

            return _retorno;
        }
    }
}
