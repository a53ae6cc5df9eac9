using System;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    /// <summary>
    /// Consumer invoice settings, including the CSC token pair used to sign the consumer query
    /// code.
    /// </summary>
    public interface IConfiguracaoNFCe
    {
        long Codigo { get; set; }
        int Ambiente { get; set; }
        string Versao { get; set; }
        string IdToken { get; set; }
        string CSC { get; set; }
        /// <summary>
        /// When true, documents are issued offline; the activation time and justification below
        /// record when and why.
        /// </summary>
        bool ContingenciaOffLine { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an inactive contingency still carries a value, usually the
        /// default.
        /// </summary>
        DateTime DataHoraAtivacaoContigencia { get; set; }
        /// <summary>
        /// Motivo da ativação da contigencia (apenas utilizado no modo SCAN e DPEC) , ex: Sem internet
        /// </summary>
        string Justificativa { get; set; }
    }
}
