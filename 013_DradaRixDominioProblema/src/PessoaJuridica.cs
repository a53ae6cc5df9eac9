/*
 * Legal entity built on Pessoa, adding a trade name and a numeric CNPJ. The constructor starts the
 * address and phone lists empty.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IPessoaJuridica))]
    public class PessoaJuridica : Pessoa, IPessoaJuridica
    {
        private string _nomeFantasia;
        private long _cnpj;

        public PessoaJuridica()
        {
            Enderecos = new List<IEndereco>();
            Telefones = new List<ITelefone>();
        }

        public string NomeFantasia
        {
            get
            {
                return _nomeFantasia;
            }
            set
            {
                _nomeFantasia = value;
            }
        }
        public long CNPJ
        {
            get
            {
                return _cnpj;
            }
            set
            {
                _cnpj = value;
            }
        }

        #region Operadores Extendidos
        
        /// <summary>
        /// Shows NomeFantasia instead of the inherited Nome, so it returns null when only Nome is
        /// filled. Equality still comes from the Codigo comparison in Pessoa.
        /// </summary>
        public override string ToString()
        {
            return this.NomeFantasia;
        }

        #endregion
    }
}
