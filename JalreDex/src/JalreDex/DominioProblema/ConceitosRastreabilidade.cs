/*
 * Service order model for traceability: an order ties together a prescription, a laboratory and a
 * movement, with its dates, status, traced products and history entries. Alongside it are the
 * technical check of an order, the flat record of a dispensed optical prescription and the periods
 * those records are grouped in. All classes are plain property holders with no logic, and their
 * reference and list properties start null.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IOrdemServico))]
    public class OrdemServico : IOrdemServico
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Every date of the order is nullable, so an unset stage reads as null rather than as a
        /// default date. HoraPrevisao is kept apart from DataPrevisao.
        /// </summary>
        public DateTime? Data { get; set; }
        public DateTime? DataEnvio { get; set; }
        public DateTime? DataPrevisao { get; set; }
        public DateTime? HoraPrevisao { get; set; }
        public DateTime? DataRetorno { get; set; }
        public DateTime? DataEntrega { get; set; }
        public IPrescricao Prescricao { get; set; }
        public bool UtilizaCopiaPrescricao { get; set; }
        public ILaboratorio Laboratorio { get; set; }
        public IMovimentacao Movimentacao { get; set; }
        public EStatusOrdemServico Status { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Both lists are null on a new order until a caller assigns them.
        /// </summary>
        public IList<IRastreabilidade> Rastreabilidades { get; set; }
        public IList<IHistorico> Historico { get; set; }
    }

    /// <summary>
    /// This traceability entry has no key of its own and measures QuantidadeProduto as a double.
    /// </summary>
    [Serializable]
    [InterfaceReferencia(typeof(IRastreabilidade))]
    public class Rastreabilidade : IRastreabilidade
    {
        public IOrdemServico OrdemServico { get; set; }
        public IProduto Produto { get; set; }
        public double QuantidadeProduto { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IHistorico))]
    public class Historico : IHistorico
    {
        public long Codigo { get; set; }
        public IOrdemServico OrdemServico { get; set; }
        public DateTime? DataOcorrencia { get; set; }
        public string Descricao { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IConferenciaOS))]
    public class ConferenciaOS : IConferenciaOS
    {
        public IOrdemServico OrdemServico { get; set; }
        public IResponsavelTecnico ResponsavelTecnico { get; set; }
        /// <summary>
        /// Unlike the order's dates, this one is not nullable, so an unset check date reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataConferencia { get; set; }
        public EStatusAprovacaoOrdemServico Status { get; set; }
        public string Observacao { get; set; }
        public string AssinaturaDigital { get; set; }
    }

    /// <summary>
    /// Holds patient, prescriber and lens data as copied text rather than as references, next to
    /// the far and near prescription parts.
    /// </summary>
    [Serializable]
    [InterfaceReferencia(typeof(IRegistroAviamentoReceituarioOptico))]
    public class RegistroAviamentoReceituarioOptico : IRegistroAviamentoReceituarioOptico
    {
        public long NumeroOS { get; set; }
        public DateTime? DataRegistro { get; set; }
        public DateTime? DataEntrega { get; set; }
        public string NomePaciente { get; set; }
        public string EnderecoPaciente { get; set; }
        public string Prescritor { get; set; }
        public string RegPrescritor { get; set; }
        public string MeioCompensatorio { get; set; }
        public string TipoLente { get; set; }
        public string MarcaLente { get; set; }
        /// <summary>
        /// Not created here, unlike in Prescricao's constructor, so both stay null until assigned.
        /// </summary>
        public IDistanciaPrescricao Longe { get; set; }
        public IDistanciaPrescricao Perto { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IPeriodoRegistroAviamento))]
    public class PeriodoRegistroAviamento : IPeriodoRegistroAviamento
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Both bounds are non-nullable, and nothing here checks that Inicio comes before Termino.
        /// </summary>
        public DateTime Inicio { get; set; }
        public DateTime Termino { get; set; }
        public EStatusPeriodoRegistroAviamento Status { get; set; }
        public IEmpresa Empresa { get; set; }
    }
}
