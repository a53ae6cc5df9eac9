/*
 * Loads one company's configuration into the settings screen and writes the screen back to it,
 * matching each text box or check box to a property through a dotted path. Carregue and LeiaTela
 * walk the same pairs from CamposDaTela and read or write the properties by reflection through
 * Valor and Defina. They then handle the combo boxes and the paper orientation radio buttons by
 * hand. LeiaTela starts from a configuration with every nested part created, so each path has an
 * object to write into. The company code given at construction stays fixed for the controller's
 * life.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SabreFramework.Apresentacao;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.Controle.Controladores
{
    /// <summary>
    /// Controlador da tela de configurações de uma empresa: carrega as configurações na tela,
    /// grava o que a tela tem (Salvar), recarrega (Cancelar) e preenche os web services da NF-e
    /// com os endereços padrão. Os campos de texto e as caixas de marcar são lidos e escritos pelo
    /// nome do controle, conforme o caminho da propriedade em Campos.
    /// </summary>
    public class ControladorConfiguracoes : ControladorAbstratoApresentacao, IControladorConfiguracoes
    {
        /// <summary>
        /// The defaults filler and CamposDaTela share this prefix, so both reach the same web
        /// service text boxes.
        /// </summary>
        private const string PrefixoWebService = "txtWsNfe";

        /// <summary>
        /// Maps a control name to a property path split on dots, so "txtPortaProxy" reaches
        /// ConfigEmail.ConfigProxyEmail.Porta. Controls that are CheckBoxes are read and written as
        /// bool; all others go through their Text.
        /// </summary>
        private static readonly Dictionary<string, string> Campos = new Dictionary<string, string>
        {
            { "txtCnpjEmpresa", "ConfigEmpresa.Cnpj" }, { "txtInscricaoEstadual", "ConfigEmpresa.InscricaoEstadual" },
            { "txtModeloNfe", "ConfigEmpresa.ModeloNfe" }, { "txtSerieNfe", "ConfigEmpresa.SerieNfe" },
            { "txtUfEmpresa", "ConfigEmpresa.SiglaEstado" }, { "txtCodigoEstadoIbge", "ConfigEmpresa.CodigoIbgeEstado" },
            { "txtEnderecoDeEmail", "ConfigEmail.EnderecoDeEmail" }, { "txtNomeDeExibicao", "ConfigEmail.NomeExibicao" },
            { "txtServidorSmtp", "ConfigEmail.ServidorSmtp" }, { "txtPortaEmail", "ConfigEmail.Porta" },
            { "txtSenhaEmail", "ConfigEmail.Senha" }, { "chkUtilizaSsl", "ConfigEmail.UtilizaSsl" },
            { "txtHostProxy", "ConfigEmail.ConfigProxyEmail.Host" }, { "txtPortaProxy", "ConfigEmail.ConfigProxyEmail.Porta" },
            { "txtUsuarioProxy", "ConfigEmail.ConfigProxyEmail.Usuario" }, { "txtSenhaProxy", "ConfigEmail.ConfigProxyEmail.Senha" },
            { "chkAtivaTrace", "ConfigNfe.AtivaTrace" }, { "txtDiretorioArquivoPacketXtr", "ConfigNfe.DiretorioArquivoPacketXtr" },
            { "txtDiretorioArquivoPacketCCeXtr", "ConfigNfe.DiretorioArquivoPacketCCeXtr" },
            { "txtDiretorioArquivoPacketFormSegXtr", "ConfigNfe.DiretorioArquivoPacketFormSegXtr" },
            { "txtDiretorioPrincipal", "ConfigNfe.DiretorioPrincipal" }, { "txtDiretorioSchemas", "ConfigNfe.DiretorioSchemas" },
            { "txtVersaoProc", "ConfigNfe.VersaoProcesso" },
            { "txtNumeroSerieCertificadoDigital", "ConfigCertificado.NumeroSerie" },
            { "txtDiasAvisarCertificadoExpirado", "ConfigCertificado.DiasAvisarCertificadoExpirando" },
            { "txtDiretorioLogomarca", "ConfigNfe.ConfigDanfe.DiretorioLogo" }, { "txtMascaraFormatoQuantidadeItens", "ConfigNfe.ConfigDanfe.FormatoItemQtd" },
            { "txtMascaraFormatoUnidades", "ConfigNfe.ConfigDanfe.FormatoItemUnt" }, { "chkTotalizarCfopNaImpressao", "ConfigNfe.ConfigDanfe.TotalizarCfop" }
        };

        /// <summary>
        /// Each name is both the suffix of a text box and a property of ConfigWebServicesNfe, so a
        /// service listed here needs a matching control and property.
        /// </summary>
        private static readonly string[] WebServices =
        {
            "Cancelamento", "ConsultaCadastro", "ConsultaDest", "ConsultaDpec", "ConsultaProtocolo", "DownloadNf", "Inutilizacao",
            "Manifestacao", "Recepcao", "RecepcaoDpec", "RecepcaoEvento", "RetornoRecepcao", "StatusServico"
        };

        private readonly ITelaConfiguracoes _tela;
        private readonly long _codigoEmpresa;

        public ControladorConfiguracoes(ITelaConfiguracoes tela, long codigoEmpresa) : base(tela)
        {
            _tela = tela;
            _codigoEmpresa = codigoEmpresa;
            _tela.TiposDeAmbienteDisponiveis = ETipoAmbienteNfe.ObtenhaTodos();
            _tela.PosicaoDeImpressaoDoCanhotoDisponiveis = EPosicaoImpressaoCanhotoDanfe.ObtenhaTodos();
            _tela.FormatoDeImpressaoDeDescontoDisponiveis = ETipoDescricaoDescontoDanfe.ObtenhaTodos();
            // Range(5, 8) gives eight sizes, 5 through 12, offered as text.
            _tela.TamanhosDeFonteParaObsDisponiveis = Enumerable.Range(5, 8).Select(t => t.ToString()).ToList();
            _tela.FusoHorariosDisponiveis = new List<string> { "-02:00", "-03:00", "-04:00", "-05:00" };
            // Runs last, so the option lists are in place before the selections are set.
            Carregue();
        }

        /// <summary>
        /// Os web services da NF-e da UF e do ambiente da tela, sob o endereço base da configuração
        /// UrlWebServicesNfe (por padrão o stand-in da SEFAZ nesta máquina).
        /// </summary>
        public void PreencherWebServicesPadroes()
        {
            // Any environment other than Producao, including none chosen, builds homologation
            // addresses.
            var ambiente = ETipoAmbienteNfe.Producao.Equals(_tela.TiposDeAmbienteSelecionado) ? "producao" : "homologacao";
            // The base from the UrlWebServicesNfe app setting is joined directly, so it must end
            // with its slash. With a base B, UF "sp" and homologation, the Recepcao box gets B +
            // "SP/homologacao/Recepcao".
            var url = (ConfigurationManager.AppSettings["UrlWebServicesNfe"] ?? "http://127.0.0.1:8089/") + Controle("txtUfEmpresa").Text.ToUpperInvariant() + "/" + ambiente + "/";
            foreach (var servico in WebServices)
                Controle(PrefixoWebService + servico).Text = url + servico;
        }

        public override void Salvar()
        {
            // The whole configuration is rebuilt from the screen, so any value not shown on it is
            // whatever a fresh configuration holds.
            CriadorFachadas.CrieFachadaConfiguracoes().SalveConfiguracoes(LeiaTela());
        }

        public override void Cancelar()
        {
            // Reloads from the facade, dropping any unsaved edits on the screen.
            Carregue();
        }

        public override void Novo() { }
        public override void Editar() { }
        public override void Alterar() { }
        public override void Excluir() { }
        public override void Pesquisar() { }

        private void Carregue()
        {
            // A company with no stored configuration gets an empty one, so the screen still loads
            // with blank and default values.
            var configuracao = CriadorFachadas.CrieFachadaConfiguracoes().ObtenhaConfiguracao(_codigoEmpresa) ?? NovaConfiguracao();
            foreach (var campo in CamposDaTela())
            {
                var valor = Valor(configuracao, campo.Value);
                // A check box is ticked only for a true bool; other controls show the value as
                // invariant text, where null becomes an empty string and an int 0 becomes "0".
                var caixa = Controle(campo.Key) as CheckBox;
                if (caixa != null)
                    caixa.Checked = valor is bool && (bool)valor;
                else
                    Controle(campo.Key).Text = Convert.ToString(valor, CultureInfo.InvariantCulture);
            }
            // A stored configuration may lack any nested part, so each selection falls back to
            // null, or to 0 for the font size.
            var nfe = configuracao.ConfigNfe;
            var danfe = nfe != null ? nfe.ConfigDanfe : null;
            _tela.TiposDeAmbienteSelecionado = nfe != null ? nfe.TipoAmbienteNfe : null;
            _tela.FusoHorarioSelecionado = configuracao.ConfigEmpresa != null ? configuracao.ConfigEmpresa.TimeZone : null;
            _tela.PosicaoDeImpressaoDoCanhotoSelecionado = danfe != null ? danfe.PosicaoImpressaoCanhoto : null;
            _tela.FormatoDeImpressaoDeDescontoSelecionado = danfe != null ? danfe.TipoDescricaoDesconto : null;
            _tela.TamanhosDeFonteParaObsSelecionado = danfe != null ? danfe.TamanhoFonteObservacao : 0;
            // Only a stored Paisagem orientation selects landscape; a missing DANFE part or any
            // other orientation selects portrait.
            var paisagem = danfe != null && EOrientacaoPapelDanfe.Paisagem.Equals(danfe.OrientacaoPapel);
            ((RadioButton)Controle("rbPaisagem")).Checked = paisagem;
            ((RadioButton)Controle("rbRetrato")).Checked = !paisagem;
        }

        private IConfiguracao LeiaTela()
        {
            var configuracao = NovaConfiguracao();
            foreach (var campo in CamposDaTela())
            {
                var caixa = Controle(campo.Key) as CheckBox;
                // Check boxes give a bool and other controls their text; Defina turns text into an
                // int only where the property is an int.
                Defina(configuracao, campo.Value, caixa != null ? (object)caixa.Checked : Controle(campo.Key).Text);
            }
            configuracao.ConfigEmpresa.TimeZone = _tela.FusoHorarioSelecionado;
            configuracao.ConfigNfe.TipoAmbienteNfe = _tela.TiposDeAmbienteSelecionado;
            configuracao.ConfigNfe.ConfigDanfe.PosicaoImpressaoCanhoto = _tela.PosicaoDeImpressaoDoCanhotoSelecionado;
            configuracao.ConfigNfe.ConfigDanfe.TipoDescricaoDesconto = _tela.FormatoDeImpressaoDeDescontoSelecionado;
            configuracao.ConfigNfe.ConfigDanfe.TamanhoFonteObservacao = _tela.TamanhosDeFonteParaObsSelecionado;
            configuracao.ConfigNfe.ConfigDanfe.OrientacaoPapel = ((RadioButton)Controle("rbPaisagem")).Checked ? EOrientacaoPapelDanfe.Paisagem : EOrientacaoPapelDanfe.Retrato;
            return configuracao;
        }

        private IConfiguracao NovaConfiguracao()
        {
            // Creates every nested part that the paths in CamposDaTela write into; without one,
            // Defina's walk to the owning object would find null.
            var configuracao = CriadorConfiguracoes.CrieConfiguracao();
            configuracao.CodigoEmpresa = _codigoEmpresa;
            configuracao.ConfigEmpresa = CriadorConfiguracoes.CrieConfigEmpresa();
            configuracao.ConfigCertificado = CriadorConfiguracoes.CrieConfigCertificado();
            configuracao.ConfigEmail = CriadorConfiguracoes.CrieConfigEmail();
            configuracao.ConfigEmail.ConfigProxyEmail = CriadorConfiguracoes.CrieConfigProxyEmail();
            configuracao.ConfigNfe = CriadorConfiguracoes.CrieConfigNfe();
            configuracao.ConfigNfe.ConfigWebServicesNfe = CriadorConfiguracoes.CrieConfigWebService();
            configuracao.ConfigNfe.ConfigDanfe = CriadorConfiguracoes.CrieConfigDanfe();
            return configuracao;
        }

        private static IEnumerable<KeyValuePair<string, string>> CamposDaTela()
        {
            // After the fixed pairs comes one pair per web service, "txtWsNfe" + name mapped to
            // "ConfigNfe.ConfigWebServicesNfe." + name.
            return Campos.Concat(WebServices.Select(s => new KeyValuePair<string, string>(PrefixoWebService + s, "ConfigNfe.ConfigWebServicesNfe." + s)));
        }

        private Control Controle(string nome)
        {
            // The search includes nested controls, and Single throws when the name matches no
            // control or more than one.
            return ((Control)_tela).Controls.Find(nome, true).Single();
        }

        private static object Valor(object objeto, string caminho)
        {
            foreach (var nome in caminho.Split('.'))
                objeto = objeto == null ? null : objeto.GetType().GetProperty(nome).GetValue(objeto, null);
            return objeto;
        }

        private static void Defina(object objeto, string caminho, object valor)
        {
            var nomes = caminho.Split('.');
            // Resolves the object that owns the last property, so "ConfigEmail.Porta" writes Porta
            // on ConfigEmail.
            objeto = Valor(objeto, string.Join(".", nomes.Take(nomes.Length - 1)));
            var propriedade = objeto.GetType().GetProperty(nomes.Last());
            if (propriedade.PropertyType == typeof(int))
            {
                int numero;
                // Text that is not a whole number becomes 0, so "587" stores 587 and "" or "abc"
                // stores 0; properties of other types take the value unchanged.
                valor = int.TryParse((string)valor, out numero) ? numero : 0;
            }
            propriedade.SetValue(objeto, valor, null);
        }
    }
}
