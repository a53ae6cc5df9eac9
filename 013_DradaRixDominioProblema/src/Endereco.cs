/*
 * Address record holding a code, CEP, optional number, complement, street, type and an IBairro,
 * which leads on to city and state. Identity is Codigo alone for Equals, GetHashCode and the
 * operators. A Bairro is created at construction, and the display members read through Bairro to
 * its city and state.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IEndereco))]
    public class Endereco : IEndereco
    {
        private long _codigo;
        private string _cep;
        private int? _numero;
        private string _complemento;
        private string _logradouro;
        private IBairro _bairro;
        private ETipoEndereco _tipoEndereco;

        /// <summary>
        /// Fills Bairro from CriadorConceitosPessoa, so a new address already has a neighbourhood
        /// object to populate.
        /// </summary>
        public Endereco()
        {
            Bairro = CriadorConceitosPessoa.CrieBairro();
        }

        public long Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                _codigo = value;
            }
        }
        public string CEP
        {
            get
            {
                return _cep;
            }
            set
            {
                _cep = value;
            }
        }
        public string CEPFormatado
        {
            get
            {
                // An empty or unparsable CEP leaves 0 and prints 00.000-000. "01310100" prints
                // 01.310-100.
                long.TryParse(CEP, out long cep);
                return
                    String.Format("{0:00\\.000\\-000}", cep);
            }
        }
        public int? Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                _numero = value;
            }
        }
        public string Complemento
        {
            get
            {
                return _complemento;
            }
            set
            {
                _complemento = value;
            }
        }
        public string Logradouro
        {
            get
            {
                return _logradouro;
            }
            set
            {
                _logradouro = value;
            }
        }
        public ETipoEndereco TipoEndereco
        {
            get
            {
                return _tipoEndereco;
            }
            set
            {
                _tipoEndereco = value;
            }
        }
        public IBairro Bairro
        {
            get
            {
                return _bairro;
            }
            set
            {
                _bairro = value;
            }
        }
        public string DescricaoBairro
        {
            // Returns an empty string instead of throwing when Bairro has been set to null.
            get { return Bairro != null ? Bairro.Descricao : string.Empty; }
        }

        /// <summary>
        /// Needs Bairro, Bairro.Cidade and Cidade.Estado all non-null, or it throws
        /// NullReferenceException. Null string parts and a null Numero simply print as empty,
        /// giving text such as "Rua A, Nº , , Bairro: ...".
        /// </summary>
        public override string ToString()
        {
            return Logradouro + ", Nº " + Numero + ", " + Complemento + ", Bairro: " + Bairro.Descricao + ", CEP: " + CEP + ", Cidade: " + Bairro.Cidade.Nome + " - " + Bairro.Cidade.Estado.Sigla;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        public static bool operator ==(Endereco endereco, Object obj)
        {
            if (ReferenceEquals(endereco, null))
            {
                return ReferenceEquals(obj, null);
            }
            return endereco.Equals(obj);
        }

        public static bool operator !=(Endereco endereco, Object obj)
        {

            return !(endereco == obj);

        }

        /// <summary>
        /// Accepts any IEndereco with the same Codigo; objects of other types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IEndereco)
            {
                retorno = (obj as IEndereco).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
