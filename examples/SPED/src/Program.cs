using System;
using System.Globalization;
using System.IO;
using BRIREVAN.Enumeradores;
using BRIREVAN.Uteis;
using SabreFramework.Integracao;
using SabreFramework.Persistencia;
using SabreFramework.Seguranca.Autenticacao;
using SPED.PrototipoCriador.Criadores.DominioProblema;
using SPED.PrototipoCriador.Criadores.Fachada;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Uteis.Constates;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace ExemploSPED
{
    /// <summary>
    /// Example: what the host program does to produce the EFD ICMS/IPI and PIS/COFINS files of a month:
    /// sets the generation's context, makes each document through its creator and has its facade load
    /// the layout and fill it, then writes the files. Arguments: company code (90), month yyyy-MM
    /// (2024-03), output folder (the current one). Needs PostgreSQL with the schema and the company's
    /// data (scripts/setup.sh, then examples/SPED/dados.sql) and SABRE_CONFIG naming the folder of the
    /// database catalogue, whose connection "1" is the company's database.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            long codigoEmpresa = args.Length > 0 ? long.Parse(args[0]) : 90;
            var inicio = args.Length > 1 ? DateTime.ParseExact(args[1], "yyyy-MM", CultureInfo.InvariantCulture) : new DateTime(2024, 3, 1);
            string pasta = args.Length > 2 ? args[2] : Directory.GetCurrentDirectory();

            var conexao = new IdentificadorDadosConexao("1", "Empresa");
            new PreparadorContextoPrincipalInterop { Credencial = new Credencial("exemplo", "") }.DefinaConexaoAtiva(conexao.Identificador);

            var empresa = CriadorConceitosDominioProblema.CrieEmpresa();
            empresa.Codigo = codigoEmpresa;
            Contexto.Set(EIdentificadoresContexto.EMPRESA, empresa);
            Contexto.Set(EIdentificadoresContexto.OBJETO_SPED, CriadorConceitosDominioProblema.CrieSped());
            Contexto.Set(EIdentificadoresContexto.DATA_INICIAL, inicio);
            Contexto.Set(EIdentificadoresContexto.DATA_FINAL, inicio.AddMonths(1).AddDays(-1));
            Contexto.Set(EIdentificadoresContexto.TIPO_REMESSA, "0");
            Contexto.Set(EIdentificadoresContexto.PERFIL, "A");
            Contexto.Set(EIdentificadoresContexto.CNX_MATRIZ, conexao);
            Contexto.Set(EIdentificadoresContexto.REGIME, ERegimeIncidencia.REGIME_LUCRO_REAL);
            Contexto.Set(EIdentificadoresContexto.VERSAO, "2");
            Contexto.Set(EIdentificadoresContexto.NATUREZA, "0");
            Contexto.Set(EIdentificadoresContexto.GERAR_INVENTARIO, 0);
            Contexto.Set(EIdentificadoresContexto.GERAR_CONTABILIDADE, 0);
            Contexto.Set(EIdentificadoresContexto.RAMO_ATIVIDADE, ERamoAtividade.OUTROS);

            Contexto.Set(EIdentificadoresContexto.TIPO_SPED, ETipoDocumento.ICMSIPI);
            IDocumentoSPED icms = FabricaDeConceitosSPED.CrieSPEDFiscal();
            var fachadaICMS = CriadorFachadaSPED.CrieFachadaSPEDFiscal(EnumeradorTipoDocumento.SPED_FISCAL_ICMS);
            fachadaICMS.CarregarLayout(LayoutsDocumentos.SPED_FISCAL_ICMS, icms);
            fachadaICMS.PopularDados(icms);
            Grave(icms, Path.Combine(pasta, "EFD-ICMS-IPI-" + inicio.ToString("yyyyMM") + ".txt"));

            Contexto.Set(EIdentificadoresContexto.TIPO_SPED, ETipoDocumento.PISCOFINS);
            IDocumentoSPED pisCofins = FabricaDeConceitosSPED.CrieSPEDPisCofins();
            var fachadaPis = CriadorFachadaSPED.CrieFachadaSPEDFiscalPis();
            fachadaPis.CarregarLayout(LayoutsDocumentos.SPED_FISCAL_PISCOFINS, pisCofins);
            fachadaPis.PopularDados(pisCofins);
            Grave(pisCofins, Path.Combine(pasta, "EFD-PIS-COFINS-" + inicio.ToString("yyyyMM") + ".txt"));
        }

        private static void Grave(IDocumentoSPED documento, string arquivo)
        {
            documento.Grave(arquivo);
            Console.WriteLine(arquivo + ": " + File.ReadAllLines(arquivo).Length + " linhas");
        }
    }
}
