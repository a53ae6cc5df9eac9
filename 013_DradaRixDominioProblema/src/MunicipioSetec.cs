/*
 * Lookup record pairing CodigoSetec with a municipality name and UF, all strings, with no equality
 * or behaviour of its own.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.DominioProblema
{

    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMunicipioSetec))]
    public class MunicipioSetec : IMunicipioSetec
    {
        public string CodigoSetec { get; set; }
        public string Municipio { get; set; }
        public string Uf { get; set; }
    }
}
