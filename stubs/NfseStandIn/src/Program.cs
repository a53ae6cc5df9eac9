// Stand-in for the municipality's NFS-e web service: not the real service. Run it with the port to
// listen on (127.0.0.1 only); it answers until the process is stopped.
using System;
using System.Threading;

namespace NfseStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8090;
            using (new ServidorNfse(porta))
            {
                Console.WriteLine("Stand-in do web service de NFS-e em http://127.0.0.1:" + porta + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
