using System;
using SabreFramework.Seguranca.Interfaces;

namespace ForcaDeVendas.DominioProblema.Entidades
{
    /// <summary>A seller (an ERP employee marked as seller) with the login of its definition in the middleware.</summary>
    [Serializable]
    public class Vendedor : ICredencial
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public long CodigoEmpresa { get; set; }
        public long CodigoSupervisor { get; set; }
        public Empresa Empresa { get; set; }
    }
}
