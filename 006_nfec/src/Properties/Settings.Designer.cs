namespace nfec.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        ///  Default instance.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        /// <summary>
        ///  The URL for NfeRecepcao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nferecepcao.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeRecepcao_NfeRecepcao {
            get {
                return ((string)(this["nfec_sefazNfeRecepcao_NfeRecepcao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeRetRecepcao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nferetrecepcao.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeRetRecepcao_NfeRetRecepcao {
            get {
                return ((string)(this["nfec_sefazNfeRetRecepcao_NfeRetRecepcao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeCancelamento service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfecancelamento.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeCancelamento_NfeCancelamento {
            get {
                return ((string)(this["nfec_sefazNfeCancelamento_NfeCancelamento"]));
            }
        }
        /// <summary>
        ///  The URL for NfeInutilizacao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfeinutilizacao.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeInutilizacaoNF_NfeInutilizacao {
            get {
                return ((string)(this["nfec_sefazNfeInutilizacaoNF_NfeInutilizacao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeConsulta service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfeconsulta.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeConsulta_NfeConsulta {
            get {
                return ((string)(this["nfec_sefazNfeConsulta_NfeConsulta"]));
            }
        }
        /// <summary>
        ///  The URL for NfeStatusServico service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeweb/services/nfestatusservico.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeStatusServico_NfeStatusServico {
            get {
                return ((string)(this["nfec_sefazNfeStatusServico_NfeStatusServico"]));
            }
        }
        /// <summary>
        ///  The URL for NFeStatusServico2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefaz.rs.gov.br/ws/nfestatusservico/NfeStatusServico2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeStatusServico2_NfeStatusServico2 {
            get {
                return ((string)(this["nfec_NFeStatusServico2_NfeStatusServico2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeRecepcao2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nferecepcao/NfeRecepcao2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeRecepcao2_NfeRecepcao2 {
            get {
                return ((string)(this["nfec_NFeRecepcao2_NfeRecepcao2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeRetRecepcao2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nferetrecepcao/NfeRetRecepcao2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeRetRecepcao2_NfeRetRecepcao2 {
            get {
                return ((string)(this["nfec_NFeRetRecepcao2_NfeRetRecepcao2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeConsulta2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeconsulta/NfeConsulta2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeConsulta2_NfeConsulta2 {
            get {
                return ((string)(this["nfec_NFeConsulta2_NfeConsulta2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeInutilizacao2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfeinutilizacao/NfeInutilizacao2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeInutilizacao2_NfeInutilizacao2 {
            get {
                return ((string)(this["nfec_NFeInutilizacao2_NfeInutilizacao2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeCancelamento2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/nfecancelamento/NfeCancelamento2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeCancelamento2_NfeCancelamento2 {
            get {
                return ((string)(this["nfec_NFeCancelamento2_NfeCancelamento2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeConsulta2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hnfe.sefaz.ba.gov.br/webservices/nfenw/NfeConsulta2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeConsulta2BA_NfeConsulta2 {
            get {
                return ((string)(this["nfec_NFeConsulta2BA_NfeConsulta2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeConsulta2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://nfe.fazenda.sp.gov.br/nfeweb/services/nfeconsulta2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeConsulta2SP_NfeConsulta2 {
            get {
                return ((string)(this["nfec_NFeConsulta2SP_NfeConsulta2"]));
            }
        }
        /// <summary>
        ///  The URL for CadConsultaCadastro service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.fazenda.sp.gov.br/nfeWEB/services/cadconsultacadastro.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeCadastro_CadConsultaCadastro {
            get {
                return ((string)(this["nfec_NFeCadastro_CadConsultaCadastro"]));
            }
        }
        /// <summary>
        ///  The URL for CadConsultaCadastro2 service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://sef.sefaz.rs.gov.br/ws/cadconsultacadastro/cadconsultacadastro2.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NFeCadastro2_CadConsultaCadastro2 {
            get {
                return ((string)(this["nfec_NFeCadastro2_CadConsultaCadastro2"]));
            }
        }
        /// <summary>
        ///  The URL for NFeRecepcaoEvento service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeRecepcaoEvento")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_br_gov_go_sefaz_homolog_NfeRecepcaoEvento {
            get {
                return ((string)(this["nfec_br_gov_go_sefaz_homolog_NfeRecepcaoEvento"]));
            }
        }
        /// <summary>
        ///  The URL for SCERecepcaoRFB service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom.nfe.fazenda.gov.br/SCERecepcaoRFB/SCERecepcaoRFB.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_servicoDPEC_SCERecepcaoRFB {
            get {
                return ((string)(this["nfec_servicoDPEC_SCERecepcaoRFB"]));
            }
        }
        /// <summary>
        ///  The URL for SCEConsultaRFB service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom.nfe.fazenda.gov.br/SCEConsultaRFB/SCEConsultaRFB.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_servicoConsultaDPEC_SCEConsultaRFB {
            get {
                return ((string)(this["nfec_servicoConsultaDPEC_SCEConsultaRFB"]));
            }
        }
        /// <summary>
        ///  The URL for RecepcaoEvento service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.nfe.fazenda.gov.br/RecepcaoEvento/RecepcaoEvento.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_RecepcaoEvento_RecepcaoEvento {
            get {
                return ((string)(this["nfec_RecepcaoEvento_RecepcaoEvento"]));
            }
        }
        /// <summary>
        ///  The URL for NFeConsultaDest service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.nfe.fazenda.gov.br/NFeConsultaDest/NFeConsultaDest.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NfeConsultaDest_NFeConsultaDest {
            get {
                return ((string)(this["nfec_NfeConsultaDest_NFeConsultaDest"]));
            }
        }
        /// <summary>
        ///  The URL for NfeDownloadNF service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.nfe.fazenda.gov.br/NfeDownloadNF/NfeDownloadNF.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NfeDownloadNF_NfeDownloadNF {
            get {
                return ((string)(this["nfec_NfeDownloadNF_NfeDownloadNF"]));
            }
        }
        /// <summary>
        ///  The URL for RecepcaoEvento service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homologacao.nfe.sefazvirtual.rs.gov.br/ws/recepcaoevento/recepcaoevento.asm" +
            "x")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_nfeRecepEvento_RecepcaoEvento {
            get {
                return ((string)(this["nfec_nfeRecepEvento_RecepcaoEvento"]));
            }
        }
        /// <summary>
        ///  The URL for NFeAutorizacao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeAutorizacao")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NfeAutorizacao_NfeAutorizacao {
            get {
                return ((string)(this["nfec_NfeAutorizacao_NfeAutorizacao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeRetAutorizacao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://homolog.sefaz.go.gov.br/nfe/services/v2/NfeRetAutorizacao")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_NfeRetAutorizacao2_NfeRetAutorizacao {
            get {
                return ((string)(this["nfec_NfeRetAutorizacao2_NfeRetAutorizacao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeAutorizacao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom.svc.fazenda.gov.br/NfeAutorizacao/NfeAutorizacao.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeAutorizacao_NfeAutorizacao {
            get {
                return ((string)(this["nfec_sefazNfeAutorizacao_NfeAutorizacao"]));
            }
        }
        /// <summary>
        ///  The URL for NfeRetAutorizacao service.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://hom.svc.fazenda.gov.br/NfeRetAutorizacao/NfeRetAutorizacao.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string nfec_sefazNfeRetAutorizacao_NfeRetAutorizacao {
            get {
                return ((string)(this["nfec_sefazNfeRetAutorizacao_NfeRetAutorizacao"]));
            }
        }
    }
}
