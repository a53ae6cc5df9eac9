/*
 * Holds a serializable movement header with company, sequence and status, which Venda extends. No
 * constructor creates Empresa, so it stays null until a caller assigns it.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Uteis.Enumeradores;

namespace GalraRex.DominioProblema.Movimentacao
{
    /// <summary>Cabeçalho de uma movimentação (orçamento ou nota fiscal de saída).</summary>
    [Serializable]
    public class CabecalhoMovimentacao : IMovimentacao
    {
        public IEmpresa Empresa { get; set; }
        public long Sequencia { get; set; }
        public EStatusMovimentacao Status { get; set; }
    }
}
