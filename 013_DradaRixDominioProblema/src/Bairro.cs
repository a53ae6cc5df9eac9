/*
 * Neighbourhood record with a code, a description and its ICidade. Its identity rests on Codigo
 * alone: Equals, GetHashCode and the == and != operators all compare codes. Two instances with the
 * same Codigo are therefore equal whatever their description or city.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IBairro))]
    public class Bairro : IBairro
    {
        private long _codigo;
        private string _descricao;
        private ICidade _cidade;

        public long Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        public ICidade Cidade
        {
            get { return _cidade; }
            set { _cidade = value; }
        }

        public override string ToString()
        {
            return Descricao;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        /// <summary>
        /// A null left side equals only a null right side. Otherwise Equals decides, so any
        /// non-IBairro right side gives false.
        /// </summary>
        public static bool operator ==(Bairro bairro, Object obj)
        {
            if (ReferenceEquals(bairro, null))
            {
                return ReferenceEquals(obj, null);
            }
            return bairro.Equals(obj);
        }

        public static bool operator !=(Bairro bairro, Object obj)
        {

            return !(bairro == obj);

        }

        /// <summary>
        /// Matches any IBairro implementation with the same Codigo, so two new instances both left
        /// at Codigo 0 count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IBairro)
            {
                retorno = (obj as IBairro).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
