using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SabreFramework.Enumeradores;

namespace ForcaDeVendasWS.DominioProblema.Apresentacao
{
    /// <summary>
    /// Writes the framework's enumerators (EnumeradorAbstrato) as their id and reads them back by
    /// it; an id the enumerator does not know reads as null.
    /// </summary>
    public class EnumeradorSeguroConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return BaseEnumerador(objectType) != null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value.GetType().GetProperty("Id").GetValue(value, null));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            return BaseEnumerador(objectType).GetMethod("ObtenhaItem").Invoke(null, new[] { reader.Value });
        }

        private static Type BaseEnumerador(Type tipo)
        {
            for (var t = tipo; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(EnumeradorAbstrato<>))
                    return t;
            return null;
        }
    }

    /// <summary>Dates as yyyy-MM-dd.</summary>
    public class FormatoDataConverter : IsoDateTimeConverter
    {
        public FormatoDataConverter() { DateTimeFormat = "yyyy-MM-dd"; }
    }

    /// <summary>Dates as yyyy-MM-dd HH:mm.</summary>
    public class FormatoDataHoraMinutoConverter : IsoDateTimeConverter
    {
        public FormatoDataHoraMinutoConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm"; }
    }

    /// <summary>Dates as yyyy-MM-dd HH:mm:ss, the form of the devices' synchronisation dates.</summary>
    public class FormatoDataHoraMinutoSegundoConverter : IsoDateTimeConverter
    {
        public FormatoDataHoraMinutoSegundoConverter() { DateTimeFormat = "yyyy-MM-dd HH:mm:ss"; }
    }
}
