/*
 * Ties a control to its recorded results, held in three typed lists for boolean, numeric and
 * period answers, plus a list of nested ProcessoControle entries. TipoInformacao and TipoTela are
 * plain integers here.
 */
using ZennoVio.DominioProblema.Entidades;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProcessoControle
    {
        public long Codigo { get; set; }
        public Controle Controle { get; set; }
        public int TipoInformacao { get; set; }
        public int TipoTela { get; set; }  

        /// <summary>
        /// Holds items of this same class, so entries can nest; the constructor only makes an empty
        /// list, not child entries, so construction does not recurse.
        /// </summary>
        public List<ProcessoControle> MovimentoControles { get; set; }
        public List<ProcessoControleBoleano> ProcessoControleBoleanos { get; set; }
        public List<ProcessoControleValor> ProcessoControleValores { get; set; }
        public List<ProcessoControlePeriodo> ProcessoControlePeriodos { get; set; }

        public ProcessoControle()
        {
            this.Controle = new Controle();
            this.MovimentoControles = new List<ProcessoControle>();
            this.ProcessoControleBoleanos = new List<ProcessoControleBoleano>();
            this.ProcessoControleValores = new List<ProcessoControleValor>();
            this.ProcessoControlePeriodos = new List<ProcessoControlePeriodo>();
        }
    }
   
}
