using System;
using System.Collections.Generic;
using SabreFramework.Apresentacao.Gerenciadores;
using SabreFramework.Enumeradores.Apresentacao;
using NFe.Components;
using NFe.Settings;
using NFe.Service;
using NFe.Service.NFSe;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using SabreFramework.Utilitarios.Parametrizacao;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.NFSe.Service
{
    public static class AdapterSabreUninfse
    {
        private static IEmpresa _empresaSabre;
        private static X509Certificate2 _certificadoDigital;

        /// <summary>
        /// Esse método deverá ser chamado no início da aplicação (no formPrincipal.Load(),  por exemplo)
        /// Ele delimitará o que o UniNfse tem como responsabilidade
        /// </summary>
        public static void CriarConfiguracoes(IEmpresa empresaSabre, X509Certificate2 certificadoDigital)
        {
            // The company and certificate are kept in static fields and read by
            // CrieConfiguracoesPrestador, so they must be assigned before the configuration steps
            // below run.
            _empresaSabre = empresaSabre;
            _certificadoDigital = certificadoDigital;
            // The municipality list is filled first because the library raises an error when no
            // municipality is registered.
            AdicioneMunicipio();
            SchemaXMLNFSe.CriarListaIDXML();
            // Runs last, after the municipality list and the XML ID list exist.
            ConfigureAplicativoUninfe();
        }
        
        /// <summary>
        /// Prepara para o Uninfse efetuar o envio do arquivo do XML
        /// </summary>
        /// <param name="arquivoXML"></param>
        public static String EnviarArquivoXML(String arquivoXML)
        {
            TaskGerarNfse tarefa = new TaskGerarNfse();
            tarefa.NomeArquivoXML = arquivoXML;

            // The web service list is reloaded on every send, before Execute, so the task can find
            // the municipality's service.
            WebServiceProxy.CarregaWebServicesList();

            ((TaskAbst)tarefa).Execute();
            // If the returned XML cannot be parsed, an error message is published and an empty
            // string is returned.
            return RetorneResultadoWS(tarefa.vStrXmlRetorno);
        }


        /// <summary>
        /// Joins the children of the first MensagemRetorno element in groups of three, as "a - b -
        /// c", with three line breaks after each group. Returns an empty string when there is no
        /// such element or the XML cannot be loaded.
        /// </summary>
        public static string RetorneResultadoWS(string strXml)
        {
            string retorno = "";
            
            XmlDocument xmlDocument = new XmlDocument();

            try
            {
                // A null strXml throws here and is reported the same way as invalid XML.
                xmlDocument.LoadXml(strXml.ToString());
            }
            catch (Exception)
            {
                GerenciadorMensagem.Instancia.PubliqueMensagem("Sabre NFSe", "Não foi possível carregar o arquivo de resposta do WS.", EnumeradorTipoMensagem.FALHA);
                return "";
            }
            
            XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("MensagemRetorno");
            // Only the first MensagemRetorno element is read, so any later ones are ignored.
            if (xmlNodeList.Count == 0) return "";
            // Children are read three at a time. When the child count is not a multiple of three,
            // the last group holds only the children that exist.
            for (int i = 0; i < xmlNodeList[0].ChildNodes.Count; i += 3)
            {
                retorno += xmlNodeList[0].ChildNodes[i].InnerText;
                if (i + 1 < xmlNodeList[0].ChildNodes.Count) retorno += " - " + xmlNodeList[0].ChildNodes[i + 1].InnerText;
                if (i + 2 < xmlNodeList[0].ChildNodes.Count) retorno += " - " + xmlNodeList[0].ChildNodes[i + 2].InnerText;
                retorno += "\n\n\n";
            }
            return retorno;
        }


        /// <summary>
        /// O Uninfe possui como característica de que toda a manipulação de dados é por meio de arquivos XML. 
        /// Este é método efetua essa tarefa na inicialização da aplicação
        /// </summary>
        private static void ConfigureAplicativoUninfe()
        {
            // Configures only once per process: when ContextoNFse.Empresa is already set, later
            // calls leave the library configuration as it is.
            if (ContextoNFse.Empresa == null)
            {
                var configEmpresa = CrieConfiguracoesPrestador();

                // The company is registered in the library's static list before the app
                // configuration is written.
                Empresa.Configuracoes.Add(configEmpresa);

                Propriedade.TipoAplicativo = TipoAplicativo.Nfse;
                ConfiguracaoApp.ChecarConexaoInternet = true;
                var configApp = new ConfiguracaoApp();
                // The company goes into ContextoNFse.Empresa only after the config is written, so
                // if GravarConfig throws, the next call tries the whole setup again.
                configApp.GravarConfig(true, false);

                ContextoNFse.Empresa = configEmpresa;
            }
        }

        /// <summary>
        /// Faz as especificações necessárias para que possamos efetuar a comunicação com o webservice do Município e emissão física da nota
        /// </summary>
        /// <returns></returns>
        private static Empresa CrieConfiguracoesPrestador()
        {
            Empresa emp = new Empresa();

            // Builds the issuer's company record from the company data and certificate set in
            // CriarConfiguracoes.
            emp.CNPJ = _empresaSabre.Cnpj;
            emp.CriaPastasAutomaticamente = true;
            emp.DiasLimpeza = 0;
            // The "AMD" string is cast directly to the library's DiretorioSalvarComo type.
            emp.DiretorioSalvarComo = (DiretorioSalvarComo)"AMD";
            emp.FTPAtivo = false;
            emp.GravarEventosCancelamentoNaPastaEnviadosNFe = true;
            emp.GravarEventosDeTerceiros = true;
            emp.Nome = _empresaSabre.Nome;
            emp.NomeArquivoConfig = "GalraRex.NFSeConfig.xml";
            emp.tpAmb = 1;//NUNCA APAGUE ESTA CONFIGURAÇÃO
            emp.tpEmis = 1;//NUNCA APAGUE ESTA CONFIGURAÇÃO
            emp.PastaBackup = PastaNfse("BACKUP");
            emp.PastaConfigUniDanfe = PastaNfse("CONFIGDANFE");
            emp.PastaDanfeMon = PastaNfse("DANFE");
            emp.PastaDownloadNFeDest = PastaNfse("NFEDESTINO");
            emp.PastaEmpresa = PastaNfse("EMPRESA");
            emp.PastaEnvio = PastaNfse("NFSEENVIO");
            emp.PastaEnvioEmLote = PastaNfse("LOTES");
            emp.PastaEnviado = PastaNfse("ENVIADOS");
            emp.PastaErro = PastaNfse("ERROS");
            emp.PastaExeUniDanfe = PastaNfse("UNIDANFE");
            emp.PastaRetorno = PastaNfse("RETORNO");
            emp.PastaValidar = PastaNfse("VALIDACAO");//NUNCA APAGUE ESTA CONFIGURACAO , pois ela é usada na chamada ao webservice
            emp.Servico = TipoAplicativo.Nfse;
            // ObtenhaCodigoIbgeUf ignores its argument, so the state code is 52 for every company.
            emp.UFCod = ObtenhaCodigoIbgeUf(_empresaSabre.Cidade.Estado.Sigla);//52-Goiás

            try
            {
                // If no certificate was passed, reading Subject throws; a message is published and
                // the company is still returned without a certificate name.
                emp.X509Certificado = _certificadoDigital;
                emp.Certificado = _certificadoDigital.Subject;
            }
            catch (Exception)
            {
                GerenciadorMensagem.Instancia.PubliqueMensagem("Sabre NFSe", "Problemas ao importar o certificado digital: Certifique-se de que o certificado foi selecionado", EnumeradorTipoMensagem.FALHA);
            }



            //as propriedades abaixo não estão sendo utilizdas
            emp.FTPNomeDoServidor = emp.FTPNomeDoUsuario = emp.FTPPastaAutorizados = emp.FTPPastaRetornos = emp.FTPSenha = "";
            emp.FTPPorta = 0;
            emp.CertificadoArquivo = PastaNfse("certificado.cer");
            emp.CertificadoSenha = "SENHA_CERTIFICADO";
            return emp;
        }

        /// <summary>
        /// The company's NFS-e folders: the folder nfse in the workstation's configuration folder.
        /// </summary>
        private static string PastaNfse(string nome)
        {
            return Path.Combine(GerenteParametrizacao.DiretorioConfiguracao, "nfse", nome);
        }

        /// <summary>
        /// Always returns 52, whatever the state abbreviation.
        /// </summary>
        private static int ObtenhaCodigoIbgeUf(string UF)
        {
            return 52;
        }


        /// <summary>
        /// NUNCA APAGUE ESTE MTODO
        /// O Uninfe Obriga que hajam informações a respeito dos municípios que serão utilizados para a emissão, caso contrário ocorre erro.
        ///Portanto,
        ///Efetue aqui cada um dos municípios desejados.
        ///ATENÇÃO: Ao alimentar a lista de municípios, certifique-se de que a mesma se encontra com o padrão de lista correto para o uninfe pois o mesmo possui comandos que verificam o número de itens presente na lista, ou seja, ele faz uma conferência no numero de Municípios cadastrados na própria dll.
        /// </summary>
        private static void AdicioneMunicipio()
        {
            // The same code 25300 and the same city are used in SavePadrao below, so change both
            // together.
            var municipioGoiania = new Municipio(25300, "GO", "Goiânia", PadroesNFSe.ABase);
            // Replaces any list already present, so this list holds only this one municipality.
            Propriedade.Municipios = new List<Municipio>();
            Propriedade.Municipios.Add(municipioGoiania);
            WebServiceNFSe.SavePadrao("GO", "Goiânia", 25300, "GOIANIA", false);
        }
    }
}
