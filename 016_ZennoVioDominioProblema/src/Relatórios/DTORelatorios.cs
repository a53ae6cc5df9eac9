/*
 * Defines the data shapes for reports. DTORelatoriosMovimentos and DTORelatorioCadastro are the
 * roots: each combines a RelatorioPadrao header, DTOCasasDecimais settings and item lists, and
 * DTORelatorioCustosPorOP carries its own header and cost rows. Movement items nest per-resource
 * groups such as DTOCentroTrabalho and DTOMaquina, and those groups hold the per-type appointment
 * rows declared here. Constructors create nested objects and lists up front so filling code can
 * use Add and property assignment directly. Nothing here computes anything, so every total, cost
 * and text value is whatever the filling code writes.
 */
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    /// <summary>
    /// The constructor fills every member except NomeRelatorio and NomeArquivoFrx, which stay null,
    /// and EspacoApontamento, which starts false.
    /// </summary>
    public class DTORelatoriosMovimentos
    {

        public string NomeRelatorio { get; set; }
        public bool EspacoApontamento { get; set; }
        public RelatorioPadrao RelatorioPadrao { get; set; }
        /// <summary>
        /// This is a list of report rows, while OrdemDeProducao below is a single OrdemProducao
        /// entity; the two names differ only by "De", so be sure which one a report binds to.
        /// </summary>
        public List<DTORelatorioOrdemProducao> OrdemProducao { get; set; }
        public List<DTORelatorioMovimentoItens> Itens { get; set; }
        public OrdemProducao OrdemDeProducao { get; set; }
        public DTOTotalizadorMovimento Totais { get; set; }
        public List<DtoDadosSaidaPA> DTOdadosSaidaPA { get; set; }
        /// <summary>
        /// This is built with the parameterless DTOCasasDecimais constructor, so its three strings
        /// are null until they are filled or the object is replaced.
        /// </summary>
        public DTOCasasDecimais CasasDecimais { get; set; }
        public List<DTORelatorioCustosPorOP> DTORelCustosPorOP { get; set; }
        public List<DTORelatorioProducaoPorProduto> ItensProducaoPorProduto { get; set; }
        public string NomeArquivoFrx { get; set; }

        public DTORelatoriosMovimentos()
        {
            this.RelatorioPadrao = new RelatorioPadrao();
            OrdemProducao = new List<DTORelatorioOrdemProducao>();
            Itens = new List<DTORelatorioMovimentoItens>();
            OrdemDeProducao = new OrdemProducao();
            Totais = new DTOTotalizadorMovimento();
            DTOdadosSaidaPA = new List<DtoDadosSaidaPA>();
            CasasDecimais = new DTOCasasDecimais();
            DTORelCustosPorOP = new List<DTORelatorioCustosPorOP>();
            ItensProducaoPorProduto = new List<DTORelatorioProducaoPorProduto>();
        }

    }

    /// <summary>
    /// A flat row with no constructor: its strings start null and both decimal quantities start at
    /// 0.
    /// </summary>
    public class DTORelatorioProducaoPorProduto
    {
        public string CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public string UnidadeProduto { get; set; }
        public decimal QtdeProduzida { get; set; }
        public decimal QtdeEstoque { get; set; }
    }

    /// <summary>
    /// A self-contained report root with its own header and item list. It is also nested as a list
    /// inside DTORelatoriosMovimentos.
    /// </summary>
    public class DTORelatorioCustosPorOP
    {
        public string NomeRelatorio { get; set; }
        public RelatorioPadrao RelatorioPadrao { get; set; }
        public List<DTORelatorioCustosPorOPItem> Itens { get; set; }

        public DTORelatorioCustosPorOP()
        {
            this.RelatorioPadrao = new RelatorioPadrao();
            Itens = new List<DTORelatorioCustosPorOPItem>();
        }
    }
    public class DTORelatorioCustosPorOPItem
    {
        /// <summary>
        /// Dates, status and both times are strings, so their format is set by whoever fills the
        /// row, and any sort on them is textual.
        /// </summary>
        public string DataOP { get; set; }
        public string NumeroOP { get; set; }
        public string CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public decimal QtdeAProduzir { get; set; }
        public decimal QtdeProduzida { get; set; }
        public string StatusOP { get; set; }
        public string TempoGasto { get; set; }
        public string TempoPlanejado { get; set; }
        /// <summary>
        /// Each used or consumed amount is stored next to its planned counterpart, and this class
        /// computes no difference between them.
        /// </summary>
        public decimal MaoDeObraConsumida { get; set; }
        public decimal MaoDeObraPlanejada { get; set; }
        public decimal CustoMaquinasEstacoesUtilizado { get; set; }
        public decimal CustoMaquinasEstacoesPlanejado { get; set; }

        public decimal CustoInsumosUtilizado { get; set; }
        public decimal CustoInsumosPlanejado { get; set; }
    }

    /// <summary>
    /// Date and time of day are split into DateTime and TimeSpan, the same way as in the movement
    /// records.
    /// </summary>
    public class DTORelatorioApontamentoProducao
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal QuantidadeAprovada { get; set; }
        /// <summary>
        /// This property is lowercase status here and in DTORelatorioApontamentoMaquina, but Status
        /// in the other rows; C# names are case-sensitive, so code that addresses members by name
        /// must match each spelling.
        /// </summary>
        public EStatus status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    /// <summary>
    /// Carries the common appointment fields plus a decimal Quantidade.
    /// </summary>
    public class DTORelatorioApontamentoCT
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public EStatus Status { get; set; }
        public decimal Quantidade { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }
    }

    /// <summary>
    /// Unlike the CT, MP, refugo and product rows, this row has no quantity.
    /// </summary>
    public class DTORelatorioApontamentoMaquina
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public EStatus status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    /// <summary>
    /// Like the machine row, this carries no quantity, only status, timing, responsible person and
    /// notes.
    /// </summary>
    public class DTORelatorioApontamentoEstacao
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public EStatus Status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    public class DTORelatorioApontamentoProdutoAcabado
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    public class DTORelatorioApontamentoProdutoIntermediario
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    public class DTORelatorioApontamentoMP
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }

    }

    public class DTORelatorioApontamentoRefugo
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// This is the only appointment row type that adds an ETipoTratamento value.
        /// </summary>
        public ETipoTratamento TipoTratamento { get; set; }
    }

    /// <summary>
    /// Collects one list per appointment row type, and the constructor creates all eight lists
    /// empty.
    /// </summary>
    public class DTORelatorioApontamentos
    {
        public List<DTORelatorioApontamentoCT> ApontamentoCT { get; set; }
        public List<DTORelatorioApontamentoEstacao> ApontamentoEstacao { get; set; }
        public List<DTORelatorioApontamentoMaquina> ApontamentoMaquina { get; set; }
        public List<DTORelatorioApontamentoMP> ApontamentoMateriaPrima { get; set; }
        public List<DTORelatorioApontamentoProducao> ApontamentoProducao { get; set; }
        public List<DTORelatorioApontamentoProdutoAcabado> ApontamentoProdutoAcabado { get; set; }
        public List<DTORelatorioApontamentoProdutoIntermediario> ApontamentoProdutoIntermediario { get; set; }
        public List<DTORelatorioApontamentoRefugo> ApontamentoRefugo { get; set; }

        public DTORelatorioApontamentos()
        {
            ApontamentoCT = new List<DTORelatorioApontamentoCT>();
            ApontamentoEstacao = new List<DTORelatorioApontamentoEstacao>();
            ApontamentoMaquina = new List<DTORelatorioApontamentoMaquina>();
            ApontamentoProducao = new List<DTORelatorioApontamentoProducao>();
            ApontamentoMateriaPrima = new List<DTORelatorioApontamentoMP>();
            ApontamentoProdutoAcabado = new List<DTORelatorioApontamentoProdutoAcabado>();
            ApontamentoProdutoIntermediario = new List<DTORelatorioApontamentoProdutoIntermediario>();
            ApontamentoRefugo = new List<DTORelatorioApontamentoRefugo>();
        }
    }

    /// <summary>
    /// The constructor creates ProdutoAcabado, Plano and ProdutoSimilar as new default objects, so
    /// an order with no similar product still exposes a default-filled instance rather than null.
    /// </summary>
    public class DTORelatorioOrdemProducao
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }
        public ProdutoAcabado ProdutoAcabado { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataEntrega { get; set; }
        public EStatus Status { get; set; }
        public decimal Quantidade { get; set; }
        public PlanoProducao Plano { get; set; }
        public long CodigoVinculoLote { get; set; }
        public List<Controle> Controles { get; set; }
        public List<DTORelatorioApontamentoProducao> ApontamentosProducao { get; set; }
        public ProdutoAcabado ProdutoSimilar { get; set; }

        public DTORelatorioOrdemProducao()
        {
            ProdutoAcabado = new ProdutoAcabado();
            Plano = new PlanoProducao();
            Controles = new List<Controle>();
            ApontamentosProducao = new List<DTORelatorioApontamentoProducao>();
            ProdutoSimilar = new ProdutoAcabado();
        }
    }

    /// <summary>
    /// Represents one order in a movement report, with one list per resource kind. All eight lists
    /// start empty, so a report can iterate each group even when it has no rows.
    /// </summary>
    public class DTORelatorioMovimentoItens
    {
        public long CodigoOP { get; set; }
        public string Numero { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataEntrega { get; set; }
        /// <summary>
        /// Codigo here is a string, while CodigoOP above holds the numeric order key.
        /// </summary>
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public decimal Quantidade { get; set; }
        public EStatus Status { get; set; }
        public string Unidade { get; set; }
        public List<DTORelatorioApontamentoProducao> ApontamentoOP { get; set; }
        public List<DTOCentroTrabalho> CentroTrabalho { get; set; }
        public List<DTOMateriaPrima> MateriaPrima { get; set; }
        public List<DTORefugo> Refugo { get; set; }
        public List<DTOProdutoIntermediario> ProdutoIntermediario { get; set; }
        public List<DTOProdutoAcabado> ProdutoAcabado { get; set; }
        public List<DTOMaquina> Maquina { get; set; }
        public List<DTOEstacaoTrabalho> EstacaoTrabalho { get; set; }

        public DTORelatorioMovimentoItens()
        {
            ApontamentoOP = new List<DTORelatorioApontamentoProducao>();
            CentroTrabalho = new List<DTOCentroTrabalho>();
            MateriaPrima = new List<DTOMateriaPrima>();
            Refugo = new List<DTORefugo>();
            ProdutoAcabado = new List<DTOProdutoAcabado>();
            ProdutoIntermediario = new List<DTOProdutoIntermediario>();
            Maquina = new List<DTOMaquina>();
            EstacaoTrabalho = new List<DTOEstacaoTrabalho>();
        }
    }

    /// <summary>
    /// Totals are double while the row classes use decimal, so a value copied from a decimal field
    /// may not convert back to exactly the same decimal.
    /// </summary>
    public class DTOTotalizadorMovimento
    {

        public double TotalCustoProducao { get; set; }
        public double QuantidadeProduzida { get; set; }
        public double CustoPorProduto { get; set; }
        /// <summary>
        /// Status is text here, not EStatus, so it holds whatever label the filling code writes.
        /// </summary>
        public String Status { get; set; }

    }

    /// <summary>
    /// Its empty constructor initializes nothing, so FiltroRelatorio stays null until a list is
    /// assigned, unlike the collections in the other classes.
    /// </summary>
    public class RelatorioPadrao
    {
        public RelatorioPadrao()
        {
        }

        public string Empresa { get; set; }
        public string CidadeUF { get; set; }
        /// <summary>
        /// If left unset, DataEmissao holds default(DateTime), the minimum DateTime value.
        /// </summary>
        public DateTime DataEmissao { get; set; }
        public string Periodo { get; set; }
        public string NomeRelatorio { get; set; }
        public List<FiltroRelatorio> FiltroRelatorio { get; set; }
        public string Rodape { get; set; }
        public string Versao { get; set; }
        public string Cnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }

    }

    /// <summary>
    /// Valores starts as an empty list for several values, while Valor, Condicao and Campo are
    /// single strings that start null.
    /// </summary>
    public class FiltroRelatorio
    {
        public FiltroRelatorio()
        {
            Valores = new List<string>();
        }

        public string Descricao { get; set; }
        public string Valor { get; set; }
        public string Condicao { get; set; }
        public string Campo { get; set; }
        /// <summary>
        /// Both dates stay at default(DateTime) unless the filling code sets them.
        /// </summary>
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public List<String> Valores { get; set; }
    }

    /// <summary>
    /// Unlike DTORelatoriosMovimentos, this holds a single DTORelatorioOrdemProducao and a product
    /// sheet, and the constructor creates every reference member except NomeRelatorio.
    /// </summary>
    public class DTORelatorioCadastro
    {
        public string NomeRelatorio { get; set; }
        public List<DTORelatorioCadastroItens> Itens { get; set; }
        public RelatorioPadrao RelatorioPadrao { get; set; }
        public DTORelatorioFichaProduto FichaProduto { get; set; }
        public DTORelatorioOrdemProducao OrdemProducao { get; set; }
        public DTOCasasDecimais CasasDecimais { get; set; }

        public DTORelatorioCadastro()
        {
            Itens = new List<DTORelatorioCadastroItens>();
            RelatorioPadrao = new RelatorioPadrao();
            FichaProduto = new DTORelatorioFichaProduto();
            OrdemProducao = new DTORelatorioOrdemProducao();
            CasasDecimais = new DTOCasasDecimais();
        }
    }

    public class DTORelatorioCadastroItens
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public ETipoInformacao TipoInformacao { get; set; }
        public long CodigoVinculo { get; set; }
        public string NomeVinculo { get; set; }
        public long CodigoResponsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string unidade { get; set; }
        public string NomeRelatorio { get; set; }
    }

    /// <summary>
    /// The properties are interface-typed, but the constructor assigns new concrete ProdutoAcabado
    /// and PlanoProducao instances, so they are never null initially; any other implementation can
    /// be assigned later.
    /// </summary>
    public class DTORelatorioFichaProduto
    {
        public IProdutoAcabado ProdutoAcabado { get; set; }
        public IPlanoProducao Plano { get; set; }
        /// <summary>
        /// The cost, time, lot and per-product values are stored as given, and nothing here derives
        /// CustoPorProduto from CustoProducao and LoteMinimo.
        /// </summary>
        public decimal CustoProducao { get; set; }
        public String TempoProducao { get; set; }
        public decimal LoteMinimo { get; set; }
        public decimal CustoPorProduto { get; set; }
        public List<IProdutoAcabado> ProdutoSimilares { get; set; }

        public DTORelatorioFichaProduto()
        {
            this.ProdutoAcabado = new ProdutoAcabado();
            this.Plano = new PlanoProducao();
            this.ProdutoSimilares = new List<IProdutoAcabado>();
        }
    }
}
