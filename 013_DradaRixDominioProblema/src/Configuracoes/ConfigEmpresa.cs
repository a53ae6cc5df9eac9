/*
 * Identifying data of the issuing company: CNPJ, state registration, NF-e model and series, state
 * abbreviation, state IBGE code and time zone. All are stored as unvalidated strings.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigEmpresa))]
    public class ConfigEmpresa : IConfigEmpresa
    {
        public string Cnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string ModeloNfe { get; set; }
        public string SerieNfe { get; set; }
        public string SiglaEstado { get; set; }
        public string CodigoIbgeEstado { get; set; }
        public string TimeZone { get; set; }
    }
}
