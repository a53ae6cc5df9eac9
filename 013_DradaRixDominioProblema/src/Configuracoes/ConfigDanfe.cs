/*
 * Carries DANFE print settings: stub position, logo directory, discount description style, item
 * quantity and unit format strings, observation font size, paper orientation and whether to total
 * by CFOP. Every member is an unchecked auto-property.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigDanfe))]
    public class ConfigDanfe : IConfigDanfe
    {
        public EPosicaoImpressaoCanhotoDanfe PosicaoImpressaoCanhoto { get; set; }
        public string DiretorioLogo { get; set; }
        public ETipoDescricaoDescontoDanfe TipoDescricaoDesconto { get; set; }
        public string FormatoItemQtd { get; set; }
        public string FormatoItemUnt { get; set; }
        public int TamanhoFonteObservacao { get; set; }
        public EOrientacaoPapelDanfe OrientacaoPapel { get; set; }
        public bool TotalizarCfop { get; set; }
    }
}
