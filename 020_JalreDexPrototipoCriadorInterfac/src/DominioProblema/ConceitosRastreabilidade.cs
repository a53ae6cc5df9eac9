/*
 * Interfaces for optical-lab traceability. A service order links a prescription, a lab and a sale
 * movement, and lists the products used (IRastreabilidade) and its history entries. A conference
 * by the technical manager records an approval status and a digital signature. The register-line
 * and period types describe the dispensing register.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Ordem de serviço de uma movimentação (venda) enviada ao laboratório.</summary>
    public interface IOrdemServico
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        /// <summary>
        /// Every service-order date is nullable, so any stage not yet reached can stay empty;
        /// HoraPrevisao is a DateTime of its own, separate from DataPrevisao.
        /// </summary>
        DateTime? Data { get; set; }
        DateTime? DataEnvio { get; set; }
        DateTime? DataPrevisao { get; set; }
        DateTime? HoraPrevisao { get; set; }
        DateTime? DataRetorno { get; set; }
        DateTime? DataEntrega { get; set; }
        IPrescricao Prescricao { get; set; }
        bool UtilizaCopiaPrescricao { get; set; }
        ILaboratorio Laboratorio { get; set; }
        IMovimentacao Movimentacao { get; set; }
        EStatusOrdemServico Status { get; set; }
        string Observacao { get; set; }
        IList<IRastreabilidade> Rastreabilidades { get; set; }
        IList<IHistorico> Historico { get; set; }
    }

    /// <summary>Produto (e quantidade) empregado numa ordem de serviço.</summary>
    public interface IRastreabilidade
    {
        IOrdemServico OrdemServico { get; set; }
        IProduto Produto { get; set; }
        double QuantidadeProduto { get; set; }
    }

    public interface IHistorico
    {
        long Codigo { get; set; }
        IOrdemServico OrdemServico { get; set; }
        DateTime? DataOcorrencia { get; set; }
        string Descricao { get; set; }
    }

    /// <summary>Conferência (aceite) da ordem de serviço pelo responsável técnico.</summary>
    public interface IConferenciaOS
    {
        IOrdemServico OrdemServico { get; set; }
        IResponsavelTecnico ResponsavelTecnico { get; set; }
        /// <summary>
        /// DataConferencia is not nullable, unlike the order's dates, so a conference always holds
        /// a date value.
        /// </summary>
        DateTime DataConferencia { get; set; }
        EStatusAprovacaoOrdemServico Status { get; set; }
        string Observacao { get; set; }
        string AssinaturaDigital { get; set; }
    }

    /// <summary>Uma linha do livro de registro de aviamento de receituário óptico.</summary>
    public interface IRegistroAviamentoReceituarioOptico
    {
        /// <summary>
        /// NumeroOS is the order number as a plain long, and the patient and prescriber are plain
        /// text, so a register line holds values rather than references to IOrdemServico or
        /// IPrescritor.
        /// </summary>
        long NumeroOS { get; set; }
        DateTime? DataRegistro { get; set; }
        DateTime? DataEntrega { get; set; }
        string NomePaciente { get; set; }
        string EnderecoPaciente { get; set; }
        string Prescritor { get; set; }
        string RegPrescritor { get; set; }
        string MeioCompensatorio { get; set; }
        string TipoLente { get; set; }
        string MarcaLente { get; set; }
        /// <summary>
        /// The far and near prescriptions share the same IDistanciaPrescricao shape.
        /// </summary>
        IDistanciaPrescricao Longe { get; set; }
        IDistanciaPrescricao Perto { get; set; }
    }

    /// <summary>Período de emissão dos registros de aviamento de uma empresa.</summary>
    public interface IPeriodoRegistroAviamento
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        /// <summary>
        /// Inicio and Termino are required dates, unlike the register line's nullable ones.
        /// </summary>
        DateTime Inicio { get; set; }
        DateTime Termino { get; set; }
        EStatusPeriodoRegistroAviamento Status { get; set; }
        IEmpresa Empresa { get; set; }
    }
}
