/*
 * Converts ObjetoComunicacao envelopes to and from JSON. Serializing sets the shared
 * SabreCustomResult.ReferenceLoop to Serialize before taking its settings, so later users of
 * ObtenhaJsonSerializerSettings see that value too. Deserializing runs in two passes: the envelope
 * first, with the payloads left as JSON tokens, then each payload's text parsed again into
 * DTOCredencial and the caller's type T.
 */
using ForcaDeVendasWS.DominioProblema.Apresentacao;
using ForcaDeVendasWS.DominioProblema.DTO;
using Newtonsoft.Json;
using SabreFramework.Utilitarios;

namespace ForcaDeVendasWS.DominioProblema.Uteis.Servicos
{
    public static class ConvertJson
    {
        public static string ConvertaObjetoComunicacaoEmObjetoJson(this ObjetoComunicacao objetoComunicacao)
        {
            SabreCustomResult.ReferenceLoop = ReferenceLoopHandling.Serialize;
            var configuration = SabreCustomResult.ObtenhaJsonSerializerSettings();
            // Null properties are omitted from the output rather than written as null.
            configuration.NullValueHandling = NullValueHandling.Ignore;
            string objetoJson = JsonConvert.SerializeObject(objetoComunicacao, configuration);
            // Line breaks are stripped so the envelope travels as a single line.
            objetoJson = UtilitarioTexto.RemoverCrLf(objetoJson);
            return objetoJson;
        }

        public static ObjetoComunicacao ConvertaObjetoJsonEmObjetoComunicacao<T>(this string objetoComunicacao)
        {
            var configuration = new JsonSerializerSettings();
            configuration.ReferenceLoopHandling = ReferenceLoopHandling.Error;
            // Input nested more than ten levels deep fails instead of being read.
            configuration.MaxDepth = 10;

            // Declared as object, the two payload properties come back here as JSON tokens, whose
            // text is re-parsed below.
            ObjetoComunicacao objeto = JsonConvert.DeserializeObject<ObjetoComunicacao>(objetoComunicacao, configuration);
            // The authentication payload must be present; a null ObjetoAutenticacao fails on
            // ToString.
            objeto.ObjetoAutenticacao = JsonConvert.DeserializeObject<DTOCredencial>(objeto.ObjetoAutenticacao.ToString(), configuration);
            // A null return payload is passed as an empty string rather than calling ToString on
            // null.
            objeto.ObjetoRetorno = JsonConvert.DeserializeObject<T>(objeto.ObjetoRetorno != null ? objeto.ObjetoRetorno.ToString() : "", configuration);


            return objeto;
        }
    }
}
