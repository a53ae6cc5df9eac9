/*
 * Builds the SPED test data and generates files the way the host program does. Prepare resets the
 * database, runs dados.sql and sets company 90's state. GereArquivo fills the shared Contexto for
 * March 2024 and creates an ICMS/IPI or PIS/COFINS document with its facade. It loads the layout
 * and fills it, writes the file to a temp path and returns its lines. Registros filters those
 * lines by record code. Prepare must run before GereArquivo, because the facade reads the rows it
 * inserts.
 */
using System;
using System.IO;
using System.Linq;
using BRIREVAN.Enumeradores;
using BRIREVAN.Uteis;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SPED.PrototipoCriador.Criadores.DominioProblema;
using SPED.PrototipoCriador.Criadores.Fachada;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Uteis.Constates;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using Testes.Comum;

namespace SPED.Tests
{
    /// <summary>
    /// Company 90 with a customer, a supplier, two products, an entry and an exit invoice in March 2024
    /// (the example's ERP rows, examples/SPED/dados.sql, with the company in the given state), and the
    /// generation of a file as the host program does it: the context, the document from its creator,
    /// the facade loading the layout and filling it.
    /// </summary>
    public static class DadosSPED
    {
        public const long Empresa = 90;

        public static void Prepare(string uf)
        {
            BancoDeTeste.Prepare();
            // dados.sql is read from the folder of the test assembly.
            using (var comando = new Comando(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(DadosSPED).Assembly.Location), "dados.sql"))))
                comando.Execute();
            // Only the state changes between runs, applied after the script has inserted company
            // 90.
            using (var comando = new Comando("UPDATE empresas SET uf = @uf WHERE codigo = @codigo"))
                comando.AdicioneParametro("uf", uf).AdicioneParametro("codigo", Empresa).Execute();
        }

        /// <summary>Generates the file of March 2024 for company 90 and gives its lines.</summary>
        public static string[] GereArquivo(ETipoDocumento tipo)
        {
            var empresa = CriadorConceitosDominioProblema.CrieEmpresa();
            empresa.Codigo = Empresa;
            var sped = CriadorConceitosDominioProblema.CrieSped();
            // All of these values go into the static Contexto that the facade reads, so they must
            // be set before CarregarLayout and PopularDados.
            Contexto.Set(EIdentificadoresContexto.DATA_INICIAL, new DateTime(2024, 3, 1));
            Contexto.Set(EIdentificadoresContexto.DATA_FINAL, new DateTime(2024, 3, 31));
            Contexto.Set(EIdentificadoresContexto.TIPO_REMESSA, "0");
            Contexto.Set(EIdentificadoresContexto.PERFIL, "A");
            Contexto.Set(EIdentificadoresContexto.OBJETO_SPED, sped);
            Contexto.Set(EIdentificadoresContexto.TIPO_SPED, tipo);
            Contexto.Set(EIdentificadoresContexto.EMPRESA, empresa);
            Contexto.Set(EIdentificadoresContexto.CNX_MATRIZ, new IdentificadorDadosConexao("1", "Empresa de teste"));
            Contexto.Set(EIdentificadoresContexto.REGIME, ERegimeIncidencia.REGIME_LUCRO_REAL);
            Contexto.Set(EIdentificadoresContexto.VERSAO, "2");
            Contexto.Set(EIdentificadoresContexto.NATUREZA, "0");
            Contexto.Set(EIdentificadoresContexto.GERAR_INVENTARIO, 0);
            Contexto.Set(EIdentificadoresContexto.GERAR_CONTABILIDADE, 0);
            Contexto.Set(EIdentificadoresContexto.RAMO_ATIVIDADE, ERamoAtividade.OUTROS);

            // ICMSIPI selects the fiscal document, facade and layout. Any other type gets the
            // PIS/COFINS ones.
            bool icms = tipo.Equals(ETipoDocumento.ICMSIPI);
            IDocumentoSPED documento = icms ? (IDocumentoSPED)FabricaDeConceitosSPED.CrieSPEDFiscal() : FabricaDeConceitosSPED.CrieSPEDPisCofins();
            var fachada = icms ? CriadorFachadaSPED.CrieFachadaSPEDFiscal(EnumeradorTipoDocumento.SPED_FISCAL_ICMS) : CriadorFachadaSPED.CrieFachadaSPEDFiscalPis();
            fachada.CarregarLayout(icms ? LayoutsDocumentos.SPED_FISCAL_ICMS : LayoutsDocumentos.SPED_FISCAL_PISCOFINS, documento);
            fachada.PopularDados(documento);

            var arquivo = Path.Combine(Path.GetTempPath(), "sped-" + Guid.NewGuid().ToString("N") + ".txt");
            documento.Grave(arquivo);
            // The file is read back as ISO-8859-1 and then deleted, so only its lines leave this
            // method.
            var linhas = File.ReadAllLines(arquivo, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            File.Delete(arquivo);
            return linhas;
        }

        public static string[] Registros(this string[] linhas, string registro)
        {
            // Lines are pipe-delimited, so "|0000|" matches record 0000 alone and not 0001.
            return linhas.Where(l => l.StartsWith("|" + registro + "|")).ToArray();
        }
    }
}
