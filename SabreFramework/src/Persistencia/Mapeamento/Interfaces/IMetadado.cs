using System;
using System.Collections.Generic;

namespace SabreFramework.Persistencia.Mapeamento.Interfaces
{
    /// <summary>How a domain type is stored: its table and the column of each property.</summary>
    public interface IMetadado
    {
        string Tabela { get; }
        object DefinidorPropriedade { get; set; }
        Type ObtenhaTipoDoMetadado { get; }
        IDictionary<object, MapaPropriedade> Mapeamentos { get; }
        MapaPropriedade ObtenhaMapeamento(object definidor);
    }
}
