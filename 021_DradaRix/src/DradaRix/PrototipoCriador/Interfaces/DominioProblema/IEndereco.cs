/*
 * Models an address as a chain: IEndereco points to an IBairro, which points to an ICidade, then
 * an IEstado and an IPais, so reaching a country means walking every link. IMunicipioSetec stands
 * apart and names a municipality by name and state.
 */
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>An address; its district leads to the city, state and country.</summary>
    public interface IEndereco
    {
        long Codigo { get; set; }
        string CEP { get; set; }
        /// <summary>
        /// Read-only text form of CEP.
        /// </summary>
        string CEPFormatado { get; }
        /// <summary>
        /// Nullable, so an address with no number holds null instead of zero.
        /// </summary>
        int? Numero { get; set; }
        string Complemento { get; set; }
        string Logradouro { get; set; }
        ETipoEndereco TipoEndereco { get; set; }
        IBairro Bairro { get; set; }
        string DescricaoBairro { get; }
    }

    public interface IBairro
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        ICidade Cidade { get; set; }
    }

    public interface ICidade
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        IEstado Estado { get; set; }
        /// <summary>
        /// Two municipality codes kept as strings, one IBGE and one Setec.
        /// </summary>
        string CodigoMunicipioIbge { get; set; }
        string CodigoMunicipioSetec { get; set; }
    }

    public interface IEstado
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        string Sigla { get; set; }
        /// <summary>
        /// CodigoEstado is an int, separate from the long Codigo key.
        /// </summary>
        int CodigoEstado { get; set; }
        IPais Pais { get; set; }
        string CodigoCnae { get; set; }
        EIncidenciaTributaria IncidenciaTributaria { get; set; }
        string InscricaoMunicipal { get; set; }
        string NumeroEndereco { get; set; }
    }

    public interface IPais
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        string Codigotelefonia { get; set; }
        string CodigoPaisBacen { get; set; }
    }

    /// <summary>A municipality of the Setec list, by name and state.</summary>
    public interface IMunicipioSetec
    {
        string CodigoSetec { get; set; }
        string Municipio { get; set; }
        string Uf { get; set; }
    }
}
