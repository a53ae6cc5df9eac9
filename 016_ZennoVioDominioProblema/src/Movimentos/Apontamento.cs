/*
 * Models appointment records and their child rows as plain data classes with no logic. Apontamento
 * owns lists of production, control, product, component and scrap rows, while ApontamentoOM holds
 * exactly one maintenance row and one consumption row. Child rows refer to other records through
 * key values such as CodigoVinculo, CodigoVinculoApontamento or CodigoVinculoProdutoAcabado, not
 * through object references. Each constructor shown creates its collections or nested objects, so
 * a fresh instance exposes none of them as null until a caller overwrites them.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class Apontamento
    {
        /// <summary>
        /// Creates all five child lists empty, so rows can be added or enumerated right after
        /// construction without null checks.
        /// </summary>
        public Apontamento()
        {
            ApontamentoProducoes = new List<ApontamentoProducao>();
            ApontamentoControles = new List<ApontamentoControle>();
            ApontamentoProdutos = new List<ApontamentoProduto>();
            ApontamentoComponentes = new List<ApontamentoComponente>();
            ApontamentoRefugos = new List<ApontamentoRefugo>();
        }

        public long Codigo { get; set; }
        public string Numero { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataApontamento { get; set; }
        public long OrdemProducao { get; set; }
        /// <summary>
        /// Time of day is kept apart from DataApontamento, so a single moment has to be built by
        /// combining both, for example DataApontamento.Date + HoraApontamento.
        /// </summary>
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Status is a plain int here, while ApontamentoComponente and other rows use EStatus, so
        /// moving a value between them needs an explicit cast.
        /// </summary>
        public int Status { get; set; }
        public string CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public string CodigoComponenteMov { get; set; }
        public ETipoApontamento TipoApontamento { get; set; }
        public List<ApontamentoProducao> ApontamentoProducoes { get; set; }
        public List<ApontamentoControle> ApontamentoControles { get; set; }
        public List<ApontamentoProduto> ApontamentoProdutos { get; set; }
        public List<ApontamentoComponente> ApontamentoComponentes { get; set; }
        public List<ApontamentoRefugo> ApontamentoRefugos { get; set; }

    }

    public class ApontamentoOM
    {
        /// <summary>
        /// Both nested rows are created up front, so their members can be assigned directly instead
        /// of being left null.
        /// </summary>
        public ApontamentoOM()
        {
            ApontamentoManutencao = new ApontamentoManutencao();
            ApontamentoProdutoConsumo = new ApontamentoProdutoConsumo();
        }

        public long Codigo { get; set; }
        public string Numero { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataApontamento { get; set; }
        public long OrdemProducao { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string Observacao { get; set; }
        public int Status { get; set; }
        public ETipoApontamento TipoApontamento { get; set; }
        public ApontamentoManutencao ApontamentoManutencao { get; set; }
        public ApontamentoProdutoConsumo ApontamentoProdutoConsumo { get; set; }
    }

    /// <summary>
    /// Joins records by key values only, through CodigoVinculoApontamento and
    /// CodigoVinculoComponente, and carries no nested objects.
    /// </summary>
    public class ApontamentoComponente
    {
        public long Codigo { get; set; }
        public ETipoApontamento TipoApontamento { get; set; }
        public long CodigoVinculoApontamento { get; set; }
        public long CodigoVinculoComponente { get; set; }
        public EStatus Status { get; set; }
    }

    public class ApontamentoControle
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoViculoControle { get; set; }
        public string NomeControle { get; set; }
        public long TipoControle { get; set; }
        public string NomeTipoControle { get; set; }
        public int Status { get; set; }
        public decimal Valor { get; set; }
        public int Checagem { get; set; }
    }

    public class ApontamentoProducao
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public int Status { get; set; }
        public string ProdutoERP { get; set; }
        public DateTime DataApontamento { get; set; }
        public decimal QuantidadeAprovada { get; set; }
        public decimal CustoPorUnidade { get; set; }
        /// <summary>
        /// The constructor below starts this as an empty list, so it can be used even when there
        /// are no DtoProdutosSaidaPA rows.
        /// </summary>
        public List<DtoProdutosSaidaPA> ProdutosSaidaPA { get; set; }

        public ApontamentoProducao()
        {
            ProdutosSaidaPA = new List<DtoProdutosSaidaPA>();
        }
    }

    public class ApontamentoProduto
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public Entidades.ProdutoERP Produto { get; set; }
        /// <summary>
        /// Quantidade is double here but decimal in the report rows, so copying a value between
        /// them needs an explicit conversion.
        /// </summary>
        public double Quantidade { get; set; }
        public int Status { get; set; }
        public long CodigoUnidade { get; set; }
        /// <summary>
        /// Typed as object, so any value can be stored here, including a boxed enum or number, and
        /// readers must cast it back to use it.
        /// </summary>
        public object TipoProduto { get; set; }

        public ApontamentoProduto()
        {
            // Pre-creates an empty ProdutoERP so that members of Produto can be set at once
            // without a null check.
            Produto = new Entidades.ProdutoERP();
        }
    }

    public class ApontamentoProdutoAcabado
    {
        public long Codigo { get; set; }
        public long CodigoVinculoApontamento { get; set; }
        /// <summary>
        /// This link is a string, while the other link members in these classes are long, so
        /// comparing it with numeric codes needs a conversion.
        /// </summary>
        public string CodigoVinculoProdutoAcabado { get; set; }
        public long sequencialLote { get; set; }
    }

    public class ApontamentoProdutoConsumo
    {
        public ApontamentoProdutoConsumo()
        {
            // Same pattern as ApontamentoProduto: Produto starts as a new empty instance rather
            // than null.
            Produto = new Entidades.ProdutoERP();
        }

        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public Entidades.ProdutoERP Produto { get; set; }
        public double Quantidade { get; set; }
        public EStatus Status { get; set; }
        public long CodigoUnidade { get; set; }
        public long CodigoVinculoConsumo { get; set; }

    }

    public class ApontamentoProdutoIntermediario
    {
        public long Codigo { get; set; }
        public long CodigoVinculoApontamento { get; set; }
        public long CodigoVinculoIntermediario { get; set; }
    }

    public class ApontamentoProdutoMateriaPrima
    {
        public long Codigo { get; set; }
        public long CodigoVinculoApontamento { get; set; }
        public long CodigoVinculoMP { get; set; }
    }

    /// <summary>
    /// Holds only its key, a link value and an EStatus, and ApontamentoOM embeds exactly one
    /// instance of it.
    /// </summary>
    public class ApontamentoManutencao
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public EStatus Status { get; set; }
    }
}
