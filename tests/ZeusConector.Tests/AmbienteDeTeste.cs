using System;
using System.Collections.Generic;
using System.IO;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.Interfaces;
using ExemploZeusConector;
using Exemplos.Comum;
using ZeusConector;

namespace ZeusConector.Tests
{
    /// <summary>
    /// The machine as the example prepares it, in a folder of its own, with the tax authority's stand-in
    /// and the SMTP server on free loopback ports. Every dialog the connector opens is recorded and closed, so a test that
    /// expects none fails instead of waiting for a click.
    /// </summary>
    public class AmbienteDeTeste : IDisposable
    {
        public readonly AmbienteZeus Ambiente;
        public readonly ConfiguracaoDFe Configuracao;
        public readonly ConectorZeusDFe Conector = new ConectorZeusDFe();
        public List<string> Dialogos => vigia.Dialogos;
        readonly VigiaDeDialogos vigia = new VigiaDeDialogos();
        int numero;

        public AmbienteDeTeste()
        {
            Ambiente = new AmbienteZeus(Path.Combine(Path.GetTempPath(), "zeus-testes-" + Guid.NewGuid().ToString("N")));
            Configuracao = Host.Configuracao(Ambiente.Certificado.SerialNumber);
        }

        /// <summary>The next document number of this run.</summary>
        public int Numero() { return ++numero; }

        /// <summary>An NF-e to the customer, authorised by the stand-in.</summary>
        public IRetornoDocumentoFiscal NFeAutorizada()
        {
            return Conector.GeraNFe(Host.Emissao(Host.Venda(55, Numero()), Configuracao));
        }

        public void Dispose()
        {
            vigia.Dispose();
            Ambiente.Dispose();
            Directory.Delete(Ambiente.Pasta, true);
        }
    }
}
