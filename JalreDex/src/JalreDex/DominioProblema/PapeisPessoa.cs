/*
 * Person roles of the optical domain: patient, prescriber, clinic, laboratory and technical
 * responsible. Every role except the clinic wraps a shared IPessoa and adds what the role needs,
 * such as a registration, a specialty, attributes or validity dates.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Seguranca.Interfaces;

namespace JalreDex.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IPaciente))]
    public class Paciente : IPaciente
    {
        public long Codigo { get; set; }
        public IPessoa Pessoa { get; set; }
        public IList<IAtributoPaciente> Atributos { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IPrescritor))]
    public class Prescritor : IPrescritor
    {
        public long Codigo { get; set; }
        public IPessoa Pessoa { get; set; }
        public string RegOrgao { get; set; }
        public string Especialidade { get; set; }
        public string Estabeleciemnto { get; set; }
        /// <summary>
        /// Prescritor lists its clinics and each Clinica points back to one prescriber. Nothing
        /// here keeps the two sides in agreement.
        /// </summary>
        public IList<IClinica> Clinicas { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IClinica))]
    public class Clinica : IClinica
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public IPrescritor Prescritor { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(ILaboratorio))]
    public class Laboratorio : ILaboratorio
    {
        public long Codigo { get; set; }
        public IPessoa Pessoa { get; set; }
        /// <summary>
        /// A second IPessoa, separate from the laboratory's own Pessoa.
        /// </summary>
        public IPessoa Responsavel { get; set; }
        public string RamoAtividade { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IResponsavelTecnico))]
    public class ResponsavelTecnico : IResponsavelTecnico
    {
        public long Codigo { get; set; }
        public IPessoa Pessoa { get; set; }
        public string RegOrgao { get; set; }
        /// <summary>
        /// Links the role to a SabreFramework security credential.
        /// </summary>
        public ICredencial Credencial { get; set; }
        public EVinculoResponsavelTecnico VinculoEmpresa { get; set; }
        public ENivelFormacaoResponsavelTecnico NivelFormacao { get; set; }
        /// <summary>
        /// The validity bounds are non-nullable, read as DateTime.MinValue when unset, and are not
        /// checked against each other here.
        /// </summary>
        public DateTime DataInicialVigencia { get; set; }
        public DateTime DataFinalVigencia { get; set; }
        public string ImagemAssinatura { get; set; }
    }
}
