/*
 * Routes process-control records to one of two mappers: MapeadorProcessoControle for order
 * controls and MapeadorProcessoEngControle for engineering controls. Both mappers take a code in
 * their constructor. Creates and edits pass the caller's codigoMovimento, both order list reads
 * pass codigoOP, and single reads, the engineering list, code lookup and deletion pass 0. A new
 * mapper is built on every call, so no state carries from one call to the next.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Fachadas
{
    public class FachadaProcessoControle
    {
        public Retorno CriarProcessoControle(ProcessoControle objeto, long codigoMovimento)
        {           
            return new MapeadorProcessoControle(codigoMovimento).Criar(objeto);
        }

        public Retorno AlterarProcessoControle(ProcessoControle objeto, long codigoMovimento)
        {
            return new MapeadorProcessoControle(codigoMovimento).Editar(objeto);
        }

        public ProcessoControle ObterControle(long codigo)
        {
           return new MapeadorProcessoControle(0).ObterControle(codigo);
        }

        /// <summary>
        /// Here codigoOP goes to both the constructor and ObterListaControle, so both sides see the
        /// same order.
        /// </summary>
        public List<ProcessoControle> ObterListaControle(long codigoOP)
        {
            return new MapeadorProcessoControle(codigoOP).ObterListaControle(codigoOP);
        }

        /// <summary>
        /// The facade takes (eTipo, codigoComponente, codigoOP, codigoControleMov) but calls the
        /// mapper with (codigoComponente, codigoOP, eTipo, codigoControleMov). Keep this reordering
        /// if either signature changes. codigoControleMov defaults to 0.
        /// </summary>
        public List<ProcessoControle> ObterListaControle(ETipoTela eTipo, long codigoComponente, long codigoOP, long codigoControleMov = 0)
        {
            return new MapeadorProcessoControle(codigoOP).ObterListaControle(codigoComponente, codigoOP, eTipo, codigoControleMov);
        }

        public Retorno CriarProcessoEngControle(ProcessoControle objeto, long codigoMovimento)
        {
            return new MapeadorProcessoEngControle(codigoMovimento).Criar(objeto);
        }

        public Retorno AlterarProcessoEngControle(ProcessoControle objeto, long codigoMovimento)
        {
            return new MapeadorProcessoEngControle(codigoMovimento).Editar(objeto);
        }

        public ProcessoControle ObterEngControle(long codigo)
        {
            return new MapeadorProcessoEngControle(0).ObterControle(codigo);
        }

        /// <summary>
        /// Unlike the order variant, the engineering mapper is built with 0, and codigoEngenharia
        /// reaches only ObterListaControle; codigoControleMov has no default here.
        /// </summary>
        public List<ProcessoControle> ObterListaEngControle(ETipoTela eTipo, long codigoComponente, long codigoEngenharia, long codigoControleMov)
        {
            return new MapeadorProcessoEngControle(0).ObterListaControle(codigoComponente, codigoEngenharia, eTipo, codigoControleMov);
        }

        public long ObterCodigoControle(ETipoTela tipoTela, long codigo)
        {
            return new MapeadorProcessoControle(0).ObterCodigoControle(tipoTela, codigo);
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Only "OP" selects MapeadorProcessoControle,
        /// and any other value, including null, "op" or "ENG", deletes through
        /// MapeadorProcessoEngControle.
        /// </summary>
        public Retorno ExcluirControles(List<ProcessoControle> controles, string tipoTela)
        {
            if (tipoTela == "OP") 
               return new MapeadorProcessoControle(0).ExcluirControles(controles);
            else
               return new MapeadorProcessoEngControle(0).ExcluirControles(controles);
        }
    }
}
