/*
 * Overrides the base Crie to build T by reflection through its parameterless constructor;
 * Activator throws when T has none or is abstract.
 */
using System;
using BRIREVAN.Fabricas;
using BRIREVAN.InterfacesNegocio;

namespace SPED.PrototipoCriador.Criadores.DominioProblema
{
    public class FabricaConcretaDocumentoSPED : FabricaAbstrataDocumento
    {
        public override T Crie<T>()
        {
            T retorno = (T)Activator.CreateInstance(typeof(T));
            return retorno;
        }
    }
}
