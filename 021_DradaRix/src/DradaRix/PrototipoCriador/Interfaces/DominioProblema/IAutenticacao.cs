using System.Collections.Generic;
using SabreFramework.Seguranca.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>The logged company and credential; checks a password against the legacy system's.</summary>
    public interface IAutenticacao
    {
        IEmpresa Empresa { get; set; }
        ICredencial Credencial { get; set; }
        bool AutenticacaoLegada(ICredencial credencial, string senha);
    }

    /// <summary>An e-mail to send: subject, message, recipients and attachments.</summary>
    public interface IEmail
    {
        string Assunto { get; set; }
        string Mensagem { get; set; }
        List<string> Destinatarios { get; set; }
        List<string> DestinatariosOcultos { get; set; }
        List<string> EnderecoAnexos { get; set; }
        void AdicionarDestinatario(string destinatario);
        void AdicionarDestinatarioOculto(string destinatario);
        void AdicionarEnderecoAnexo(string enderecoAnexo);
    }

    /// <summary>Creator of the company for hosts that need an instance (interop).</summary>
    public interface ICriadorConceitosEmpresa
    {
        IEmpresa CrieEmpresaInterop();
    }
}
