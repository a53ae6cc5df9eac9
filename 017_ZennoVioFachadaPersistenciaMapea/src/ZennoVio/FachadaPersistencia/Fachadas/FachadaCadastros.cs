/*
 * Exposes the registration (cadastro) persistence operations as one flat set of methods that
 * callers use instead of the mappers in Mapeadores.Cadastros. Each method builds a new mapper,
 * forwards its arguments, and returns the mapper's result unchanged. Because the class has no
 * fields, calls share no state and need no set order. Create, edit and delete results come back as
 * Retorno, lookups as entities or lists. There is no try/catch, so any exception a mapper throws
 * reaches the caller.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Mapeadores.Cadastros;
using ZennoVio.Utilitarios;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// The class is stateless, so one instance can be reused or a new one created for each call
    /// with the same effect.
    /// </summary>
    public class FachadaCadastros
    {
        /// <summary>
        /// Create methods hand the whole entity to the mapper's Criar; a null argument is passed
        /// straight through without any check here.
        /// </summary>
        public Retorno CriarCadTipoControle(TipoControle objeto) => new MapeadorCadTipoControle().Criar(objeto);
        public Retorno CriarCadControle(Controle objeto) => new MapeadorCadControle().Criar(objeto);
        public Retorno CriarCadResponsavelTecnico(ResponsavelTecnico objeto) => new MapeadorCadResponsavelTecnico().Criar(objeto);
        public Retorno CriarCadTurno(Turno objeto) => new MapeadorCadTurno().Criar(objeto);
        public Retorno CriarCadOperador(Operador objeto) => new MapeadorCadOperador().Criar(objeto);
        public Retorno CriarCadEstacaoTrabalho(EstacaoTrabalho objeto) => new MapeadorCadEstacaoTrabalho().Criar(objeto);
        public Retorno CriarCadMaquina(Maquina objeto) => new MapeadorCadMaquina().Criar(objeto);
        /// <summary>
        /// Both raw-material creates accept the IMateriaPrima interface, so any implementation can
        /// be passed; the choice of mapper decides whether it is stored as a main or an alternative
        /// material.
        /// </summary>
        public Retorno CriarCadMateriaPrima(IMateriaPrima objeto) => new MapeadorCadMateriaPrima().Criar(objeto);
        public Retorno CriarCadMateriaPrimaAlternativa(IMateriaPrima objeto) => new MapeadorCadMateriaPrimaAlternativa().Criar(objeto);
        public Retorno CriarCadProdutoAcabado(ProdutoAcabado objeto) => new MapeadorCadProdutoAcabado().Criar(objeto);
        public Retorno CriarCadCentroTrabalho(CentroTrabalho objeto) => new MapeadorCadCentroTrabalho().Criar(objeto);
        public Retorno CriarCadPlanoProducao(PlanoProducao objeto) => new MapeadorCadPlanoProducao().Criar(objeto);
        public Retorno CriarCadRefugo(Refugo objeto) => new MapeadorCadRefugo().Criar(objeto);
        /// <summary>
        /// This mapper is named MapeadorEngenhariaProduto, without the Cad prefix of its
        /// neighbours; the same class also serves the edit, delete and lookup methods for product
        /// engineering below.
        /// </summary>
        public Retorno CriarCadEngenhariaProduto(EngenhariaProduto objeto) => new MapeadorEngenhariaProduto().Criar(objeto);
        public Retorno CriarCadProdutoConsumo(ProdutoConsumo objeto) => new MapeadorCadProdutoConsumo().Criar(objeto);
        public Retorno CriarCadManutencao(Manutencao objeto) => new MapeadorCadManutencao().Criar(objeto);

        /// <summary>
        /// Edit methods forward the whole entity to the mapper's Editar, so the entity must carry
        /// whatever key the mapper uses to find the stored record.
        /// </summary>
        public Retorno AlterarCadTipoControle(TipoControle objeto) => new MapeadorCadTipoControle().Editar(objeto);
        public Retorno AlterarCadControle(Controle objeto) => new MapeadorCadControle().Editar(objeto);
        public Retorno AlterarCadResponsavelTecnico(ResponsavelTecnico objeto) => new MapeadorCadResponsavelTecnico().Editar(objeto);
        public Retorno AlterarCadTurno(Turno objeto) => new MapeadorCadTurno().Editar(objeto);
        public Retorno AlterarCadOperador(Operador objeto) => new MapeadorCadOperador().Editar(objeto);
        public Retorno AlterarCadEstacaoTrabalho(EstacaoTrabalho objeto) => new MapeadorCadEstacaoTrabalho().Editar(objeto);
        public Retorno AlterarCadMaquina(Maquina objeto) => new MapeadorCadMaquina().Editar(objeto);
        public Retorno AlterarCadMateriaPrima(IMateriaPrima objeto) => new MapeadorCadMateriaPrima().Editar(objeto);
        public Retorno AlterarCadProdutoAcabado(ProdutoAcabado objeto) => new MapeadorCadProdutoAcabado().Editar(objeto);
        /// <summary>
        /// Unlike CriarCadMateriaPrimaAlternativa, this takes the concrete MateriaPrima, so callers
        /// holding only an IMateriaPrima must cast before calling.
        /// </summary>
        public Retorno AlterarCadMateriaPrimaAlternativa(MateriaPrima objeto) => new MapeadorCadMateriaPrimaAlternativa().Editar(objeto);
        public Retorno AlterarCadCentroTrabalho(CentroTrabalho objeto) => new MapeadorCadCentroTrabalho().Editar(objeto);
        public Retorno AlterarCadPlanoProducao(PlanoProducao objeto) => new MapeadorCadPlanoProducao().Editar(objeto);
        public Retorno AlterarCadRefugo(Refugo objeto) => new MapeadorCadRefugo().Editar(objeto);
        public Retorno AlterarCadEngenhariaProduto(EngenhariaProduto objeto) => new MapeadorEngenhariaProduto().Editar(objeto);
        public Retorno AlterarCadProdutoConsumo(ProdutoConsumo objeto) => new MapeadorCadProdutoConsumo().Editar(objeto);
        public Retorno AlterarCadManutencao(Manutencao objeto) => new MapeadorCadManutencao().Editar(objeto);
        /// <summary>
        /// Bulk edit takes a list of DTOs in one call. They are usually obtained from
        /// ObterItensParaAlteracaoEgenharias, which uses the same mapper class.
        /// </summary>
        public Retorno AlterarEngenhariasEmMassa(List<DtoAlteracaoEngenharia> dtos) => new MapeadorAlteracaoEngProd().AlterarItensEngenharia(dtos);

        /// <summary>
        /// Delete methods read objeto.Codigo here, before the mapper is built, so passing null
        /// throws NullReferenceException in this class. The method names called on the mappers
        /// differ (Destruir, Exclur, Excluir, ExcluirMaquina, ExcluirCadastro).
        /// </summary>
        public Retorno ExcluirCadTipoControle(TipoControle objeto) => new MapeadorCadTipoControle().Destruir(objeto.Codigo);
        public Retorno ExluirCadControle(Controle objeto) => new MapeadorCadControle().Destruir(objeto.Codigo);
        public Retorno ExcluirCadResponsavelTecnico(ResponsavelTecnico objeto) => new MapeadorCadResponsavelTecnico().Destruir(objeto.Codigo);
        public Retorno ExcluirCadTurno(Turno objeto) => new MapeadorCadTurno().Exclur(objeto.Codigo);
        public Retorno ExcluirCadEstacaoTrabalho(EstacaoTrabalho objeto) => new MapeadorCadEstacaoTrabalho().Excluir(objeto.Codigo);
        /// <summary>
        /// Link removals between stations, machines or plans and controls take the two codes
        /// directly, so no entity has to be loaded first; for example, (5, 12) removes the link
        /// between station 5 and control 12.
        /// </summary>
        public Retorno ExcluirVinculoControleET(long codigoEstacao, long codigoControle) => new MapeadorCadEstTrabControle().Excluir(codigoEstacao, codigoControle);
        /// <summary>
        /// Validation is a separate call. ExcluirCadCentroTrabalho below does not call it, so a
        /// caller that wants the check must call this first and inspect the Retorno.
        /// </summary>
        public Retorno ValidarExclusaoCentroTrabalho(long Codigo) => new MapeadorCadCentroTrabalho().ValidarExclusaoCentroTrabalho(Codigo);
        public Retorno ExcluirCadCentroTrabalho(CentroTrabalho objeto) => new MapeadorCadCentroTrabalho().ExluirCentroTrabalho(objeto.Codigo);
        /// <summary>
        /// These two link removals pass the whole station or machine rather than a pair of codes,
        /// so the mapper decides which link to remove from that object.
        /// </summary>
        public Retorno ExcluirVinculoCentroTrabalhoET(EstacaoTrabalho estacao) => new MapeadorCadCentroTrabEstTrab().Excluir(estacao);
        public Retorno ExcluirVinculoCentroTrabalhoMaquina(Maquina maquina) => new MapeadorCadCentroTrabMaquina().Excluir(maquina);
        public Retorno ExcluirCadMaquina(Maquina objeto) => new MapeadorCadMaquina().ExcluirMaquina(objeto.Codigo);
        public Retorno ExcluirVinculoControleMaquina(long codigoMaquina, long codigoControle) => new MapeadorCadMaquinaControle().Excluir(codigoMaquina, codigoControle);
        public Retorno ExcluirCadOperador(Operador objeto) => new MapeadorCadOperador().ExcluirCadastro(objeto.Codigo);
        /// <summary>
        /// Operator links to shifts, stations and machines are removed through the operator mapper
        /// itself, each with the operator code first and the linked code second.
        /// </summary>
        public Retorno ExcluirTurnoDoOperador(long codigoOperador, long codigoTurno) => new MapeadorCadOperador().ExcluirTurnoDoOperador(codigoOperador, codigoTurno);
        public Retorno ExcluirEstacaoTrabalhoDoOperador(long codigoOperador, long codigoET) => new MapeadorCadOperador().ExcluirEstacaoTrabalhoDoOperador(codigoOperador, codigoET);
        public Retorno ExcluirMaquinaDoOperador(long codigoOperador, long codigoMaquina) => new MapeadorCadOperador().ExcluirMaquinaDoOperador(codigoOperador, codigoMaquina);
        public Retorno ExcluirPlanoProducao(PlanoProducao objeto) => new MapeadorCadPlanoProducao().Excluir(objeto.Codigo);
        /// <summary>
        /// Removing a work center from a production plan uses its own link mapper and leaves the
        /// plan and the center records to their own delete methods.
        /// </summary>
        public Retorno ExcluirCentroTrabalhoDoPlano(long codigoPlano, long codigoCentro) => new MapeadorCadPProducaoCTrabalho().Excluir(codigoPlano, codigoCentro);
        public Retorno ExcluirCadManutencao(Manutencao objeto) => new MapeadorCadManutencao().Destruir(objeto.Codigo);

        /// <summary>
        /// The engineering mappers for labour, semi-finished items, similar products and stations
        /// are built with a fixed constructor argument of 0 in this class.
        /// </summary>
        public Retorno ExcluirMaoDeObraEng(IMaoDeObra objeto) => new MapeadorEngProdCTMO(0).ExcluirMaoDeObraEng(objeto);
        public Retorno ExcluirMPEng(IMateriaPrima objeto) => new MapeadorEngenhariaMP().ExcluirMPEng(objeto);
        /// <summary>
        /// The engineering item deletes for semi-finished items, similar products and scrap are
        /// keyed by CodigoNoMovimento, not Codigo, so the object must carry its engineering-entry
        /// code.
        /// </summary>
        public Retorno ExcluirPIEng(IProdutoAcabado objeto) => new MapeadorEngProdPI().ExcluirPIEng(objeto.CodigoNoMovimento);
        public Retorno ExcluirPSEng(IProdutoAcabado objeto) => new MapeadorEngProdSI(0).ExcluirPSEng(objeto.CodigoNoMovimento);
        public Retorno ExcluirRefugoEng(IRefugo objeto) => new MapeadorCadEngProdRefugo().Destruir(objeto.CodigoNoMovimento);
        /// <summary>
        /// Deleting a whole engineering passes the full entity. Its items can also be removed one
        /// at a time through the methods above.
        /// </summary>
        public Retorno ExcluirEngenhariaProduto(EngenhariaProduto objeto) => new MapeadorEngenhariaProduto().ExcluirEngenhariaProduto(objeto);

        /// <summary>
        /// One filter object drives the generic registration search, which returns RetornoConsulta
        /// rows rather than typed entities.
        /// </summary>
        public List<RetornoConsulta> Consultar(FiltrosConsulta Filtro) => new MapeadorConsultaCadastrasIndustria().ConsultarCadastros(Filtro);

        /// <summary>
        /// Single-record lookups by numeric code return the mapper's entity as is; the facade adds
        /// no handling for a code that does not exist.
        /// </summary>
        public Controle ObterControle(long codigoControle) => new MapeadorCadControle().ObterControle(codigoControle);
        public ResponsavelTecnico ObterResponsavelTecnico(long codigoResponsavel) => new MapeadorCadResponsavelTecnico().ObterRegistro(codigoResponsavel);
        public EstacaoTrabalho ObterEstacaoTrabalho(long codigoEstacao) => new MapeadorCadEstacaoTrabalho().ObterRegistro(codigoEstacao);
        public CentroTrabalho ObterCentroTrabalho(long codigoCentro) => new MapeadorCadCentroTrabalho().ObterRegistro(codigoCentro);
        public Operador ObterOperador(long codigoOperador) => new MapeadorCadOperador().ObterOperadorPorCodigo(codigoOperador);
        public Maquina ObterMaquina(long codigoMaquina) => new MapeadorCadMaquina().ObterRegistro(codigoMaquina);
        /// <summary>
        /// Raw materials, finished products and ERP products are looked up by string codes, while
        /// the other registrations use long codes.
        /// </summary>
        public IMateriaPrima ObterMateriaPrima(string codigoMP) => new MapeadorCadMateriaPrima().ObterMateriaPrimaPorCodigo(codigoMP);
        public ProdutoAcabado ObterProdutoAcabado(string codigoPA) => new MapeadorCadProdutoAcabado().ObterProdutoAcabado(codigoPA);
        public Turno ObterTurno(long codigoTurno) => new MapeadorCadTurno().ObterRegistro(codigoTurno);
        /// <summary>
        /// Returns the IPlanoProducao interface rather than the concrete PlanoProducao that
        /// CriarCadPlanoProducao and AlterarCadPlanoProducao accept.
        /// </summary>
        public IPlanoProducao ObterPlanoProducaoPorCodigo(long codigoPlano) => new MapeadorCadPlanoProducao().ObterRegistro(codigoPlano);
        public Refugo ObterRefugoPorCodigo(long codigoRefugo) => new MapeadorCadRefugo().ObterRefugoPorCodigo(codigoRefugo);
        public EngenhariaProduto ObterEngenhariaPorCodigo(long codigoEngenharia) => new MapeadorEngenhariaProduto().ObterEngenhariaPorCodigo(codigoEngenharia);
        public EngenhariaProduto ObterEngenhariaPorProdutoAcabado(string codigoPA) => new MapeadorEngenhariaProduto().ObterEngenhariaPorProdutoAcabado(codigoPA);
        public ProdutoConsumo ObterProdutoConsumo(long codigoPC) => new MapeadorCadProdutoConsumo().ObterProdutoConsumoPorCodigo(codigoPC);
        public Manutencao ObterManutencaoPorCodigo(long codigo) => new MapeadorCadManutencao().ObterManutencaoPorCodigo(codigo);

        /// <summary>
        /// Control lists are read from the link mapper for the owner's type, so the same control
        /// can appear in the station, center and machine lists.
        /// </summary>
        public List<IControle> ObterControlesEstacao(long codigoEstacao) => new MapeadorCadEstTrabControle().ObterListaDeControlesEstacaoTrabalho(codigoEstacao);
        public List<IControle> ObterControlesCentroTrabalho(long codigoCentro) => new MapeadorCadCentroTrabControle().ObterListaDeControlesCentroTrabalho(codigoCentro);
        public List<IControle> ObterControlesMaquina(long codigoMaquina) => new MapeadorCadMaquinaControle().ObterListaDeControlesMaquina(codigoMaquina);
        /// <summary>
        /// Units are scoped by ERP product code. The single-unit lookup needs both the product and
        /// the unit code, so a unit code on its own cannot find a unit.
        /// </summary>
        public List<IUnidadeMedida> ObterUnidadesMedidaPorProduto(string codigoProdutoERP) => new MapeadorCadUnidade().ObterUnidadesMedidaPorProduto(codigoProdutoERP);
        public IUnidadeMedida ObterUnidadeProdutoPorCodigo(string produtoERP, long codigoUnidade) => new MapeadorCadUnidade().ObterUnidadeMedidaPorProdutoCodigoUnidade(produtoERP, codigoUnidade);
        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP) => new MapeadorProdutoERP().ObterProdutoERPPorCodigo(codigoProdutoERP);

        /// <summary>
        /// Report lists take FiltroRelatorio from the report domain namespace, written in full
        /// because of the non-ASCII folder name, and return typed entities.
        /// </summary>
        public List<Controle> ObterListaControles(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadControle().ObterListaControles(filtro);
        public List<IMateriaPrima> ObterListaMateriaPrima(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadMateriaPrima().ObterListaMateriaPrima(filtro);
        public List<ProdutoAcabado> ObterListaProdutoAcabado(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadProdutoAcabado().ObterListaProdutoAcabado(filtro);
        public List<Refugo> ObterListaRefugo(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadRefugo().ObterListaRefugo(filtro);
        public List<ProdutoConsumo> ObterListaProdutoConsumo(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadProdutoConsumo().ObterListaProdutoConsumo(filtro);

        /// <summary>
        /// Station and machine lookups made through the engineering mappers return interfaces and
        /// are separate from ObterEstacaoTrabalho and ObterMaquina above.
        /// </summary>
        public IEstacaoTrabalho ObterEngEstacaoTrabalhoPorCodigo(long codigoET) => new MapeadorEngProdET(0).ObterEstacaoTrabalhoPorCodigo(codigoET);
        public IMaquina ObterEngMaquinaPorCodigo(long codigoMaquina) => new MapeadorEngProdMaquina().ObterEngMaquinaPorCodigo(codigoMaquina);
        public List<Manutencao> ObterListaManutencao(ZennoVio.DominioProblema.Relatórios.FiltroRelatorio filtro) => new MapeadorCadManutencao().ObterListaManutencao(filtro);
        /// <summary>
        /// Takes a component type and a component code and returns the DTOs that
        /// AlterarEngenhariasEmMassa accepts back once they have been edited.
        /// </summary>
        public List<DtoAlteracaoEngenharia> ObterItensParaAlteracaoEgenharias(ZennoVio.DominioProblema.Enumeradores.ETipoComponente eTipo, string codigoComponente) => new MapeadorAlteracaoEngProd().ObterItensParaAlteracao(eTipo, codigoComponente);

        /// <summary>
        /// Engineering item lookups are keyed by the item's own numeric code inside the
        /// engineering.
        /// </summary>
        public IMateriaPrima ObterMpEngPorCodigo(long codigoMpEng) => new MapeadorEngenhariaMP().ObterMateriaPrimaEngenhariaPorCodigo(codigoMpEng);
        public IProdutoAcabado ObterProdutoIntermediarioPorCodigo(long codigoPI) => new MapeadorEngProdPI().ObterProdutoIntermediarioPorCodigo(codigoPI);
        public IProdutoAcabado ObterProdutoSimilarPorCodigo(long codigoPS) => new MapeadorEngProdSI(0).ObterProdutoSimilarPorCodigo(codigoPS);
        public IRefugo ObterRefugoEngPorCodigo(long codigoRefugo) => new MapeadorCadEngProdRefugo().ObterRefugoEngenhariaPorCodigo(codigoRefugo);
    }
}
