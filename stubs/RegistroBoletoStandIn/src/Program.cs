// Stand-in for the bank's online boleto registration service: not the real service. Run it with the
// port to listen on (127.0.0.1 only); it answers until the process is stopped.
using System;
using System.Threading;

namespace RegistroBoletoStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 ? int.Parse(args[0]) : 8095;
            using (new ServidorRegistroBoleto(porta))
            {
                Console.WriteLine("Stand-in do registro online de boletos em http://127.0.0.1:" + porta + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
