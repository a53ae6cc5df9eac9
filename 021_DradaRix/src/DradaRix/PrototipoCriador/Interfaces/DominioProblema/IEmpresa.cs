/*
 * Describes a company of the legacy system with the address, registration and tax data its fiscal
 * documents carry, including the service-invoice number and series.
 */
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using LandaTo.Adapter.Enumeradores;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>
    /// A company of the legacy system (CodigoVb6 is its code there, and the catalogue's connection
    /// identifier), with the data its fiscal documents carry.
    /// </summary>
    public interface IEmpresa
    {
        long Codigo { get; set; }
        /// <summary>
        /// CodigoVb6 and Codigo_VB6 are two separate settable strings, and nothing here ties one to
        /// the other.
        /// </summary>
        string CodigoVb6 { get; set; }
        string Codigo_VB6 { get; set; }
        string Nome { get; set; }
        string NomeFantasia { get; set; }
        string Telefone { get; set; }
        string Logomarca { get; set; }
        string Endereco { get; set; }
        string NumeroEndereco { get; set; }
        string Complemento { get; set; }
        string Bairro { get; set; }
        ICidade Cidade { get; set; }
        /// <summary>
        /// UF is held apart from Cidade, whose Estado also has a Sigla, so the two can disagree.
        /// </summary>
        string UF { get; set; }
        string Cep { get; set; }
        string Fax { get; set; }
        string Email { get; set; }
        string Contato { get; set; }
        string Cnpj { get; set; }
        string InscricaoEstadual { get; set; }
        string InscricaoMunicipal { get; set; }
        string CodigoCnae { get; set; }
        EIncidenciaTributaria IncidenciaTributaria { get; set; }
        ERegimeEspecialTributacao RegimeEspecialTributacao { get; set; }
        long NumeroNotaFiscalServico { get; set; }
        string SerieNotaFiscalServico { get; set; }
        string Versao { get; set; }
        /// <summary>
        /// Read-only text forms of Cnpj and Cep, with no setter.
        /// </summary>
        string CNPJFormatado { get; }
        string CEPFormatado { get; }
    }
}
