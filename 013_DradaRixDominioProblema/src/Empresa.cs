/*
 * Company record whose identity is its numeric Codigo, kept in step with the string CodigoVb6.
 * Setting Codigo writes both, and reading Codigo prefers a non-empty CodigoVb6 over the stored
 * number. Codigo_VB6 is a separate string that feeds Codigo when set. Equality, hashing and the
 * operators compare Codigo, and Cidade is created on first read.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using LandaTo.Adapter.Enumeradores;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IEmpresa))]
    public class Empresa : IEmpresa
    {
        public Empresa()
        {
        }

        public EIncidenciaTributaria IncidenciaTributaria { get; set; }
        public long NumeroNotaFiscalServico { get; set; }
        public string SerieNotaFiscalServico { get; set; }
        public string CodigoCnae { get; set; }

        private long _codigo;

        /// <summary>
        /// For example, Codigo = 42 stores 42 and sets CodigoVb6 to "42", so the getter returns 42.
        /// If CodigoVb6 is later set to "7", the getter returns 7 while the field still holds 42. A
        /// non-numeric CodigoVb6 makes this getter, and with it Equals and GetHashCode, throw
        /// FormatException.
        /// </summary>
        public long Codigo
        {
            get
            {
                return string.IsNullOrEmpty(CodigoVb6) ? _codigo : long.Parse(CodigoVb6);
            }
            set
            {
                _codigo = value;
                CodigoVb6 = value.ToString() ?? "";
            }
        }

        public string Nome { get; set; }
        public string NomeFantasia { get; set; }
        public string Telefone { get; set; }
        public string Logomarca { get; set; }
        public string Endereco { get; set; }
        public string NumeroEndereco { get; set; }
        public string Complemento { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string CodigoVb6 { get; set; }
        public string Bairro { get; set; }
        public string Contato { get; set; }

        private ICidade _cidade;
        public ICidade Cidade
        {
            // Created through CriadorConceitosPessoa on the first read while unset; later reads
            // return that same instance.
            get { return _cidade ?? (_cidade = CriadorConceitosPessoa.CrieCidade()); }
            set { _cidade = value; }
        }
        public string UF { get; set; }
        public string Cep { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Cnpj { get; set; }
        public ERegimeEspecialTributacao RegimeEspecialTributacao { get; set; }
        public string Versao { get; set; }

        private string _codigo_VB6;

        public string Codigo_VB6
        {
            get
            {
                return _codigo_VB6;
            }
            // Stores the raw string first, then parses it into Codigo, which also copies it into
            // CodigoVb6. For example, "15" leaves all three at 15. Null or non-numeric text throws
            // after the field was already assigned.
            set
            {
                _codigo_VB6 = value;
                Codigo = long.Parse(value);
            }
        }

        public string CNPJFormatado
        {
            get
            {
                // A failed parse leaves 0, so punctuated or empty input prints as
                // 00.000.000/0000-00. "01234567000189" parses to 1234567000189, and the 14-digit
                // mask restores the leading zero as 01.234.567/0001-89.
                long.TryParse(Cnpj, out long cnpj);
                return String.Format("{0:00\\.000\\.000\\/0000\\-00}", cnpj);
            }
        }
        public string CEPFormatado
        {
            get
            {
                // Uses the same parse-then-mask approach: "01310100" becomes 01.310-100, and
                // unparsable input becomes 00.000-000.
                long.TryParse(Cep, out long cep);
                return String.Format("{0:00\\.000\\-000}", cep);
            }
        }

        public override string ToString()
        {
            return Nome;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        public static bool operator ==(Empresa empresa, Object obj)
        {
            return ReferenceEquals(empresa, null) ? ReferenceEquals(obj, null) : empresa.Equals(obj);
        }

        public static bool operator !=(Empresa empresa, Object obj)
        {

            return !(empresa == obj);

        }

        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IEmpresa)
            {
                retorno = (obj as IEmpresa).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
