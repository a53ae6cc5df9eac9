/*
 * Plain data types for SPED generation, each tied to its interface through InterfaceReferencia:
 * the parameters of one generation, a company with its incidence regime, the accountant record and
 * a single named field. DadosContabilista is built for one document type and exposes one field
 * list that FachadaRegistrosAvulsosSPED clears and refills, where the position of each field is
 * the column it maps to.
 */
using System.Collections.Generic;
using BRIREVAN.Enumeradores;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Apresentacao.Dinamica.Intefaces;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace SPED.FachadaPersistencia.DominioProblema
{
    /// <summary>The parameters of one SPED generation.</summary>
    [InterfaceReferencia(typeof(ISPED))]
    public class ParametrosSPED : ISPED
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// The period bounds are strings, not DateTime; nothing here parses or checks them.
        /// </summary>
        public string DataInicial { get; set; }
        public string DataTermino { get; set; }
        public bool RemessaOriginal { get; set; }
        public bool RemessaSubstituto { get; set; }
        public bool PerfilA { get; set; }
        public bool PerfilB { get; set; }
        public bool PerfilC { get; set; }
        public bool GeraInventario { get; set; }
        public bool GeraContabil { get; set; }
        public string Recibo { get; set; }
        public string SpedFinal { get; set; }
        public bool NaturezaCooperativa { get; set; }
        public bool NaturezaPis { get; set; }
        public bool NaturezaOutros { get; set; }
        public bool Versao12 { get; set; }
        public bool Versao11 { get; set; }
        public string CfopsNotasEntradasCreditosReal { get; set; }
        public string Registro01750190Diversos { get; set; }
        public string AgrupamentoPadraoVariosRegistros { get; set; }
        public string Registro01750190NotasEntradasParametro1 { get; set; }
        public string Registro01750190NotasEntradasParametro2 { get; set; }
        public string Registro0450NotasEntradasParametro1 { get; set; }
        public string Registro0450NotasSaidasParametro1 { get; set; }
        public string Registro0200NotasSaidasParametro1 { get; set; }
        public ERamoAtividade RamoAtividade { get; set; }
        public ERegimeIncidencia RegimeIncidencia { get; set; }
    }

    [InterfaceReferencia(typeof(IEmpresaExtendida))]
    public class EmpresaExtendida : IEmpresaExtendida
    {
        public long Codigo { get; set; }
        /// <summary>
        /// Null when the company has no empresa_adicional row or its regime_incidencia is null, as
        /// FachadaEmpresaExtendida reads it.
        /// </summary>
        public ERegimeIncidencia TipoIncidencia { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>The accountant of a document type; its fields are filled by FachadaRegistrosAvulsosSPED.</summary>
    [InterfaceReferencia(typeof(IDadosContabilista))]
    public class DadosContabilista : IDadosContabilista
    {
        /// <summary>
        /// The list is created once and never replaced, so every reader of Campos sees and changes
        /// this same instance.
        /// </summary>
        private readonly List<ICampoInformacao> campos = new List<ICampoInformacao>();

        public DadosContabilista(EnumeradorTipoDocumento tipoDocumento)
        {
            TipoDocumento = tipoDocumento;
        }

        public EnumeradorTipoDocumento TipoDocumento { get; private set; }
        /// <summary>
        /// Returns the live list, not a copy; PesquisarRegistro clears and appends to it in place.
        /// </summary>
        public IList<ICampoInformacao> Campos { get { return campos; } }
    }

    public class CampoInformacao : ICampoInformacao
    {
        /// <summary>
        /// The name cannot change after construction, while Valor stays settable so the value can
        /// be replaced once the field is read.
        /// </summary>
        public CampoInformacao(string nome, object valor)
        {
            Nome = nome;
            Valor = valor;
        }

        public string Nome { get; private set; }
        public object Valor { get; set; }
    }
}
