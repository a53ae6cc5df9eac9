/*
 * Record of a running synchronization, serialized to XML: start time, device and authentication
 * key.
 */
using System;

namespace ForcaDeVendasWS.DominioProblema.Uteis
{
    public class Sincronizacao
    {
        public DateTime DataInicio { get; set; }
        public string Aparelho { get; set; }
        public string ChaveAutenticacao { get; set; }
    }
}
