/*
 * Abstract base for people, holding a code, name, optional birth date, e-mail, person type, and
 * lists of addresses and phones. Identity is Codigo: Equals accepts any IPessoa with the same
 * code, so a PessoaFisica and a PessoaJuridica sharing a Codigo compare equal. The address and
 * phone lists are not created here; PessoaFisica and PessoaJuridica set them in their
 * constructors.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IPessoa))]
    public abstract class Pessoa : IPessoa
    {
        private long _codigo;
        private string _nome;
        private DateTime? _dataNascimento;
        private string _eMail;
        private IList<IEndereco> _enderecos;
        private IList<ITelefone> _telefones;
        private ETipoPessoa _tipoPessoa;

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
        public string Nome
        {
            get
            {
                return _nome;
            }
            set
            {
                _nome = value;
            }
        }
        public DateTime? DataNascimento
        {
            get
            {
                return _dataNascimento;
            }
            set
            {
                _dataNascimento = value;
            }
        }
        public string EMail
        {
            get
            {
                return _eMail;
            }
            set
            {
                _eMail = value;
            }
        }
        public ETipoPessoa TipoPessoa
        {
            get
            {
                return _tipoPessoa;
            }
            set
            {
                _tipoPessoa = value;
            }
        }
        /// <summary>
        /// Stores whatever list is assigned by reference, so the caller and this object share that
        /// list.
        /// </summary>
        public IList<IEndereco> Enderecos
        {
            get
            {
                return _enderecos;
            }
            set
            {
                _enderecos = value;
            }
        }
        public IList<ITelefone> Telefones
        {
            get
            {
                return _telefones;
            }
            set
            {
                _telefones = value;
            }
        }

        #region Operadores Extendidos

        /// <summary>
        /// PessoaFisica keeps this Nome result, while PessoaJuridica overrides it to return
        /// NomeFantasia.
        /// </summary>
        public override string ToString()
        {
            return Nome;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        /// <summary>
        /// Declared on Pessoa with an Object right side, so it also serves subclass operands. Null
        /// on the left equals only null.
        /// </summary>
        public static bool operator ==(Pessoa pessoa, Object obj)
        {
            return ReferenceEquals(pessoa, null) ? ReferenceEquals(obj, null) : pessoa.Equals(obj);
        }

        public static bool operator !=(Pessoa pessoa, Object obj)
        {

            return !(pessoa == obj);

        }

        /// <summary>
        /// Ignores Nome, TipoPessoa and every other field, so two new persons both at Codigo 0 are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IPessoa)
            {
                retorno = (obj as IPessoa).Codigo.Equals(Codigo);
            }
            return retorno;
        }

        #endregion
    }
}
