/*
 * Holds NFC-e settings: environment, version, CSC token id and value, plus the offline contingency
 * flag, its activation time and its justification. DataHoraAtivacaoContigencia stays
 * DateTime.MinValue until assigned.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracaoNFCe))]
    public class ConfiguracaoNFCe : IConfiguracaoNFCe
    {
        public long Codigo { get; set; }
        public int Ambiente { get; set; }
        public string Versao { get; set; }
        public string IdToken { get; set; }
        public string CSC { get; set; }
        public bool ContingenciaOffLine { get; set; }
        public DateTime DataHoraAtivacaoContigencia { get; set; }
        public string Justificativa { get; set; }
    }
}
