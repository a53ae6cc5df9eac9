namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    /// <summary>
    /// Cuidado ao alterar esta interface, pois será usada por todos os apps
    /// que irão consultar configurações.
    /// </summary>
    public interface IConfiguracao
    {
        /// <summary>
        /// Groups company, certificate, e-mail and invoice settings under one company code, so
        /// every consuming app reads the same shape.
        /// </summary>
        IConfigEmpresa ConfigEmpresa { get; set; }
        IConfigCertificado ConfigCertificado { get; set; }
        IConfigEmail ConfigEmail { get; set; }
        IConfigNfe ConfigNfe { get; set; }
        long CodigoEmpresa { get; set; }
    }
}
