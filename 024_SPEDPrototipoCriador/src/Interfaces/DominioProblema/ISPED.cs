/*
 * Mutable property bag for a SPED run: a code and description, period strings, many independent
 * boolean switches and free-form string parameters named after records.
 */
using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Interfaces.DominioProblema {
    public interface ISPED {
        long Codigo { get; set; }
        string Descricao { get; set; }
        string DataInicial { get; set; }
        string DataTermino { get; set; }
        /// <summary>
        /// Flag pairs and triples such as RemessaOriginal/RemessaSubstituto, PerfilA/B/C and
        /// Versao12/11 are separate bools, and nothing here stops several of them from being true
        /// at once.
        /// </summary>
        bool RemessaOriginal { get; set; }
        bool RemessaSubstituto { get; set; }
        bool PerfilA { get; set; }
        bool PerfilB { get; set; }
        bool PerfilC { get; set; }
        bool GeraInventario { get; set; }
        bool GeraContabil { get; set; }
        string Recibo { get; set; }
        string SpedFinal { get; set; }
        bool NaturezaCooperativa { get; set; }
        bool NaturezaPis { get; set; }
        bool NaturezaOutros { get; set; }
        bool Versao12 { get; set; }
        bool Versao11 { get; set; }
        string CfopsNotasEntradasCreditosReal { get; set; }
        string Registro01750190Diversos { get; set; }
        string AgrupamentoPadraoVariosRegistros { get; set; }
        string Registro01750190NotasEntradasParametro1 { get; set; }
        string Registro01750190NotasEntradasParametro2 { get; set; }
        string Registro0450NotasEntradasParametro1 { get; set; }
        string Registro0450NotasSaidasParametro1 { get; set; }
        string Registro0200NotasSaidasParametro1 { get; set; }

        /// <summary>
        /// These are written fully qualified, so they resolve to the
        /// SPED.PrototipoCriador.Uteis.Enumeradores types whatever the using directives bring in.
        /// </summary>
        SPED.PrototipoCriador.Uteis.Enumeradores.ERamoAtividade RamoAtividade { get; set; }
        SPED.PrototipoCriador.Uteis.Enumeradores.ERegimeIncidencia RegimeIncidencia { get; set; }
    }
}
