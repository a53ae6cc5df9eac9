// Stand-in for Debian's xsp4 (mono-xsp4 4.2): not xsp. That xsp4 cannot start on Debian's Mono 6.8,
// whose Mono.Security no longer has the old TLS types its server classes are built on. This one
// serves one ASP.NET application folder through System.Web's hosting API, plain HTTP, on a
// loopback address only, with xsp4's options: --address, --port, --root. Its own assembly must
// sit in the application's bin/ folder (the ASP.NET domain loads it from there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string endereco = "127.0.0.1", raiz = Directory.GetCurrentDirectory();
            int porta = 8080;
            // Options are read in pairs and any unrecognised pair is skipped, so a last option
            // with no value after it is dropped; xsp4 itself accepts many more options, such as
            // --https and --nonstop.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--address") endereco = args[i + 1];
                else if (args[i] == "--port") porta = int.Parse(args[i + 1]);
                else if (args[i] == "--root") raiz = Path.GetFullPath(args[i + 1]);
            }
            // A non-loopback address ends the program with exit code 1, while xsp4 binds whatever
            // address it is given.
            if (!IPAddress.IsLoopback(IPAddress.Parse(endereco)))
            {
                Console.Error.WriteLine("Only loopback addresses are served.");
                return 1;
            }

            var hospedeiro = (Hospedeiro)ApplicationHost.CreateApplicationHost(typeof(Hospedeiro), "/", raiz);
            hospedeiro.Inicie(endereco, porta);
            Console.WriteLine("Listening on address: " + endereco + " port: " + porta + " root: " + raiz);
            // Runs until the process is killed; xsp4 instead stops when Return is pressed, unless
            // --nonstop is given.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>Lives in the application's domain: takes each request from the listener to ASP.NET.</summary>
    public class Hospedeiro : MarshalByRefObject
    {
        private HttpListener ouvinte;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Inicie(string endereco, int porta)
        {
            ouvinte = new HttpListener();
            ouvinte.Prefixes.Add("http://" + endereco + ":" + porta + "/");
            ouvinte.Start();
            new Thread(() =>
            {
                while (ouvinte.IsListening)
                {
                    var contexto = ouvinte.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => new Requisicao(contexto).Processe());
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>One HTTP request as ASP.NET sees it; the response is kept and sent at its end.</summary>
    public class Requisicao : HttpWorkerRequest
    {
        private readonly HttpListenerContext contexto;
        private readonly byte[] corpo;
        private readonly string caminhoArquivo, informacaoCaminho;
        private readonly MemoryStream resposta = new MemoryStream();
        private readonly List<KeyValuePair<string, string>> cabecalhos = new List<KeyValuePair<string, string>>();
        private readonly ManualResetEvent fim = new ManualResetEvent(false);
        private int status = 200;
        private string descricaoStatus = "OK";

        public Requisicao(HttpListenerContext contexto)
        {
            this.contexto = contexto;
            using (var memoria = new MemoryStream())
            {
                contexto.Request.InputStream.CopyTo(memoria);
                corpo = memoria.ToArray();
            }
            // The path up to the first segment with a dot names the file; the rest is PathInfo (/X.asmx/Metodo).
            var caminho = contexto.Request.Url.AbsolutePath;
            var segmentos = caminho.Split('/');
            var indice = Array.FindIndex(segmentos, s => s.Contains("."));
            caminhoArquivo = indice < 0 ? caminho : string.Join("/", segmentos.Take(indice + 1));
            informacaoCaminho = indice < 0 ? string.Empty : caminho.Substring(caminhoArquivo.Length);
        }

        public void Processe()
        {
            HttpRuntime.ProcessRequest(this);
            fim.WaitOne();
            var r = contexto.Response;
            r.StatusCode = status;
            r.StatusDescription = descricaoStatus;
            foreach (var c in cabecalhos.Where(c => !new[] { "Content-Length", "Transfer-Encoding", "Connection", "Keep-Alive" }.Contains(c.Key, StringComparer.OrdinalIgnoreCase)))
                r.Headers.Add(c.Key, c.Value);
            r.ContentLength64 = resposta.Length;
            resposta.WriteTo(r.OutputStream);
            r.Close();
        }

        public override string GetUriPath() { return contexto.Request.Url.AbsolutePath; }
        public override string GetFilePath() { return caminhoArquivo; }
        public override string GetPathInfo() { return informacaoCaminho; }
        public override string GetQueryString() { return contexto.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return contexto.Request.RawUrl; }
        public override string GetHttpVerbName() { return contexto.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + contexto.Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return contexto.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return contexto.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return contexto.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return contexto.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return contexto.Request.Url.Host; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePathTranslated() { return MapPath(caminhoArquivo); }

        public override string MapPath(string virtualPath)
        {
            var relativo = (virtualPath ?? string.Empty).TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(HttpRuntime.AppDomainAppPath, relativo);
        }

        public override string GetKnownRequestHeader(int index)
        {
            return contexto.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return contexto.Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0)
                .Select(k => new[] { k, contexto.Request.Headers[k] }).ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return corpo; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            status = statusCode;
            descricaoStatus = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            cabecalhos.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            cabecalhos.Add(new KeyValuePair<string, string>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length) { resposta.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var arquivo = File.OpenRead(filename))
            {
                arquivo.Seek(offset, SeekOrigin.Begin);
                var dados = new byte[length];
                var lidos = arquivo.Read(dados, 0, dados.Length);
                resposta.Write(dados, 0, lidos);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Flushing does nothing here, so nothing reaches the client before EndOfRequest: the whole
        /// response is buffered in resposta and sent by Processe, whereas xsp4 writes output as
        /// ASP.NET flushes it.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { fim.Set(); }
    }
}
