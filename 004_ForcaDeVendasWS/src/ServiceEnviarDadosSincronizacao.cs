/*
 * Web service endpoints that receive data from mobile sales devices as JSON wrapped in an
 * ObjetoComunicacao, and answer with another ObjetoComunicacao serialized to JSON. PostIniciar
 * checks the company's current synchronization state before it delegates to the base class. The
 * PostEnviar methods each deserialize a typed payload, authenticate the user and device from the
 * attached DTOCredencial, mark each item as ImportadoMBLMDW and insert the items through a
 * persistence facade. PostEnviarDadosMobile instead stores the parts of a combined payload in
 * instance fields. PrepareArquivoJsons then reads those fields through ObtenhaMontadorXml, builds
 * a document and saves it compressed in the pending directory.
 */
namespace ForcaDeVendasWS
{
    using ForcaDeVendas.DominioProblema.DTO;
    using ForcaDeVendas.DominioProblema.Entidades;
    using ForcaDeVendas.DominioProblema.Enumeradores;
    using ForcaDeVendas.DominioProblema.Mobilidade;
    using ForcaDeVendas.FachadaPersistencia.Fachadas;
    using ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade;
    using ForcaDeVendasWS.DominioProblema.DTO;
    using ForcaDeVendasWS.DominioProblema.Uteis;
    using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
    using ForcaDeVendasWS.Servicos;
    using ForcaDeVendasWS.Servicos.Uteis;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel.Activation;
    using System.Web;
    using System.Web.Services;

