// Stand-in for the tax authority's NF-e web services (SEFAZ): not the real service. Run it with
// the port to listen on (127.0.0.1 only); it answers until the process is stopped.
using System;
using System.Threading;

namespace SefazStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8089;
            using (new ServidorSefaz(porta))
            {
                Console.WriteLine("Stand-in da SEFAZ em http://127.0.0.1:" + porta + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
