/*
 * Runs a TCP listener that answers each accepted connection by sending the bytes of a json.zip
 * file from a temp folder and then closing that connection. StartServer binds to the address and
 * port from app settings and starts an accept loop. StartAccept issues AcceptAsync;
 * AcceptCompleted sends the file and re-arms the same SocketAsyncEventArgs. The loop runs until
 * StopServer closes the listener and the pending accept ends with OperationAborted.
 */
using SabreFramework.Utilitarios;
using ForcaDeVendasWS.DominioProblema.Uteis;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ForcaDeVendasWS
{
    internal class WsSocket
    {
        static object objSocketLock = new object();
        /// <summary>
        /// Each read creates the folder if it is missing and loads the whole file, so every
        /// connection gets the current content; a read failure is logged and rethrown.
        /// </summary>
        private byte[] _buffer
        {
            get
            {
                try
                {
                    var path = System.IO.Path.GetTempPath() + Constantes.ChaveAutenticacao + "\\";
                    if (!System.IO.Directory.Exists(path))
                    { System.IO.Directory.CreateDirectory(path); }
                    return System.IO.File.ReadAllBytes(System.IO.Path.Combine(path, "json.zip"));
                }
                catch (Exception ex)
                {
                    UtilitarioLogger.EscrevaLogErro("Falha ao ler o arquivo json.zip. Erro: " + ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                    throw;
                }
            }
        }

        private Socket _sock;

        public void StartServer()
        {
            try
            {
                // The lock is static, so StartServer calls on any instance bind one at a time.
                lock (objSocketLock)
                {
                    // EnderecoSocket must parse as an IP address and PortaSocket as an integer;
                    // otherwise the general catch wraps the error.
                    IPEndPoint ie = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["EnderecoSocket"]), int.Parse(System.Configuration.ConfigurationManager.AppSettings["PortaSocket"]));
                    _sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
                    _sock.Bind(ie);
                    _sock.Listen(100);
                    StartAccept(null);
                }
            }
            catch (SocketException ex_Socket)
            {
                // Socket errors, such as a port already bound, are logged and swallowed, so
                // StartServer returns without a listener running.
                UtilitarioLogger.EscrevaLogErro("Socket já está aberto", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
            catch (Exception ex)
            {
                UtilitarioLogger.EscrevaLogErro("Problema ao iniciar SocketServer, devido a: " + ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                throw new Exception("Problema ao iniciar SocketServer", ex);
            }
        }

        public void StopServer()
        {
            try
            {
                // Closing the listener makes the pending accept complete with OperationAborted,
                // which ends the loop.
                _sock.Close();
            }
            catch (Exception ex)
            {
                UtilitarioLogger.EscrevaLogErro("Falha ao parar o socket. Erro: " + ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                throw;
            }
        }

        void StartAccept(SocketAsyncEventArgs socketEvent)
        {
            if (socketEvent == null)
            {
                socketEvent = new SocketAsyncEventArgs();
                socketEvent.Completed += new EventHandler<SocketAsyncEventArgs>(AcceptCompleted);
            }
            else
            {
                // A reused SocketAsyncEventArgs must have AcceptSocket cleared before AcceptAsync,
                // or the call fails.
                socketEvent.AcceptSocket = null;
            }
            bool willRaiseEvent = _sock.AcceptAsync(socketEvent);
            // False means the accept finished synchronously and Completed will not fire, so the
            // handler is called directly.
            if (!willRaiseEvent)
            {
                AcceptCompleted(this, socketEvent);
            }
        }

        void AcceptCompleted(object sender, SocketAsyncEventArgs socketEvent)
        {
            if (socketEvent.SocketError == SocketError.OperationAborted)
                return;
            if (socketEvent.SocketError == SocketError.Success && socketEvent.AcceptSocket != null)
                SendData(socketEvent);
            // The same event args are re-armed after every outcome except an abort, keeping one
            // accept outstanding at a time.
            StartAccept(socketEvent);
        }

        void SendData(SocketAsyncEventArgs socketEvent)
        {
            Socket s = socketEvent.AcceptSocket;
            try
            {
                // Send runs synchronously on the accept path, so the next accept is issued only
                // after this transfer finishes.
                s.Send(_buffer);
                s.Close();
            }
            catch (SocketException ex)
            {
                UtilitarioLogger.EscrevaLogErro(string.Format("Arquivo: json.zip não foi enviado. Código do erro {0}. Mensagem de erro: {1}. ", ex.ErrorCode, ex.Message), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
            catch (Exception ex)
            {
                UtilitarioLogger.EscrevaLogErro("Arquivo: json.zip não foi enviado. Mensagem de erro: " + ex.Message, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                s.Close();
            }
        }

        /// <summary>
        /// Retorna o tamanho do arquivo em bytes, método utilizado pela mobilidade
        /// </summary>
        /// <returns></returns>
        public int ObtenhaTamanhoArquivo()
        {
            // Reads the whole file just to report its length in bytes.
            return _buffer.Length;
        }
    }    
}
