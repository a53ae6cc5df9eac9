/*
 * Holds one city as plain data: settable properties with no validation, each keeping its type's
 * default (0, null, DateTime.MinValue) until filled. Inativo is an int rather than a bool, and
 * CodigoMunicipioSetec is a string alongside the numeric CodigoMunicipio.
 */
using System;

namespace GalraRex.DominioProblema.Cadastros
{
    /// <summary>
    /// Cidade do cadastro de cidades do ERP (tabela cadastro_cidades).
    /// </summary>
    public class Cidade
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Uf { get; set; }
        public string NomeUf { get; set; }
        public string Cep { get; set; }
        public string Ddd { get; set; }
        public double Distancia { get; set; }
        public long CodigoEmpresa { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime DataAlteracao { get; set; }
        public long CodigoMunicipio { get; set; }
        public int CodigoPais { get; set; }
        public int Inativo { get; set; }
        public string CodigoMunicipioSetec { get; set; }
    }
}
