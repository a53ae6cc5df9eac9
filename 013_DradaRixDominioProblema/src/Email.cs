/*
 * Outgoing message with a subject, a body, visible and blind recipients, and attachment paths.
 * Each Adicionar method creates its list on first use, so callers can add items without preparing
 * the lists. The lists themselves stay null until something is added or assigned.
 */
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.DominioProblema
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IEmail))]
    public class Email : IEmail
    {
        public string Assunto { get; set; }

        public string Mensagem { get; set; }

        public List<string> Destinatarios { get; set; }

        public List<string> DestinatariosOcultos { get; set; }

        public List<string> EnderecoAnexos { get; set; }

        /// <summary>
        /// Appends the value as given, with no check for duplicates, blanks or null; the two
        /// methods below follow the same rule.
        /// </summary>
        public void AdicionarDestinatario(string destinatario)
        {
            if (Destinatarios == null)
            {
                Destinatarios = new List<string>();
            }
            Destinatarios.Add(destinatario);
        }

        public void AdicionarDestinatarioOculto(string destinatario)
        {
            if (DestinatariosOcultos == null)
            {
                DestinatariosOcultos = new List<string>();
            }
            DestinatariosOcultos.Add(destinatario);
        }

        public void AdicionarEnderecoAnexo(string enderecoAnexo)
        {
            if (EnderecoAnexos == null)
            {
                EnderecoAnexos = new List<string>();
            }
            EnderecoAnexos.Add(enderecoAnexo);
        }
    }
}
