/*
 * Country record with a code, description, telephony code and CodigoPaisBacen, each backed by a
 * private field. Identity is Codigo alone: Equals, GetHashCode and the operators compare only that
 * value.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IPais))]
    public class Pais : IPais
    {
        private long _codigo;
        private string _descricao;
        private string _codigotelefonia;
        private string _codigoPaisBacen;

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
        public string Descricao
        {
            get
            {
                return _descricao;
            }
            set
            {
                _descricao = value;
            }
        }
        public string Codigotelefonia
        {
            get
            {
                return _codigotelefonia;
            }
            set
            {
                _codigotelefonia = value;
            }
        }

        public string CodigoPaisBacen
        {
            get
            {
                return _codigoPaisBacen;
            }
            set
            {
                _codigoPaisBacen = value;
            }
        }

        /// <summary>
        /// Reads the field directly, so it returns null when no description was set.
        /// </summary>
        public override string ToString()
        {
            return _descricao;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        /// <summary>
        /// A null left side equals only null. Otherwise Equals decides, so any IPais with the same
        /// Codigo matches and non-IPais objects never do.
        /// </summary>
        public static bool operator ==(Pais pais, Object obj)
        {
            if (ReferenceEquals(pais, null))
            {
                return ReferenceEquals(obj, null);
            }
            return pais.Equals(obj);
        }

        public static bool operator !=(Pais pais, Object obj)
        {

            return !(pais == obj);

        }

        /// <summary>
        /// Compares only Codigo and ignores the description and other codes, so two countries left
        /// at code 0 are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IPais)
            {
                retorno = (obj as IPais).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
