/*
 * Serializes controller results with Json.NET and writes them to the HTTP response. The content
 * type falls back to application/json, the encoding is copied only when set, and a null Data
 * produces an empty body. The constructor writes both the shared static ReferenceLoop and a
 * per-instance copy. ExecuteResult then applies the instance copy over the settings that
 * ObtenhaJsonSerializerSettings builds from the static, so ConvertJson, which also sets the
 * static, does not change how an already built result serializes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web.Mvc;

namespace ForcaDeVendasWS.DominioProblema.Apresentacao
{
    public class SabreCustomResult : JsonResult
    {
        /// <summary>
        /// Static, so the last value set by any constructor or by ConvertJson applies to every
        /// call of ObtenhaJsonSerializerSettings.
        /// </summary>
        public static ReferenceLoopHandling ReferenceLoop { get; set; }

        /// <summary>
        /// Captured at construction and applied at execution, so other constructors or ConvertJson
        /// changing the static in between do not affect this result.
        /// </summary>
        private readonly ReferenceLoopHandling referenceLoopResult;

        public SabreCustomResult(object data, ReferenceLoopHandling referenceLoop = ReferenceLoopHandling.Serialize)
        {
            this.Data = data;
            this.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            ReferenceLoop = referenceLoop;
            this.referenceLoopResult = referenceLoop;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var response = context.HttpContext.Response;

            response.ContentType = !string.IsNullOrEmpty(ContentType)
            ? this.ContentType
            : "application/json";

            if (ContentEncoding != null)
                response.ContentEncoding = ContentEncoding;

            // Headers are already set at this point, so a null Data yields a JSON content type
            // with no body.
            if (this.Data == null)
            { return; }

            var scriptSerializer = ObtenhaJsonSerializerSettings();
            // Overrides the value copied from the static property in ObtenhaJsonSerializerSettings
            // with this instance's own setting.
            scriptSerializer.ReferenceLoopHandling = this.referenceLoopResult;
            // The settings object is new on each call, so the converters are added once per
            // execution and never accumulate.
            scriptSerializer.Converters.Add(new Apresentacao.EnumeradorSeguroConverter());
            scriptSerializer.Converters.Add(new FormatoDataConverter());
            scriptSerializer.Converters.Add(new FormatoDataHoraMinutoConverter());
            scriptSerializer.Converters.Add(new FormatoDataHoraMinutoSegundoConverter());

            response.Write(JsonConvert.SerializeObject(this.Data, scriptSerializer));
        }

        public static JsonSerializerSettings ObtenhaJsonSerializerSettings()
        {
            var secure = new JsonSerializerSettings();
            secure.ReferenceLoopHandling = ReferenceLoop;
            return secure;
        }
    }
}
