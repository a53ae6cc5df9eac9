/*
 * Four string settings for a mail proxy; Porta is text, so callers convert it to a number if they
 * need one.
 */
namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfigProxyEmail
    {
        string Host { get; set; }
        string Porta { get; set; }
        string Usuario { get; set; }
        string Senha { get; set; }
    }
}
