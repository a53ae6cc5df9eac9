/*
 * City record keyed by Codigo, with its IEstado and two municipal code strings. Equals,
 * GetHashCode and the operators all follow Codigo only.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(ICidade))]
    public class Cidade : ICidade
    {
        /// <summary>
        /// Fills Estado from CriadorConceitosPessoa at creation, so a new city already has a state
        /// object whose fields can be set.
        /// </summary>
        public Cidade()
        {
            Estado = CriadorConceitosPessoa.CrieEstado();
        }

        public long Codigo { get; set; }
        public string Nome { get; set; }
        public IEstado Estado { get; set; }
        public string CodigoMunicipioIbge { get; set; }
        public string CodigoMunicipioSetec { get; set; }

        public override string ToString()
        {
            return Nome;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        /// <summary>
        /// Null on the left equals only null. Otherwise Equals decides, matching any ICidade with
        /// the same Codigo.
        /// </summary>
        public static bool operator ==(Cidade cidade, Object obj)
        {
            return ReferenceEquals(cidade, null) ? ReferenceEquals(obj, null) : cidade.Equals(obj);
        }

        public static bool operator !=(Cidade cidade, Object obj)
        {

            return !(cidade == obj);

        }

        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is ICidade)
            {
                retorno = (obj as ICidade).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
