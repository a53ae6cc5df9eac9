/*
 * Message envelope exchanged as JSON; the two object payloads are re-read into concrete types by
 * ConvertJson.
 */
using System;

namespace ForcaDeVendasWS.DominioProblema.DTO
{
    [Serializable]
    public class ObjetoComunicacao
    {
        public string ChaveSessao { get; set; }
        public bool Status { get; set; }
        public string Mensagem { get; set; }
        public object ObjetoRetorno { get; set; }
        public object ObjetoAutenticacao { get; set; }
        public string DataSincronismo { get; set; }
    }
}
