/*
 * Declares the roles a person takes in the optical domain: patient, prescriber, clinic, laboratory
 * and technical responsible. Every role but IClinica wraps an IPessoa and adds its own Codigo and
 * data. IPrescritor and IClinica point at each other, and IResponsavelTecnico ties a person to a
 * security ICredencial.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Seguranca.Interfaces;

namespace JalreDex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IPaciente
    {
        long Codigo { get; set; }
        IPessoa Pessoa { get; set; }
        IList<IAtributoPaciente> Atributos { get; set; }
    }

    /// <summary>Prescritor (médico) com as clínicas em que atende.</summary>
    public interface IPrescritor
    {
        long Codigo { get; set; }
        IPessoa Pessoa { get; set; }
        string RegOrgao { get; set; }
        string Especialidade { get; set; }
        string Estabeleciemnto { get; set; }
        IList<IClinica> Clinicas { get; set; }
    }

    public interface IClinica
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        /// <summary>
        /// Back-reference to IPrescritor.Clinicas; both sides are plain settable properties, so a
        /// change to one side has to be mirrored on the other by the caller.
        /// </summary>
        IPrescritor Prescritor { get; set; }
    }

    public interface ILaboratorio
    {
        long Codigo { get; set; }
        IPessoa Pessoa { get; set; }
        IPessoa Responsavel { get; set; }
        string RamoAtividade { get; set; }
    }

    public interface IResponsavelTecnico
    {
        long Codigo { get; set; }
        IPessoa Pessoa { get; set; }
        string RegOrgao { get; set; }
        ICredencial Credencial { get; set; }
        EVinculoResponsavelTecnico VinculoEmpresa { get; set; }
        ENivelFormacaoResponsavelTecnico NivelFormacao { get; set; }
        DateTime DataInicialVigencia { get; set; }
        DateTime DataFinalVigencia { get; set; }
        string ImagemAssinatura { get; set; }
    }
}
