/*
 * Phone record split into DDD, prefix and suffix, plus a type and a write-only full number kept as
 * a display fallback. ToString prefers the split parts and otherwise returns the stored full
 * string. Equality and the operators compare Codigo against any ITelefone.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(ITelefone))]
    public class Telefone : ITelefone
    {
        private long _codigo;
        private string _ddd;
        private string _prefixo;
        private string _sufixo;
        private ETipoTelefone _tipo;
        /// <summary>
        /// Filled only through the write-only TelefoneCompleto setter and read only by ToString.
        /// </summary>
        private string _telefoneCompleto;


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
        public string DDD
        {
            get
            {
                return _ddd;
            }
            set
            {
                _ddd = value;
            }
        }
        public string Prefixo
        {
            get
            {
                return _prefixo;
            }
            set
            {
                _prefixo = value;
            }
        }
        public string Sufixo
        {
            get
            {
                return _sufixo;
            }
            set
            {
                _sufixo = value;
            }
        }
        public ETipoTelefone Tipo
        {
            get
            {
                return _tipo;
            }
            set
            {
                _tipo = value;
            }
        }

        public string TelefoneCompleto
        {
            set
            {
                _telefoneCompleto = value;
            }
        }

        #region Operadores Extendidos

        /// <summary>
        /// All three parts must be non-empty: DDD "11", Prefixo "3333" and Sufixo "4444" give "(11)
        /// 3333-4444". If any part is missing, the full string is returned, which is null when it
        /// was never set.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(DDD) && !string.IsNullOrEmpty(Prefixo) && !string.IsNullOrEmpty(Sufixo))
                return "(" + DDD + ") " + Prefixo + "-" + Sufixo;
            else
                return _telefoneCompleto;
        }

        /// <summary>
        /// Null on the left equals only null; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Telefone receita, Object obj)
        {
            if (Object.ReferenceEquals(receita, null))
                return Object.ReferenceEquals(obj, null);
            return receita.Equals(obj);
        }

        public static bool operator !=(Telefone receita, Object obj)
        {

            return !(receita == obj);

        }

        /// <summary>
        /// Accepts any ITelefone with the same Codigo; DDD, number parts and type are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is ITelefone)
            {
                retorno = (obj as ITelefone).Codigo.Equals(Codigo);
            }
            return retorno;
        }
        #endregion
    }
}
