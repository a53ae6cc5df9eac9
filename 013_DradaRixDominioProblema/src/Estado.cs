/*
 * State record with a description, abbreviation, numeric state code and its IPais. Identity is the
 * Codigo property alone, not CodigoEstado or Sigla, for Equals, GetHashCode and the operators.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IEstado))]
    public class Estado : IEstado
    {
        /// <summary>
        /// Fills Pais from CriadorConceitosPessoa, so a new state already carries a country object.
        /// </summary>
        public Estado()
        {
            this.Pais = CriadorConceitosPessoa.CriePais();
        }

        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public string Sigla { get; set; }
        public int CodigoEstado { get; set; }
        public IPais Pais { get; set; }
        public string CodigoCnae { get; set; }
        public EIncidenciaTributaria IncidenciaTributaria { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string NumeroEndereco { get; set; }

        public override string ToString()
        {
            return Descricao;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        public static bool operator ==(Estado estado, Object obj)
        {
            return ReferenceEquals(estado, null) ? ReferenceEquals(obj, null) : estado.Equals(obj);
        }

        public static bool operator !=(Estado estado, Object obj)
        {

            return !(estado == obj);

        }

        /// <summary>
        /// Two states with the same Sigla but different Codigo are unequal. Any IEstado
        /// implementation with an equal Codigo matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retorno = false;
            if (obj is IEstado)
            {
                retorno = (obj as IEstado).Codigo.Equals(Codigo);
            }
            return retorno;
        }
    }
}
