/*
 * Keeps per-company export settings in an XML file and produces report files for one company's
 * entry. ObtenhaConfiguracoes reads the file, and GerarArquivoAutomatico picks the entries whose
 * interval has elapsed. For each report flag that is set, GerarRelatorios prepares the framework
 * context, builds the file parameters, queries the persistence facade and writes the file. After
 * generating, GerarRelatorios calls Salvar, which swaps the company's entry in the Configuracoes
 * field and rewrites the whole file. The field should therefore hold the loaded settings before
 * Salvar runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using ExportadorDeDados.DominioProblema.NeoGrid;
using ExportadorDeDados.DominioProblema.NeoGrid.DTO;
using ExportadorDeDados.DominioProblema.NeoGrid.XML;


namespace ExportadorDeDados.Controle
{
    public class ControladorIntegracaoNeoGrid
    {

        #region Atributos

        /// <summary>
        /// Settings held in memory; null until GerarArquivoAutomatico assigns the loaded object or
        /// Salvar creates a new one. Salvar writes this whole object back to disk.
        /// </summary>
        public Configuracoes Configuracoes;
        public String DiretorioConfiguracao = null;
        public String ArquivoConfiguracao = null;
        
        #endregion

        #region Construtor
        
        public ControladorIntegracaoNeoGrid()
        {
            DiretorioConfiguracao = ObtenhaDiretorioConfiguracao();
            // The file name is joined with a backslash, so the path is Windows-style;
            // ObtenhaConfiguracoes reads this same file and Salvar overwrites it.
            ArquivoConfiguracao = DiretorioConfiguracao + "\\ExportadorDeDados.xml";
        }

        #endregion

        #region Metodos privados
        private String ObtenhaDiretorioConfiguracao()
        {
            return UtilitarioDeXML.PastaConfiguracao;
        }

        /// <summary>
        /// Sets up the framework's principal context for one company: a credential, then the
        /// company (its code as text) under the logged-company key, then the active connection
        /// named by that same code, and finally the start of the application context.
        /// </summary>
        private void CriaContextoDeConexao(long codEmpresa)
        {
            SabreFramework.Integracao.PreparadorContextoPrincipalInterop pre = new SabreFramework.Integracao.PreparadorContextoPrincipalInterop();

            SabreFramework.Seguranca.Interfaces.ICredencial credencial = new SabreFramework.Seguranca.Autenticacao.Credencial("DESENVOLVIMENTO", "1");
            credencial.Codigo = 1;
            pre.Credencial = credencial;

            DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa empresa =
                DradaRix.PrototipoCriador.Criadores.DominioProblema.CriadorConceitosEmpresa.CrieEmpresa();
            empresa.CodigoVb6 = codEmpresa.ToString();
            pre.AdicioneItemContextoPrincipal(SabreFramework.DominioProblema.Constantes.ConstantesSabre.ObtenhaInstancia().EmpresaLogada, empresa);

            // The connection is chosen by the company code as a string, e.g. company 12 selects
            // connection "12".
            pre.DefinaConexaoAtiva(codEmpresa.ToString());
            SabreFramework.Seguranca.Interfaces.IPrincipal principal = SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal;

            DradaRix.PrototipoCriador.Interfaces.Fachada.IServicoPreparacaoContextoInicial servico = DradaRix.PrototipoCriador.Criadores.Fachada.CriadorServicoPreparacaoContextoInicial.CrieServico();
            servico.InicieContextoAplicacao();
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Applies the DTO's flags to its IntegracaoNeoGrid entry, replaces that company's entry in
        /// Configuracoes and serializes everything to ArquivoConfiguracao. Nothing is thrown to the
        /// caller: any exception becomes a failed Retorno with the exception message appended.
        /// </summary>
        public Retorno Salvar(DTOGeracaoArquivo dtoGeracaoArquivo)
        {
            Retorno ret;
            try
            {
                // Example: NumeroSequencialArquivo 41 becomes 42 here, and 42 is the value written
                // to the file.
                if (dtoGeracaoArquivo.IncrementarSequencia)
                {
                    dtoGeracaoArquivo.IntegracaoNeoGrid.NumeroSequencialArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.NumeroSequencialArquivo + 1;
                }
                if (dtoGeracaoArquivo.AtualizarDataExportacao)
                {
                    // Stored in the current culture's default format; GerarArquivoAutomatico reads
                    // it back with DateTime.Parse, so both steps need the same culture.
                    dtoGeracaoArquivo.IntegracaoNeoGrid.DataUltimaExportacao = DateTime.Now.ToString();
                }
                // With nothing loaded, a fresh object is made, and the file written below holds
                // only this one entry.
                if (Configuracoes == null)
                {
                    Configuracoes = new Configuracoes();
                    Configuracoes.IntegracaoNeoGrid = new List<IntegracaoNeoGrid>();
                }
                else {

                    // Single throws if no entry, or more than one, has this company code, which
                    // ends in the catch and a failed Retorno. The entry is removed and the DTO's
                    // object added at the end, so list order changes on each save.
                    var IntegracaoNeoGrid = Configuracoes.IntegracaoNeoGrid.Single(r => r.Empresa == dtoGeracaoArquivo.IntegracaoNeoGrid.Empresa);
                    Configuracoes.IntegracaoNeoGrid.Remove(IntegracaoNeoGrid);
                }

                Configuracoes.IntegracaoNeoGrid.Add(dtoGeracaoArquivo.IntegracaoNeoGrid);
                // Serializes to a string first and reparses it as an XElement, so Save writes the
                // file from that element and replaces its previous contents.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Configuracoes));
                String XmlString1 = "";
                using (var sw = new StringWriter())
                using (var xw = System.Xml.XmlWriter.Create(sw))
                {
                    serializer.Serialize(xw, Configuracoes);
                    XmlString1 = sw.ToString();
                }

                System.Xml.Linq.XElement element = System.Xml.Linq.XElement.Parse(XmlString1);
                element.Save(ArquivoConfiguracao);

                ret = new Retorno(true, "Configurações salvas com sucesso!");
            }
            catch (Exception e)
            {
                ret = new Retorno(false, "Falha ao salvar as configurações!" + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Checks two fields only, and the first failing check decides the message. A supplier code
        /// of exactly "0" or an empty directory string fails; any other value, null included,
        /// passes.
        /// </summary>
        public Retorno VerificarCampos(IntegracaoNeoGrid integracao)
        {
            if (integracao.CodigoFornecedor == "0") return new Retorno(false, "Código do fornecedor deve ser informado!");
            if (integracao.DiretorioArquivos == "") return new Retorno(false, "O caminho para os arquivos serem exportados!");
            return new Retorno(true);

        }

        /// <summary>
        /// Generates each report whose flag is set, in a fixed order (clients, sellers, products,
        /// stock, sales), all sharing one ParametrosArquivoNeoGrid. It then raises the sequence
        /// number and saves. Exceptions from queries or writers propagate; if the method returns,
        /// the Retorno is success.
        /// </summary>
        public Retorno GerarRelatorios(DTOGeracaoArquivo dtoGeracaoArquivo)
        {

            // Comes first so that the facade calls below, including the CNPJ lookups in
            // ObtenhaParametrosArquivoNeoGrid, run with this company's context and connection set.
            CriaContextoDeConexao(dtoGeracaoArquivo.IntegracaoNeoGrid.Empresa);

            // Captures the current sequence number before Salvar increments it, so every file
            // written in this run carries that same number.
            ParametrosArquivoNeoGrid param = ObtenhaParametrosArquivoNeoGrid(dtoGeracaoArquivo);

            
            if (!Directory.Exists(param.DiretorioArquivo))
                Directory.CreateDirectory(param.DiretorioArquivo);
            Servicos.GerarArquivoTextoNeoGrid gerarArquivo = new Servicos.GerarArquivoTextoNeoGrid();

            FachadaPersistencia.Fachadas.FachadaIntegracaoNeoGrid fachada = new FachadaPersistencia.Fachadas.FachadaIntegracaoNeoGrid();
            
            if (dtoGeracaoArquivo.IntegracaoNeoGrid.RelatorioDeClientes)
            {
                // Each block overwrites VersaoArquivo before its writer runs, so every report gets
                // its own version even though param is shared.
                param.VersaoArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.VersaoRelatorioDeClientes;
                var res =fachada.ObterClientes(ObtenhaParametrosConsulta(dtoGeracaoArquivo));
                // A null result skips this report's file; an empty list still reaches the writer.
                if (res != null)
                {
                    param.Clientes.AddRange(res);
                    gerarArquivo.GeraRelatorioCliente(param);
                }
            }

            if (dtoGeracaoArquivo.IntegracaoNeoGrid.RelatorioDeVendedores)
            {
                param.VersaoArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.VersaoRelatorioDeVendedores;
                var res = fachada.ObterVendedores(ObtenhaParametrosConsulta(dtoGeracaoArquivo));
                if (res != null)
                {
                    param.Vendedores.AddRange(res);
                    gerarArquivo.GerarRelatorioVendedor(param);
                }
            }

            if (dtoGeracaoArquivo.IntegracaoNeoGrid.RelatorioDeProdutos)
            {
                param.VersaoArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.VersaoRelatorioDeProdutos;
                var res = fachada.ObterProdutos(ObtenhaParametrosConsulta(dtoGeracaoArquivo));
                if (res != null)
                {
                    param.Produtos.AddRange(res);

                    gerarArquivo.GerarRelatorioProduto(param);
                }
            }

            if (dtoGeracaoArquivo.IntegracaoNeoGrid.RelatorioDeEstoque)
            {
                param.VersaoArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.VersaoRelatorioDeEstoque;
                var res = fachada.ObterEstoque(ObtenhaParametrosConsulta(dtoGeracaoArquivo));
                if (res != null)
                {
                    param.Estoque.AddRange(res);

                    gerarArquivo.GerarRelatorioEstoque(param);
                }
            }

            if (dtoGeracaoArquivo.IntegracaoNeoGrid.RelatorioDeVendas)
            {
                param.VersaoArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.VersaoRelatorioDeVendas;
                var res = fachada.ObterVendas(ObtenhaParametrosConsulta(dtoGeracaoArquivo));
                if (res != null)
                {
                    param.Vendas.AddRange(res);

                    gerarArquivo.GerarRelatorioVendas(param);
                }
            }
            // Forced on so that Salvar stores the next sequence number. Whether the export date is
            // updated depends on the caller's AtualizarDataExportacao.
            dtoGeracaoArquivo.IncrementarSequencia = true;
            this.Salvar(dtoGeracaoArquivo);
            return new Retorno(true);
        }

        /// <summary>
        /// Builds a fresh query parameter object for each report call from the company entry and
        /// the DTO's date range.
        /// </summary>
        private ParametrosConsulta ObtenhaParametrosConsulta(DTOGeracaoArquivo dtoGeracaoArquivo)
        {
            ParametrosConsulta param = new ParametrosConsulta();
            param.CodigoEmpresa = dtoGeracaoArquivo.IntegracaoNeoGrid.Empresa;
            param.DataInicial = dtoGeracaoArquivo.DataInicial;
            param.DataFinal = dtoGeracaoArquivo.DataFinal;
            param.Fornecedor = dtoGeracaoArquivo.IntegracaoNeoGrid.CodigoFornecedor;
            param.Bonificacao = dtoGeracaoArquivo.IntegracaoNeoGrid.CodigoBonificacao;
            param.SegmentoIndustrial = dtoGeracaoArquivo.IntegracaoNeoGrid.SegmentoIndustrial;
            return param;
        }
        /// <summary>
        /// Fills the file header data. The recipient CNPJ is a fixed literal; the issuer and
        /// supplier CNPJs come from the facade.
        /// </summary>
        private ParametrosArquivoNeoGrid ObtenhaParametrosArquivoNeoGrid(DTOGeracaoArquivo dtoGeracaoArquivo)
        {
            ParametrosArquivoNeoGrid param = new ParametrosArquivoNeoGrid();
            param.NumeroSequencialArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.NumeroSequencialArquivo;
            param.DiretorioArquivo = dtoGeracaoArquivo.IntegracaoNeoGrid.DiretorioArquivos;
            param.DataInicial = dtoGeracaoArquivo.DataInicial;
            param.DataFinal = dtoGeracaoArquivo.DataFinal;
            param.CNPJDestinatario = "03887830009046";
            FachadaPersistencia.Fachadas.FachadaIntegracaoNeoGrid fachada = new FachadaPersistencia.Fachadas.FachadaIntegracaoNeoGrid();
            param.CNPJEmissor = fachada.ObtenhaCnpjEmissor(dtoGeracaoArquivo.IntegracaoNeoGrid.Empresa);
            // Int64.Parse throws FormatException when CodigoFornecedor is empty or not numeric,
            // and OverflowException beyond the range of long. Nothing here catches it, so
            // GerarRelatorios fails with it.
            param.CNPJFornecedor = fachada.ObtenhaCnpjFornecedor(Int64.Parse(dtoGeracaoArquivo.IntegracaoNeoGrid.CodigoFornecedor));
            return param;
        }

        /// <summary>
        /// Deserializes ArquivoConfiguracao into a new Configuracoes and returns it without
        /// assigning the field. Any failure, such as a missing file or malformed XML, is rethrown
        /// as a plain Exception with the original message appended.
        /// </summary>
        public Configuracoes ObtenhaConfiguracoes()
        {
            try
            {
                System.Xml.Serialization.XmlSerializer serializador = new System.Xml.Serialization.XmlSerializer(typeof(Configuracoes));

                XmlTextReader reader = new XmlTextReader(ArquivoConfiguracao);
                // With DTD processing prohibited, a file containing a DOCTYPE fails with an
                // XmlException, which lands in the catch below.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                Configuracoes ret = (Configuracoes)serializador.Deserialize(reader);
                reader.Close();
                return ret;
            }
            catch (Exception e)
            {
                throw new Exception("Falha ao obter configurações do arquivo!" + e.Message);
            }
        }

		/// <summary>
		/// Loads the settings and keeps them on the controller. It then generates reports for each
		/// entry whose interval, in seconds, has passed since its last export.
		/// </summary>
		public void GerarArquivoAutomatico()
		{
            Configuracoes configuracoes = ObtenhaConfiguracoes();
            Configuracoes = configuracoes;
			// ToList iterates a copy, because Salvar, called inside GerarRelatorios, removes and
			// re-adds the entry in this same list, which would break enumeration of the original.
			foreach (IntegracaoNeoGrid item in configuracoes.IntegracaoNeoGrid.ToList())
			{
                // An interval of zero or less disables automatic export for that entry.
                if (item.IntervaloExportacao > 0)
                {
                    // Example: a last export two hours ago gives dif = 7200; with
                    // IntervaloExportacao 3600, 7200 > 3600 and a run starts. DateTime.Parse
                    // throws if the stored date is empty or unreadable, and the exception leaves
                    // the whole method.
                    double dif = (DateTime.Now - DateTime.Parse(item.DataUltimaExportacao)).TotalSeconds;
                    if (dif > item.IntervaloExportacao)
                    {
                        DTOGeracaoArquivo dtoGeracao = new DTOGeracaoArquivo();
                        dtoGeracao.AtualizarDataExportacao = true;
                        // The loaded entry itself is used, so changes made during generation act
                        // on the configuracoes entry.
                        dtoGeracao.IntegracaoNeoGrid = item;
                        // The period covered starts at the last export and ends now; Salvar later
                        // sets DataUltimaExportacao to its own, slightly later, current time.
                        dtoGeracao.DataInicial = DateTime.Parse(item.DataUltimaExportacao);
                        dtoGeracao.DataFinal = DateTime.Now;
                        // Configuracoes on this controller holds the loaded settings, so Salvar
                        // replaces only this company's entry.
                        GerarRelatorios(dtoGeracao);
                    }
                }

			}
		}
        #endregion
    }
}
