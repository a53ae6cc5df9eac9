/*
 * Individual person built on Pessoa, adding sex and a numeric CPF. The constructor starts the
 * address and phone lists empty, so items can be appended right away.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IPessoaFisica))]
    public class PessoaFisica : Pessoa, IPessoaFisica
    {
        private ESexo _sexo;
        private long _cpf;

        public PessoaFisica()
        {
            Enderecos = new List<IEndereco>();
            Telefones = new List<ITelefone>();
        }

        public ESexo Sexo
        {
            get
            {
                return _sexo;
            }
            set
            {
                _sexo = value;
            }
        }
        public long CPF
        {
            get
            {
                return _cpf;
            }
            set
            {
                _cpf = value;
            }
        }

        /// <summary>
        /// Masks the numeric CPF to 11 digits with punctuation: 12345678909 gives 123.456.789-09. A
        /// value of 1234567890 regains its leading zero as 012.345.678-90.
        /// </summary>
        public string  CPFFormatado
        {
            get { return string.Format("{0:000\\.000\\.000\\-00}",_cpf); }
            
        }
        
        #region Operadores Extendidos
        
        public override string ToString()
        {
            return this.Nome;
        }

        #endregion
    }
}
