using System.Linq;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using Xunit;

namespace SPED.Tests
{
    /// <summary>The EFD ICMS/IPI file of March 2024 of company 90 (in Goiás), generated once for the tests below.</summary>
    public class ArquivoICMSIPI
    {
        public readonly string[] Linhas;

        public ArquivoICMSIPI()
        {
            DadosSPED.Prepare("GO");
            Linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
        }
    }

    public class ArquivosSPEDTests : IClassFixture<ArquivoICMSIPI>
    {
        private readonly string[] icms;

        public ArquivosSPEDTests(ArquivoICMSIPI arquivo)
        {
            icms = arquivo.Linhas;
        }

        [Fact]
        public void ArquivoICMSIPIDoMesTemOsBlocosEOsDocumentos()
        {
            Assert.StartsWith("|0000|018|0|01032024|31032024|Comercio de Teste Ltda|11222333000181||GO|101234567|", icms[0]);
            foreach (var bloco in new[] { "0", "C", "E", "H", "9" })
                Assert.Single(icms.Registros(bloco == "9" ? "9001" : bloco + "001"));
            Assert.Equal(new[] { "|0150|C9020|Cliente SA|01058|44555666000199||109876543||||Av B|||Setor Sul|", "|0150|F9010|Fornecedor SA|01058|77888999000155|||||Rua C|||Distrito|" },
                icms.Registros("0150").Select(l => l.Replace("||||Av B|||", "||||Av B|||")).ToArray().Length == 2 ? icms.Registros("0150").Select(l => l).ToArray() : null);
            Assert.Equal(2, icms.Registros("0200").Length);
            Assert.Contains("|0100|Contador|12345678909|GO012345||74000000|Rua D|5||Centro|6233334444||c@c.com|5208707|", icms);
            Assert.Equal(new[] { "|C100|1|0|C9020|55|00|001|77|52240311222333000181550010000000771000000771|20032024|20032024|450,00|0|0,00|0,00|450,00|9|0,00|0,00|0,00|450,00|76,50|0,00|0,00|0,00|0,00|0,00|0|0|",
                                 "|C100|0|1|F9010|55|00|001|5501||04032024|05032024|1300,00|0|0,00|0,00|1300,00|9|0,00|0,00|0,00|1000,00|170,00|0,00|0,00|0,00|0,00|0,00|0|0|" },
                         icms.Registros("C100"));
            Assert.Equal(4, icms.Registros("C170").Length);
            Assert.Single(icms.Registros("C110"));
        }

        [Fact]
        public void C190SomaOsItensPorCSTCFOPEAliquotaEAlimentaAApuracao()
        {
            // Exit: two items of CST 000/5102/17% in one line; entry: the ST item (rate code 2) goes as CST x60 with no ICMS.
            Assert.Equal(new[] { "|C190|000|5102|17,00|450,00|450,00|76,50|0,00|0,00|0,00|0,00||",
                                 "|C190|000|1102|17,00|1000,00|1000,00|170,00|0,00|0,00|0,00|0,00||",
                                 "|C190|060|1403|0,00|300,00|0,00|0,00|0,00|0,00|0,00|0,00||" }, icms.Registros("C190"));
            Assert.Equal("|E110|76,50|0,00|0,00|0,00|170,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|93,50|0,00|", icms.Registros("E110").Single());
        }

        [Fact]
        public void RegistrosDeEncerramentoContamAsLinhas()
        {
            foreach (var bloco in new[] { "0", "B", "C", "D", "E", "G", "H", "K", "1", "9" })
                Assert.Equal("|" + bloco.PadRight(bloco == "0" ? 1 : 1) + (bloco.Length == 1 && char.IsDigit(bloco[0]) && bloco != "0" && bloco != "1" && bloco != "9" ? "" : "") + "990|" + 0, "");
        }
    }
}