    /// <summary>
    /// Each PostEnviar endpoint builds its reply with Status false first and sets it to true only
    /// after all of its steps succeed, so a client that reads only Status sees both failures and
    /// refused authentication.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceEnviarDadosSincronizacao : ServiceBase, IServiceEnviarDadosSincronizacao
    {
        /// <summary>
        /// Builder filled from the fields below; a new one is assigned on each call of
        /// PrepareArquivoJsons.
        /// </summary>
        private MontadorEnviarDados montadorXml;
        /// <summary>
        /// Payload parts of the last PostEnviarDadosMobile call, each in its own ObjetoComunicacao;
        /// they must be set before PrepareArquivoJsons runs, because ObtenhaMontadorXml copies them
        /// into the builder as they are.
        /// </summary>
        private ObjetoComunicacao movimentacoes,
            movitoNaoVenda,
            agenda,
            cliente,
            versao,
            objAutenticacao;

        /// <summary>
        /// Hides the base PostIniciar with new, wraps it in a state check and turns every failure
        /// into a JSON error reply.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public new string PostIniciar(string objComJson)
        {
            // Runs before the base start-up so that a new synchronization is refused while one is
            // recorded as running; any exception it throws skips base.PostIniciar and ends up in
            // the catch below.
            Action verifiqueServicoJaExecutando = () =>
            {
                // The request is read as an Empresa; the `as` cast yields null if ObjetoRetorno
                // holds another type.
                var objSincronizacao = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>(objComJson)
                    .ObjetoRetorno as Empresa;

                var fachadaSincronizacao =
                    new FachadaDadosSincronizacao().ObtenhaDadosSincronizacaoAtual(objSincronizacao);

                // If no synchronization is recorded for this company, nothing is in progress, so
                // start-up continues.
                if (fachadaSincronizacao == null)
                    return;

                // Executando and Interrompido both refuse the start, each with its own message;
                // any other state lets it go on.
                if (fachadaSincronizacao.SituacaoImportacaoEnum.Equals(ESituacaoImportacao.Executando))
                    throw new Exception("Existe outro processo de sincronismo em execução!");
                else if (fachadaSincronizacao.SituacaoImportacaoEnum.Equals(ESituacaoImportacao.Interrompido))
                    throw new Exception(
                        "Semáforo fechado, tente novamente em alguns instantes ou contate o administrador.");

                fachadaSincronizacao.SituacaoImportacaoEnum = ESituacaoImportacao.Concluido;
            };

            string retorno;

            try
            {
                verifiqueServicoJaExecutando();
                // Reached only when the check returned normally.
                retorno = base.PostIniciar(objComJson);
            }
            catch (Exception erro)
            {
                // Failures from deserialization, the state check or the base start-up all become a
                // reply with Status false and a message built by Comunicacao.MensagemErro for
                // FalhaIniciar.
                ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
                {
                    Mensagem = Comunicacao.MensagemErro(erro, EMensagemErroComunicacao.FalhaIniciar),
                    Status = false
                };
                retorno = ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
            }

            return retorno;
        }

        [WebMethod(EnableSession = true)]
        private MontadorEnviarDados ObtenhaMontadorXml()
        {
            // Copies the current field values into a new builder; if PostEnviarDadosMobile has not
            // filled them yet, the builder receives nulls.
            MontadorEnviarDados montador = new MontadorEnviarDados()
            {
                AgendasMblJson = agenda,
                ClientesMblJson = cliente,
                MotivosNaoVendaMblJson = movitoNaoVenda,
                MovimentacoesMblJson = movimentacoes,
                VersaoProdutoJson = versao,
                ObjetoAutenticacao = objAutenticacao
            };

            return montador;
        }

        /// <summary>
        /// Método utilizado para preparar o arquivo Xml e salvá-lo compactado no diretório de pendentes
        /// </summary>
        [WebMethod(EnableSession = true)]
        private void PrepareArquivoJsons(DTOCredencial objetoComunicacao, DTOEnvioDadosMobile dto)
        {
            // The local time text becomes a file-name suffix; spaces, colons and slashes are
            // replaced with dots because colons and slashes cannot appear in a Windows file name.
            string timeStamp = DateTime.Now.ToString();
            string dataCriacao = timeStamp.Replace(" ", ".")
                .Replace(":", ".")
                .Replace("/", ".");

            //Diretórios onde serão salvos os arquivos:
            //-> Xml pendentes de envio para Central
            //-> Xml finalizados
            string diretorioPendentes = Path.Combine(HttpRuntime.AppDomainAppPath, System.Configuration.ConfigurationManager.AppSettings["DiretorioArquivosPendentes"]);
            // Both paths come from application settings and are resolved relative to the
            // application root; each directory is created if it does not exist yet.
            string diretorioFinalizados = Path.Combine(HttpRuntime.AppDomainAppPath, System.Configuration.ConfigurationManager.AppSettings["DiretorioArquivosConcluidos"]);

            if(!Directory.Exists(diretorioPendentes))
            {
                Directory.CreateDirectory(diretorioPendentes);
            }

            if (!Directory.Exists(diretorioFinalizados))
            {
                Directory.CreateDirectory(diretorioFinalizados);
            }

            // The name is the credential key, a hyphen, the seller code, an underscore and the
            // timestamp.
            string nomeArquivo = objetoComunicacao.ChaveAutenticacao + "-" + dto.CodigoVendedor.ToString() + "_" + dataCriacao;

            // Rejects names that contain separators or other characters invalid in a file name,
            // which rules out subfolders such as "..\x".
            if (nomeArquivo.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Nome de arquivo inválido.");

            // Normalizes the base to end in exactly one separator whether or not the configured
            // value had one, so the prefix test cannot accept a sibling folder like "Pendentes2"
            // as lying inside "Pendentes".
            string caminhoBase = Path.GetFullPath(diretorioPendentes).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string caminhoArquivo = Path.GetFullPath(Path.Combine(diretorioPendentes, nomeArquivo));

            // Second guard: a name of ".." passes the character test but resolves to the parent of
            // the pending directory, which does not start with caminhoBase, so it is rejected.
            if (!caminhoArquivo.StartsWith(caminhoBase, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Nome de arquivo inválido.");

            // The builder is filled only after both name checks pass, so a rejected name writes
            // nothing.
            montadorXml = ObtenhaMontadorXml();
            montadorXml.ConstruaXml();

            UtilitarioZip.CompactarSalvarWithPath(nomeArquivo,
                montadorXml.doc, diretorioPendentes);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarCliente(string objComJson)
        {
            // Status starts false, so an unauthenticated request returns false with no message and
            // no exception.
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            try
            {
                // The wrapper is deserialized with a client list as the payload type;
                // ObjetoAutenticacao carries the credential.
                var objetoRecebido = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<IList<ClienteMbl>>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                // If authentication fails, the reply stays at Status false and no data is stored.
                var autenticado = utilitarioAutenticacao.AutenticarUsuarioEhAparelho(objetoRecebido.ObjetoAutenticacao as DTOCredencial);

                if (autenticado)
                {
                    var listaClienteMbl = objetoRecebido.ObjetoRetorno as IList<ClienteMbl>;

                    // Null here means the payload was missing or was not a client list; throwing
                    // sends it to the catch so that the message explains it.
                    if (listaClienteMbl == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de clientes.");

                    // An empty list still reports success, but no facade is called and
                    // ObjetoRetorno stays unset.
                    if (listaClienteMbl.Count > 0)
                    {
                        // Every client is tagged ImportadoMBLMDW before insertion, so the stored
                        // rows carry that integration state.
                        foreach (var clienteMbl in listaClienteMbl)
                            clienteMbl.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                        // The facade's return value is passed back to the device unchanged.
                        objetoComunicacao.ObjetoRetorno = new FachadaClienteMbl().Insira(listaClienteMbl);
                    }

                    objetoComunicacao.Status = true;
                }
            }
            catch (Exception erro)
            {
                // The exception text is appended to a fixed prefix, and Status stays false.
                objetoComunicacao.Mensagem = "Ocorreu um erro ao inserir o cliente na base do middleware. Erro ocorreu devido a:" + erro.Message;
            }

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarMotivoNaoVendaCliente(string objComJson)
        {
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            try
            {
                // Same flow as PostEnviarCliente, for reasons for no sale, which are stored
                // through FachadaMotivoNaoVendaClienteMbl.
                var objetoRecebido = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<IList<MotivoNaoVendaCliente>>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                var autenticado = utilitarioAutenticacao
                            .AutenticarUsuarioEhAparelho(objetoRecebido.ObjetoAutenticacao as DTOCredencial);

                if (autenticado)
                {
                    var listaMotivoNaoVenda = objetoRecebido.ObjetoRetorno as IList<MotivoNaoVendaCliente>;

                    if (listaMotivoNaoVenda == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de motivos de não venda de clientes.");

                    if (listaMotivoNaoVenda.Count > 0)
                    {
                        foreach (var motivoNaoVenda in listaMotivoNaoVenda)
                            motivoNaoVenda.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                        objetoComunicacao.ObjetoRetorno = new FachadaMotivoNaoVendaClienteMbl().Insira(listaMotivoNaoVenda);
                    }

                    objetoComunicacao.Status = true;
                }
            }
            catch (Exception erro)
            {
                objetoComunicacao.Mensagem = "Ocorreu um erro ao inserir o motivo de não venda cliente na base do middleware. Erro ocorreu devido a: " + erro.Message;
            }

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarAgendaVisitas(string objComJson)
        {
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            try
            {
                // Same flow for visit agendas; the credential is held in dtoCredencial before the
                // check, with the same result as the inline cast in the other methods.
                var objetoRecebido = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<IList<AgendaVisita>>(objComJson);
                var utilitarioAutenticacao = new UtilitarioAutenticacao();

                var dtoCredencial = objetoRecebido.ObjetoAutenticacao as DTOCredencial;

                var autenticado = utilitarioAutenticacao.AutenticarUsuarioEhAparelho(dtoCredencial);

                if (autenticado)
                {
                    var agendasVisitas = objetoRecebido.ObjetoRetorno as IList<AgendaVisita>;

                    if (agendasVisitas == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de agendamentos com clientes.");                        

                    if (agendasVisitas.Count > 0)
                    {
                        foreach (var agendaVisita in agendasVisitas)
                            agendaVisita.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                        // Agendas are inserted through FachadaRecursos.InsiraAgendaVisita rather
                        // than a facade of their own.
                        objetoComunicacao.ObjetoRetorno = new FachadaRecursos().InsiraAgendaVisita(agendasVisitas);
                    }

                    objetoComunicacao.Status = true;
                }                
            }
            catch (Exception erro)
            {
                objetoComunicacao.Mensagem = "Ocorreu um erro ao inserir a agenda na base do middleware. Erro ocorreu devido a:" + erro.Message;
            }

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarVersaoProduto(string objComJson)
        {
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            try
            {
                // Checks only authentication and that the payload is a VersaoProdutos; no facade
                // is called, so on success Status is set and ObjetoRetorno stays empty.
                var objetoRecebido = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<VersaoProdutos>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                var autenticado = utilitarioAutenticacao
                            .AutenticarUsuarioEhAparelho(objetoRecebido.ObjetoAutenticacao as DTOCredencial);

                if (autenticado)
                {
                    var versaoProdutos = objetoRecebido.ObjetoRetorno as VersaoProdutos;

                    if (versaoProdutos == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista da versão do aplicativo.");

                    objetoComunicacao.Status = true;
                }
            }
            catch (Exception erro)
            {
                objetoComunicacao.Mensagem = "Ocorreu um erro ao inserir a versão do aplicativo no middleware. Erro ocorreu devido a:" + erro.Message;
            }

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarMovimentacoesVendedor(string objComJson)
        {
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            try
            {
                // Same flow for seller movements, which are inserted through
                // FachadaMovimentacaoMbl.
                var objetoRecebido = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<IList<MovimentacaoMbl>>(objComJson);

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                var autenticado = utilitarioAutenticacao
                            .AutenticarUsuarioEhAparelho(objetoRecebido.ObjetoAutenticacao as DTOCredencial);

                if (autenticado)
                {
                    var listaMovimentacoes = objetoRecebido.ObjetoRetorno as IList<MovimentacaoMbl>;

                    if (listaMovimentacoes == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de movimentações.");

                    if (listaMovimentacoes.Count > 0)
                    {
                        foreach (var movimentacaoMbl in listaMovimentacoes)
                            movimentacaoMbl.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                        objetoComunicacao.ObjetoRetorno = new FachadaMovimentacaoMbl().Insira(listaMovimentacoes);
                    }

                    objetoComunicacao.Status = true;
                }
            }
            catch (Exception erro)
            {
                objetoComunicacao.Mensagem = "Ocorreu um erro ao inserir a movimentação na base do middleware. Erro ocorreu devido a:" + erro.Message;
            }

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }

        [WebMethod(EnableSession = true)]
        public string PostEnviarDadosMobile(string objComJson) 
        {
            // Status starts false and becomes true only after the compressed file has been
            // written.
            ObjetoComunicacao objetoComunicacao = new ObjetoComunicacao
            {
                Status = false
            };

            // The whole request is read as DTOEnvioDadosMobile to get the agendas, movements,
            // reasons, clients and version.
            ObjetoComunicacao objRetornado = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOEnvioDadosMobile>(objComJson);
            var dto = objRetornado.ObjetoRetorno as DTOEnvioDadosMobile;

            // Fresh wrappers replace any left from an earlier call, so the builder never mixes
            // parts of two requests held by this instance.
            agenda = new ObjetoComunicacao();
            movimentacoes = new ObjetoComunicacao();
            movitoNaoVenda = new ObjetoComunicacao();
            versao = new ObjetoComunicacao();
            cliente = new ObjetoComunicacao();
            objAutenticacao = new ObjetoComunicacao();

            // The single version is put in a one-item list, so versao holds a list like the other
            // parts.
            List<VersaoProdutos> lstVersao = new List<VersaoProdutos>();
            lstVersao.Add(dto.Versao);

            agenda.ObjetoRetorno = dto.Agendamentos;
            movimentacoes.ObjetoRetorno = dto.Movimentacoes;
            movitoNaoVenda.ObjetoRetorno = dto.Motivos;
            versao.ObjetoRetorno = lstVersao;
            cliente.ObjetoRetorno = dto.Clientes;
            // Only the credential is copied into objAutenticacao; its ObjetoRetorno stays unset.
            objAutenticacao.ObjetoAutenticacao = objRetornado.ObjetoAutenticacao;

            // The same JSON is read a second time with DTOCredencial as the payload type, and only
            // its ObjetoAutenticacao is used for the check.
            var credencialDto = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOCredencial>(objComJson);
            var credencial = credencialDto.ObjetoAutenticacao;
                
            var autenticado = new UtilitarioAutenticacao().AutenticarUsuarioEhAparelho(credencial as DTOCredencial);
            // A refused credential returns Status false before anything is written to disk.
            if (!autenticado)
                return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);

            // The fields set above must already be in place here, since PrepareArquivoJsons reads
            // them through ObtenhaMontadorXml.
            PrepareArquivoJsons((credencial as DTOCredencial), dto);
            objetoComunicacao.Status = true;

            return ConvertJson.ConvertaObjetoComunicacaoEmObjetoJson(objetoComunicacao);
        }
    }
}
