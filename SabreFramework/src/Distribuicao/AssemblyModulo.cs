using System;

namespace SabreFramework.Distribuicao
{
    /// <summary>
    /// An assembly a module of the application needs, and whether it is installed on the client,
    /// on the server or on both.
    /// </summary>
    [Serializable]
    public class AssemblyModulo
    {
        public AssemblyModulo(bool estaNoCliente, bool estaNoServer, string nome, string fullName)
        {
            EstaNoCliente = estaNoCliente;
            EstaNoServer = estaNoServer;
            Nome = nome;
            FullName = fullName;
        }

        public string Nome { get; set; }
        public string FullName { get; set; }
        public bool EstaNoCliente { get; set; }
        public bool EstaNoServer { get; set; }
    }
}
