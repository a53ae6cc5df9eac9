using System;
using System.Collections.Generic;
using DradaRix.Controle.Interfaces.Controladores;
using SabreFramework.Apresentacao.Interfaces;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.Controle.Interfaces.CIH
{
    /// <summary>
    /// The settings screen of a company (company, e-mail and proxy, NF-e, certificate, DANFE): its
    /// lists and chosen items; its other fields are read and written by their control names.
    /// </summary>
    public interface ITelaConfiguracoes : ITela
    {
        IList<ETipoAmbienteNfe> TiposDeAmbienteDisponiveis { set; }
        IList<EPosicaoImpressaoCanhotoDanfe> PosicaoDeImpressaoDoCanhotoDisponiveis { set; }
        List<String> TamanhosDeFonteParaObsDisponiveis { set; }
        IList<ETipoDescricaoDescontoDanfe> FormatoDeImpressaoDeDescontoDisponiveis { set; }
        List<String> FusoHorariosDisponiveis { set; }
        IControladorConfiguracoes ControladorConfiguracoes { set; }

        EPosicaoImpressaoCanhotoDanfe PosicaoDeImpressaoDoCanhotoSelecionado { get; set; }
        int TamanhosDeFonteParaObsSelecionado { get; set; }
        ETipoDescricaoDescontoDanfe FormatoDeImpressaoDeDescontoSelecionado { get; set; }
        string FusoHorarioSelecionado { get; set; }
        ETipoAmbienteNfe TiposDeAmbienteSelecionado { get; set; }

        void Apresentar();
    }

    /// <summary>The screen that lists the Setec municipal codes.</summary>
    public interface ITelaCodigosMunicipiosSetec : ITela
    {
        IList<DradaRix.PrototipoCriador.Interfaces.DominioProblema.IMunicipioSetec> Municipios { set; }
        void Apresentar();
    }
}
