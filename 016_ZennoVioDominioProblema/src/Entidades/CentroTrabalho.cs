/*
 * Describes a work center as plain data: identifiers, an operating cost, a production time kept as
 * text, its place and links in a plan, a status, and eight lists of attached components (machines,
 * stations, controls, raw materials, intermediate and similar products, scrap and labour), all
 * typed by interfaces. The constructor creates every list empty so callers can add to them at
 * once, and ToString formats the code and name for display.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Entidades
{
    public class CentroTrabalho : ZennoVio.DominioProblema.Interfaces.ICentroTrabalho
    {
        public long Codigo { get; set; }
        public long CodigoNoMovimento { get; set; }
        public string Nome { get; set; }
        public decimal CustoOperacao { get; set; }
        /// <summary>
        /// Kept as a string, so this class does no arithmetic on it and never parses it.
        /// </summary>
        public string TempoProducao { get; set; }       
        public int SequenciaPlano { get; set; }
        public long CodigoVinculoPlano { get; set; }
        public long CodigoVinculoEngenharia { get; set; }
        public EStatus Status { get; set; }
        public int SaidaPA { get; set; }

        public List<ZennoVio.DominioProblema.Interfaces.IMaquina> Maquinas { get; set; }
        public List<ZennoVio.DominioProblema.Interfaces.IEstacaoTrabalho> EstacoesTrabalho { get; set; }
        public List<ZennoVio.DominioProblema.Interfaces.IControle> Controles { get; set; }
        public List<ZennoVio.DominioProblema.Interfaces.IMateriaPrima> MateriasPrimas { get; set; }
        /// <summary>
        /// Intermediate and similar products share the IProdutoAcabado type and are told apart only
        /// by which of the two lists holds them.
        /// </summary>
        public List<ZennoVio.DominioProblema.Interfaces.IProdutoAcabado> ProdutosIntermediarios { get; set; }
        public List<ZennoVio.DominioProblema.Interfaces.IProdutoAcabado> ProdutosSimilares { get; set; }
        public List<ZennoVio.DominioProblema.Interfaces.IRefugo> Refugos { get; set; } 
        public List<ZennoVio.DominioProblema.Interfaces.IMaoDeObra> MaoDeObras { get; set; }

        public CentroTrabalho()
        {
            Maquinas = new List<Interfaces.IMaquina>();
            EstacoesTrabalho = new List<Interfaces.IEstacaoTrabalho>();
            Controles = new List<Interfaces.IControle>();
            MateriasPrimas = new List<Interfaces.IMateriaPrima>();
            ProdutosIntermediarios = new List<Interfaces.IProdutoAcabado>();
            ProdutosSimilares = new List<Interfaces.IProdutoAcabado>();
            Refugos = new List<Interfaces.IRefugo>();
            MaoDeObras = new List<Interfaces.IMaoDeObra>();
        }

        public override string ToString()
        {
            // The literal "Código: " is passed as argument {0} and followed by the format's own
            // colon, so code 5 named "Forno" gives "Código: : 5 - Forno".
            return string.Format("{0}: {1} - {2}", "Código: ", Codigo.ToString(), Nome);
        }
    }
}
