/*
 * Serves mobile sales-force devices through ASMX web methods that exchange a JSON communication
 * envelope holding credentials, a sync date and a payload. PostIniciar waits until synchronization
 * is available, checks the device, starts a socket server task and builds a compressed package by
 * calling the PostObtenha* methods in-process before delegating to the base class. PostFinalizar
 * compares the size received over the socket with the size the device declared, then deletes the
 * sync file. Each PostObtenha* method authenticates, reads one data set from a facade, pages it in
 * blocks of 1000 and closes the web connection. Static lock objects serialize concurrent requests
 * per data area.
 */
using ForcaDeVendas.DominioProblema.DTO;
using ForcaDeVendas.DominioProblema.DTO.TituloReceber;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendas.FachadaPersistencia.Fachadas.ERP;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using Newtonsoft.Json;
using SabreFramework.Persistencia;
using SabreFramework.Utilitarios;
using SabreFramework.Utilitarios.Logger;
using SabreMiddlewareMbl.PrototipoCriador.DominioProblema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.Services;
using System.Web.UI;

namespace ForcaDeVendasWS
{
    /// <summary>
    /// Classe responsável por fornecer os métodos disponíveis para acesso a base de dados do Servidor.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(
        RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceReceberDadosSincronizacao : ServiceBase, IServiceReceberDadosSincronizacao
    {
        // Static Lock objects. Required for locking during ASP.NET Ajax requests.
        private static object objLock = new object(); 
        /// <summary>
        /// Held for the whole of PostIniciar, including the availability wait, so only one
        /// start-of-sync request runs at a time. objLockJson and then a per-data lock are taken
        /// inside it on the same thread, so keep that nesting order when adding code that takes
        /// these locks.
        /// </summary>
        private static object objLockIniciar = new object();
        /// <summary>
        /// Serializes PostFinalizar, so one request finishes its size check, base finalization and
        /// file deletion before another finalizing request starts them. The deletion in the catch
        /// block runs after this lock has been released.
        /// </summary>
        private static object objLockFinalizar = new object();
        /// <summary>
        /// Used only by PostObtenhaClientes, so client reads queue only behind other client reads,
        /// not behind the reference-data reads on objLock.
        /// </summary>
        private static object objLockCliente = new object();
        /// <summary>
        /// Shared by PostObtenhaProdutos and PostObtenhaCodigoBarrasProduto, so product and barcode
        /// reads run one at a time with respect to each other.
        /// </summary>
        private static object objLockProduto = new object();
        /// <summary>
        /// Used only by PostObtenhaMovimentacoes, which passes the sync date to the facade.
        /// </summary>
        private static object objLockMovimentacoes = new object();
        /// <summary>
        /// Used only by the private PostObtenhaTitulosReceber, which is reached from
        /// ObtenhaMontadorXml.
        /// </summary>
        private static object objLockTitulosReceber = new object();
        /// <summary>
        /// Serializes building, compressing and saving the JSON package in PrepareArquivoJsons. It
        /// is always taken while objLockIniciar is already held, because PrepareArquivoJsons is
        /// only called from inside that lock.
        /// </summary>
        private static object objLockJson = new object();

        /// <summary>
        /// Start of a device sync. Returns a JSON envelope: a Status false message when the device
        /// is inactive or any step throws, otherwise the base class response once the package has
        /// been saved.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string PostIniciar(string objComJson)
        {

            // Parsing happens before the try block, so an exception thrown here is not turned into
            // the JSON failure response below and leaves the method as an exception. The expected
            // payload type is Empresa.
            var objComunicacao = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>();
            string retorno;
            try
            {
                // If ObjetoAutenticacao is not a DTOCredencial, the cast yields null and the first
                // member access throws. The catch block then answers with a FalhaIniciar response.
                var credencial =
                    objComunicacao.ObjetoAutenticacao as DTOCredencial;

                // Everything below, including the open-ended wait, runs under objLockIniciar, so a
                // second device calling PostIniciar blocks here until the first has finished
                // building its package.
                lock (objLockIniciar)
                {
                    // Polls availability for the device model and authentication key every 10000
                    // ms until the returned Status is true. The loop ends only on that status or
                    // on an exception, and the request thread stays blocked meanwhile.
                    while (new UtilitarioSincronizacaoXml().SincronizacaoEstahDisponivel(credencial.Modelo, credencial.ChaveAutenticacao).Status == false)
                    {
                        Thread.Sleep(10000);
                    }
                    // Only declares the action; nothing starts until AdicionaNovoWs() is invoked
                    // in the active-device branch. When invoked, StartServer runs on a thread-pool
                    // task that is not awaited, so this method does not observe its outcome or
                    // exceptions.
                    Action AdicionaNovoWs = () => System.Threading.Tasks.Task.Run(() =>
                    new WsSocket().StartServer());

                    // Set before the principal context is obtained. PostFinalizar sets the same
                    // value from its own credential.
                    Constantes.ChaveAutenticacao = credencial.ChaveAutenticacao;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    // A null result would throw on the Status check below and be answered by the
                    // catch block.
                    Aparelho aparelhoCarregado = new FachadaConsultaGenerica().LocalizePorChaveAutenticacao(credencial.ChaveAutenticacao);

                    // Inactive or misconfigured device: reply with a Status false message, without
                    // starting the socket server or building the package.
                    if (aparelhoCarregado.Status == false)
                    {
                        var objCom = new ObjetoComunicacao
                        {
                            Mensagem = "Aparelho não esta ativo ou configurado corretamente! Entre em contato com o administrador.",
                            Status = false
                        };
                        // The connection is closed on every exit path of this method: here, in the
                        // active branch before delegating to the base class, and in the catch
                        // block.
                        GerenteConexao.FecharConexaoWeb();

                        retorno = objCom.ConvertaObjetoComunicacaoEmObjetoJson();
                    }

                    else
                    {
                        // The seller is looked up by the credential's user code and becomes the
                        // payload of the envelope that every PostObtenha* call deserializes as
                        // Vendedor.
                        Vendedor vendedor = new FachadaConsultaGenerica().LocalizeVendedorComDadosDeAutenticacao(credencial.CodigoUsuario);
                        // ChaveSessao and DataSincronismo are carried over from the request.
                        // DataSincronismo decides in ObtenhaMontadorXml between the full package
                        // and the incremental one.
                        var objComunicacaoReceive = new ObjetoComunicacao
                        {
                            ChaveSessao = credencial.ChaveAutenticacao,
                            ObjetoAutenticacao = credencial,
                            ObjetoRetorno = vendedor,
                            DataSincronismo = objComunicacao.DataSincronismo
                        };

                        // The socket server task is launched before the package is built, so it
                        // starts up while the data sets are still being read.
                        AdicionaNovoWs();
                        // Runs synchronously. An exception from building or saving the package
                        // reaches the catch block, but failures inside individual PostObtenha*
                        // methods do not, because those return a Status false envelope that is
                        // stored in the package as is.
                        PrepareArquivoJsons(objComunicacaoReceive, credencial.ChaveAutenticacao);

                        GerenteConexao.FecharConexaoWeb();
                        // The response is whatever the base class returns for the original request
                        // JSON, not the package built above.
                        retorno = base.PostIniciar(objComJson);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure after parsing ends here with a FalhaIniciar message and Status
                // false, including a null credential, a failed device lookup, a failed package
                // build or a failed base call.
                var objCom = new ObjetoComunicacao
                {
                    Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaIniciar),
                    Status = false
                };
                GerenteConexao.FecharConexaoWeb();

                retorno = objCom.ConvertaObjetoComunicacaoEmObjetoJson();
            }

            return retorno;
        }
        /// <summary>
        /// Private, so it is reached only from PostIniciar. Under objLockJson it fills a
        /// MontadorReceberDadosXml, lets it build its document from the sync date, and hands that
        /// document to UtilitarioZip with the name "json" and the device's authentication key.
        /// </summary>
        [WebMethod(EnableSession = true)]
        private void PrepareArquivoJsons(ObjetoComunicacao objetoComunicacao, string chaveAutenticacao)
        {
            lock (objLockJson)
            {
                var objMontador = ObtenhaMontadorXml(objetoComunicacao);
                // Runs only after ObtenhaMontadorXml has assigned every data-set property for the
                // chosen sync mode.
                objMontador.ConstruaXml(objetoComunicacao.DataSincronismo);
                // The authentication key is passed along with the document, and the lock keeps two
                // packages from being compressed and saved at the same time.
                UtilitarioZip.CompactarSalvar("json", objMontador.doc, chaveAutenticacao);
            }
        }
        /// <summary>
        /// Private helper for PrepareArquivoJsons. It serializes the envelope once and feeds that
        /// same JSON string to each PostObtenha* method, which parses it again as
        /// ObjetoComunicacao&lt;Vendedor&gt;. The calls run one after another on this thread; each
        /// takes and releases its own lock and closes the web connection before returning.
        /// </summary>
        [WebMethod(EnableSession = true)]
        private MontadorReceberDadosXml ObtenhaMontadorXml(ObjetoComunicacao objetoComunicacao)
        {
            // Serialized once and shared by every call below; each callee only reads it.
            var objComunicacaoReceive = objetoComunicacao.ConvertaObjetoComunicacaoEmObjetoJson();
            // A first sync is detected by exact string equality with this sentinel date. Any other
            // text, including the same date written in another format, takes the incremental path.
            var isFirstSynchronism = objetoComunicacao.DataSincronismo == "0001-01-01 01:01:01";
            var objMontador = new MontadorReceberDadosXml();
            // Full package: reference data sent only on the first sync, including sellers, users,
            // cities, payment terms, product groups, price lists, products, barcodes, units,
            // client prices, lots and stock locations.
            if (isFirstSynchronism)
            {
                objMontador.VendedoresMblJson = PostObtenhaVendedores(objComunicacaoReceive);
                objMontador.UsuariosMblJson = PostObtenhaUsuarios(objComunicacaoReceive);
                objMontador.CidadesMblJson = PostObtenhaCidades(objComunicacaoReceive);
                objMontador.CondicoesPagamentoMblJson = PostObtenhaCondicoesDePagamento(objComunicacaoReceive);
                objMontador.GruposProdutoMblJson = PostObtenhaGruposProdutos(objComunicacaoReceive);
                objMontador.ListasPrecoMblJson = PostObtenhaListasDePreco(objComunicacaoReceive);
                objMontador.PrecoDasListasMblJson = PostObtenhaPrecoDasListas(objComunicacaoReceive);
                objMontador.MotivosNaoVendaMblJson = PostObtenhaMotivosNaoVenda(objComunicacaoReceive);
                objMontador.ProdutosMblJson = PostObtenhaProdutos(objComunicacaoReceive);
                objMontador.CodigoBarrasProdutoMblJson = PostObtenhaCodigoBarrasProduto(objComunicacaoReceive);
                objMontador.TransportadoraMblJson = PostObtenhaTransportadoras(objComunicacaoReceive);
                objMontador.UnidadesMblJson = PostObtenhaUnidades(objComunicacaoReceive);
                objMontador.UnidadesSecundariaMblJson = PostObtenhaUnidadesSecundariasProdutos(objComunicacaoReceive);
                objMontador.PrecosClienteMblJson = PostObtenhaPrecosCliente(objComunicacaoReceive);
                objMontador.LoteMblJson = PostObtenhaLotes(objComunicacaoReceive);
                objMontador.EnderecosEstoqueMblJson = PostObtenhaEnderecosEstoque(objComunicacaoReceive);
                objMontador.EnderecosEstoqueSaldoMblJson = PostObtenhaSaldoEnderecosEstoque(objComunicacaoReceive);
                objMontador.LigacaoListaPrecoMblJson = PostObtenhaLigacaoListaPreco(objComunicacaoReceive);
            }
            // Sent on every sync. Client groups, clients and movements receive DataSincronismo
            // from the envelope and pass it to the facade, while agendas and receivables are read
            // by user code alone.
            objMontador.GruposClientesMblLazyJson = PostObtenhaGruposDeClientes(objComunicacaoReceive);
            objMontador.ClientesMblJson = PostObtenhaClientes(objComunicacaoReceive);
            objMontador.AgendasMblJson = PostObtenhaAgendamentos(objComunicacaoReceive);
            objMontador.MovimentacoesMblJson = PostObtenhaMovimentacoes(objComunicacaoReceive);
            // PostObtenhaTitulosReceber is private, so this line is the only route by which
            // receivables reach the device from this class.
            objMontador.TitulosReceberMblJson = PostObtenhaTitulosReceber(objComunicacaoReceive);

            return objMontador;
        }


        /// <summary>
        /// End of a device sync. The payload must be a DTOMobile carrying the file size the device
        /// declared and the Empresa that is forwarded to the base class.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string PostFinalizar(string objComJson)
        {
            ObjetoComunicacao objComunicacao;
            string retorno;
            try
            {
                // Unlike PostIniciar, parsing happens inside both the try block and the lock, so a
                // malformed request gets a FalhaFinalizar response.
                lock (objLockFinalizar)
                {
                    objComunicacao = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOMobile>();
                    // A credential of another type becomes null here, throws on the next line and
                    // ends in the catch block.
                    var credencial = objComunicacao.ObjetoAutenticacao as DTOCredencial;

                    Constantes.ChaveAutenticacao = credencial.ChaveAutenticacao;

                    // Reads the size of the file received over the socket before the envelope is
                    // altered.
                    var tamanhoArquivoEnviado = new WsSocket().ObtenhaTamanhoArquivo();
                    var dtoMobile = objComunicacao.ObjetoRetorno as DTOMobile;

                    // The base finalization receives only the Empresa carried inside the
                    // DTOMobile. The original DTOMobile stays in dtoMobile for the size check
                    // below.
                    objComunicacao.ObjetoRetorno = dtoMobile.Empresa;

                    // The base finalization runs before the size check, so it is carried out even
                    // when the sizes later turn out to differ.
                    retorno = base.PostFinalizar(objComunicacao.ConvertaObjetoComunicacaoEmObjetoJson());

                    // Compares the size the device declared with the size received. For example,
                    // 2048 declared and 2048 received returns the base result, while 2048 declared
                    // and 1024 received replaces it with FalhaFinalizarSocket.
                    Func<bool> ArquivoRecebidoTodo = () =>
                    dtoMobile.TamanhoArquivo == tamanhoArquivoEnviado;

                    // The sync file is deleted before the check, so it is removed whether or not
                    // the transfer was complete.
                    new UtilitarioSincronizacaoXml().ExcluirArquivoSincronizacao();

                    // The only path that returns the base result; every other path falls through
                    // to serialize objComunicacao.
                    if (ArquivoRecebidoTodo())
                        return retorno;
                    objComunicacao = new ObjetoComunicacao
                    {
                        Mensagem = EMensagemErroComunicacao.FalhaFinalizarSocket.Descricao,
                        Status = false
                    };
                }
            }
            catch (Exception ex)
            {
                // Deletion is repeated on failure; this runs after objLockFinalizar has been
                // released.
                new UtilitarioSincronizacaoXml().ExcluirArquivoSincronizacao();
                objComunicacao = new ObjetoComunicacao
                {
                    Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaFinalizar),
                    Status = false
                };

            }
            
            // Reached after a size mismatch or an exception; either way the response has Status
            // false.
            retorno = objComunicacao.ConvertaObjetoComunicacaoEmObjetoJson();
            return retorno;
        }

        /// <summary>
        /// Returns the stock of the requested products as one unpaged ObjetoRetorno with Status
        /// true. No lock is taken. A failure is not turned into a Status false envelope: it is
        /// logged, the connection is closed and the exception is rethrown to the caller.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string PostAtualizaEstoque(string objComJson)
        {
            string retorno;
            try
            {
                var objComunicacao = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOProdutoEstoque>();

                // The credential is cast with as and passed straight through, without the
                // ValideCredencial check some PostObtenha* methods use.
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objComunicacao.ObjetoAutenticacao as DTOCredencial);

                // The payload is cast with as, so a payload of another type reaches the facade as
                // null.
                var listProdutosEstoque = new FachadaFonteDados().ObtenhaProdutoComEstoqueAtualizado(objComunicacao.ObjetoRetorno as DTOProdutoEstoque);

                var objComunicacaoReceive = new ObjetoComunicacao
                {
                    ObjetoRetorno = listProdutosEstoque,
                    Status = true
                };
                GerenteConexao.FecharConexaoWeb();
                // Serialized only after the connection is closed. An exception here is also
                // caught, logged and rethrown.
                retorno = objComunicacaoReceive.ConvertaObjetoComunicacaoEmObjetoJson();
            }
            catch (Exception ex)
            {
                // Logged under this class and method name. InnerException is null-checked, so a
                // missing inner exception is logged as an empty string.
                Logger.UtilitarioLogSimples.CriarLog(new Log(ex.Message, nameof(ServiceReceberDadosSincronizacao), "PostAtualizaEstoque", ex.InnerException?.ToString() ?? string.Empty));
                GerenteConexao.FecharConexaoWeb();
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Same shape as PostAtualizaEstoque: authenticate, read the last-purchase data for the
        /// DTOConsultaDadosUltimaCompra payload and return it unpaged with Status true. Failures
        /// are logged and rethrown after the connection is closed.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string PostDadosUltimaCompra(string objComJson)
        {
            string retorno;
            try
            {
                var objComunicacao = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOConsultaDadosUltimaCompra>();

                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objComunicacao.ObjetoAutenticacao as DTOCredencial);

                var dadosUltimaCompraDTO = new FachadaFonteDados()
                    .ObtenhaDadosUltimaCompra(objComunicacao.ObjetoRetorno as DTOConsultaDadosUltimaCompra);

                var objComunicacaoReceive = new ObjetoComunicacao
                {
                    ObjetoRetorno = dadosUltimaCompraDTO,
                    Status = true
                };
                GerenteConexao.FecharConexaoWeb();
                retorno = objComunicacaoReceive.ConvertaObjetoComunicacaoEmObjetoJson();
            }
            catch (Exception ex)
            {
                // Logged with the method name PostDadosUltimaCompra and the inner exception text,
                // or an empty string when there is none.
                Logger.UtilitarioLogSimples.CriarLog(new Log(ex.Message, nameof(ServiceReceberDadosSincronizacao), "PostDadosUltimaCompra", ex.InnerException?.ToString() ?? string.Empty));
                GerenteConexao.FecharConexaoWeb();
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Returns the seller found by the credential's user code as a JSON string, whereas the
        /// PostObtenha* methods return the envelope object itself. No lock is taken, and the
        /// connection is closed after the try/catch on both paths.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string PostReceberDadosVendedor(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false,
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Aparelho>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                objComunicacaoReceive.ObjetoRetorno = new FachadaConsultaGenerica().LocalizeVendedorComDadosDeAutenticacao(credencial.CodigoUsuario);
            }
            catch (Exception ex)
            {
                // Comunicacao.MensagemErro builds the message with the FalhaReceberDadosVendedor
                // code; it is returned inside the JSON, not thrown.
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaReceberDadosVendedor);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive.ConvertaObjetoComunicacaoEmObjetoJson();

        }
        /// <summary>
        /// Pattern shared by the PostObtenha* methods: start with Status false, parse the envelope
        /// as Vendedor, obtain the principal context, read and page the data, then set Status true.
        /// Any exception only sets Mensagem, and the connection is closed after the try/catch. Here
        /// every product group is read, with no user filter.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaGruposProdutos(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                // Only the facade read and the paging are locked; parsing and authentication above
                // can run concurrently with other requests.
                lock (objLock)
                {
                    var listGruposProdutos = new FachadaGrupoProduto().ObtenhaTodos();
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listGruposProdutos);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaGruposProdutos);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }

        /// <summary>
        /// Stock locations filtered by the credential's user code, read under the shared objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaEnderecosEstoque(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listEnderecosEstoque = new FachadaFonteDados().ObtenhaEnderecosEstoque(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listEnderecosEstoque);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaEnderecoEstoque);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Stock-location balances for the user code. Uses the same lock and pattern as
        /// PostObtenhaEnderecosEstoque and differs only in the facade call and the error code.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaSaldoEnderecosEstoque(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listSaldoEnderecosEstoque = new FachadaFonteDados().ObtenhaSaldoEnderecosEstoque(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listSaldoEnderecosEstoque);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaSaldoEnderecoEstoque);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Price-list links for the user code, read under objLock. Failures carry the
        /// FalhaObtenhaVinculoListaPreco code.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaLigacaoListaPreco(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listLigacoesListaPreco = new FachadaFonteDados().ObtenhaLigacaoListaPreco(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listLigacoesListaPreco);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaVinculoListaPreco);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }


        /// <summary>
        /// Clients for the user code, with the envelope's DataSincronismo passed to the facade.
        /// Parsing and authentication also happen inside objLockCliente, so the whole request runs
        /// one at a time.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaClientes(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                lock (objLockCliente)
                {
                    var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    // In the PostIniciar path, DataSincronismo is the date the device sent, copied
                    // into the envelope there.
                    var listClientes = new FachadaFonteDados().ObtenhaTodosClientesPorVendedor(credencial.CodigoUsuario, objetoComunicacao.DataSincronismo);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listClientes);
                    objComunicacaoReceive.Status = true;
                }

            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaClientes);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Price lists for the user code, read under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaListasDePreco(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listListasDePreco = new FachadaFonteDados().ObtenhaListasPrecoPorVendedor(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listListasDePreco);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaListasDePreco);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Prices of the price lists for the user code, read under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaPrecoDasListas(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listPrecoDasListas = new FachadaFonteDados().ObtenhaPrecoDasListasPorVendedor(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listPrecoDasListas);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaListasDePreco);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Products for the user code. Parsing, authentication and the read all run inside
        /// objLockProduto, which also guards the barcode reads.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaProdutos(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                lock (objLockProduto)
                {
                    var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    var listProdutos = new FachadaFonteDados().ObtenhaProdutosPorVendedor(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listProdutos);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaProdutos);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }


        /// <summary>
        /// Product barcodes for the user code. Runs entirely inside objLockProduto, so it waits for
        /// any product read in progress.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaCodigoBarrasProduto(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                lock (objLockProduto)
                {
                    var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    var listCodigoBarrasProduto = new FachadaFonteDados().ObtenhaCodigoBarrasProdutoPorVendedor(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listCodigoBarrasProduto);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaCodigoBarras);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }

        /// <summary>
        /// Every unit, with no user filter, read without a lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaUnidades(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                var listUnidades = new FachadaFonteDados().ObtenhaUnidades();

                objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listUnidades);
                objComunicacaoReceive.Status = true;
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaUnidades);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;

        }

        /// <summary>
        /// Secondary product units for the user code, read without a lock and only when
        /// Comunicacao.ValideCredencial accepts the envelope. A rejection raises no exception, so
        /// the response keeps Status false with no message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaUnidadesSecundariasProdutos(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                if (Comunicacao.ValideCredencial(objetoComunicacao))
                {
                    var listUnidadesSecundarias = new FachadaFonteDados().ObtenhaUnidadeSecundaria(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listUnidadesSecundarias);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaUnidadesSecundariasProdutos);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;

        }



        /// <summary>
        /// Every city. The credential check gates the read, and objLock is taken only after the
        /// check passes. A rejected credential returns Status false without a message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaCidades(string jsonObjetoComunicacao)
        {

            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);
                if (Comunicacao.ValideCredencial(objetoComunicacao))
                {
                    lock (objLock)
                    {
                        var listCidades = new FachadaFonteDados().ObtenhaCidades();
                        objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listCidades);
                        objComunicacaoReceive.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaCidades);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }

        /// <summary>
        /// Sellers for the credential's company and user code. The read is gated by
        /// ValideCredencial and runs under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaVendedores(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);
                if (Comunicacao.ValideCredencial(objetoComunicacao))
                {
                    lock (objLock)
                    {
                        // Filtered by both the company code and the user code from the credential.
                        var listVendedores = new FachadaFonteDados().ObtenhaVendedores(credencial.CodigoEmpresa, credencial.CodigoUsuario);
                        objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listVendedores);
                        objComunicacaoReceive.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaVendedores);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }

        /// <summary>
        /// Users for the credential's company and user code, following the same check and lock
        /// pattern as PostObtenhaVendedores.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaUsuarios(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);
                if (Comunicacao.ValideCredencial(objetoComunicacao))
                {
                    lock (objLock)
                    {
                        var listUsuarios = new FachadaFonteDados().ObtenhaUsuarios(credencial.CodigoEmpresa, credencial.CodigoUsuario);
                        objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listUsuarios);
                        objComunicacaoReceive.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaVendedores);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }



        /// <summary>
        /// Every no-sale reason, read through FachadaConsultaGenerica rather than FachadaFonteDados
        /// and without a lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaMotivosNaoVenda(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                var listMotivosNaoVendas = new FachadaConsultaGenerica().ObterTodosMotivosNaoVenda();
                objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listMotivosNaoVendas);
                objComunicacaoReceive.Status = true;
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaMotivosNaoVenda);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Movement history for the user code, with DataSincronismo passed to the facade. The whole
        /// request runs inside objLockMovimentacoes.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaMovimentacoes(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                lock (objLockMovimentacoes)
                {
                    var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    var listMovimentacoes = new FachadaFonteDados().ObtenhaHistoricoMovimentacoes(credencial.CodigoUsuario, objetoComunicacao.DataSincronismo);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listMovimentacoes);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaMovimentacoes);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Every carrier, with no user filter, read under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaTransportadoras(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                lock (objLock)
                {
                    var listTransportadoras = new FachadaFonteDados().ObtenhaTransportadoras();
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listTransportadoras);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaTransportadoras);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Payment terms for the user code, read under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaCondicoesDePagamento(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listCondicoesPagamento = new FachadaFonteDados().ObtenhaCondicaoPagamentoPorVendedor(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listCondicoesPagamento);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaCondicoesDePagamento);

            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Client groups filtered only by DataSincronismo, not by user, and read without a lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaGruposDeClientes(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(objetoComunicacao.ObjetoAutenticacao as DTOCredencial);

                var listGrupoCliente = new FachadaFonteDados().ObtenhaGruposCliente(objetoComunicacao.DataSincronismo);
                objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listGrupoCliente);
                objComunicacaoReceive.Status = true;

            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaGruposDeClientes);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Visit schedule for the user code, read through FachadaConsultaGenerica under objLock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaAgendamentos(string jsonObjetoComunicacao)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = jsonObjetoComunicacao.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                lock (objLock)
                {
                    var listAgendamentos = new FachadaConsultaGenerica().ObtenhaAgendaVisitasPorVendedor(credencial.CodigoUsuario);
                    // The visits are sorted by Codigo in ascending order and copied into a new
                    // list before paging, so each page is a contiguous run of codes. For example,
                    // codes 7, 3, 5 become 3, 5, 7.
                    List<AgendaVisita> listAgendamentosOrdenados = new List<AgendaVisita>(listAgendamentos.OrderBy(a => a.Codigo));
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listAgendamentosOrdenados);
                    objComunicacaoReceive.Status = true;
                }

            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaAgendamentos);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }

        /// <summary>
        /// Private, so it is reached only from ObtenhaMontadorXml. Reads receivables for the user
        /// code, with parsing and authentication inside objLockTitulosReceber.
        /// </summary>
        [WebMethod(EnableSession = true)]
        private ObjetoComunicacao PostObtenhaTitulosReceber(string json)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                lock (objLockTitulosReceber)
                {
                    var objetoComunicacao = json.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                    new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);

                    var listTitulosReceber = new FachadaFonteDados().ObtenhaTitulosReceber(credencial.CodigoUsuario);
                    objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listTitulosReceber);
                    objComunicacaoReceive.Status = true;
                }
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaTitulosReceber);
            }
            GerenteConexao.FecharConexaoWeb();
            return objComunicacaoReceive;
        }
        /// <summary>
        /// Client-specific prices for the user code, read without a lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaPrecosCliente(string json)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = json.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);
                var listPrecosCliente = new FachadaFonteDados().ObtenhaPrecosCliente(credencial.CodigoUsuario);
                objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listPrecosCliente);
                objComunicacaoReceive.Status = true;
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaPrecosCliente);
            }

            GerenteConexao.FecharConexaoWeb();

            return objComunicacaoReceive;
        }
        /// <summary>
        /// Lots for the user code, read without a lock.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ObjetoComunicacao PostObtenhaLotes(string json)
        {
            var objComunicacaoReceive = new ObjetoComunicacao
            {
                Status = false
            };
            try
            {
                var objetoComunicacao = json.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                var credencial = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                new UtilitarioAutenticacao().ObtenhaContextoPrincipal(credencial);
                var listLotes = new FachadaFonteDados().ObtenhaLotes(credencial.CodigoUsuario);
                objComunicacaoReceive.ObjetoRetorno = ObtenhaListaObjetoRetorno(listLotes);
                objComunicacaoReceive.Status = true;
            }
            catch (Exception ex)
            {
                objComunicacaoReceive.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaObtenhaLotes);
            }

            GerenteConexao.FecharConexaoWeb();

            return objComunicacaoReceive;
        }

        /// <summary>
        /// Método responsável por criar a estrutura de objetos que serão encaminhados ao dispositivo, pelo método WebService RetornoObjetoComunicacao.
        /// </summary>
        [WebMethod(EnableSession = true)]
        private List<object> ObtenhaListaObjetoRetorno<T>(List<T> lista)
        {
            var listaObjeto = new List<object>();
            // Page numbering starts at 1, so the start index of page n is (n - 1) * 1000.
            var contPagina = 1;
            var contRegistroPorPagina = 1000;
            // The index is recomputed from contPagina after each increment rather than stepped
            // directly. With 2500 items, i takes the values 0, 1000 and 2000, adding pages of
            // 1000, 1000 and 500, and i = 3000 ends the loop. Exactly 1000 items give one page,
            // and an empty list gives an empty result. A null list throws on Count, which the
            // callers' catch blocks turn into Status false.
            for (var i = 0; i < lista.Count; i = ((contPagina - 1) * contRegistroPorPagina))
            {
                // Skip and Take are deferred LINQ queries, so no page is copied here. Each page is
                // enumerated from lista when it is serialized, so lista must not change before
                // then.
                listaObjeto.Add(lista.Skip(i).Take(contRegistroPorPagina));
                contPagina++;
            }
            // ToList copies only the outer list of pages; the pages themselves stay deferred.
            return listaObjeto.ToList();
        }
    }
}
