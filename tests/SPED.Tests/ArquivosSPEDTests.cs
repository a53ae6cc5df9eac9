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
        public void ArquivoICMSIPIDoMes()
        {
            Assert.Equal("|0000|018|0|01032024|31032024|Comercio de Teste Ltda|11222333000181||GO|101234567|5208707|||A|1|", icms[0]);
            Assert.Equal(new[] { "0", "B", "C", "D", "E", "G", "H", "K", "1", "9" }, icms.Where(l => l.Substring(2, 3) == "001").Select(l => l.Substring(1, 1)).ToArray());
            Assert.Equal("|0100|Contador|12345678909|GO012345||74000000|Rua D|5||Centro|6233334444||c@c.com|5208707|", icms.Registros("0100").Single());
            Assert.Equal(new[] { "|0150|C9020|Cliente SA|01058|44555666000199||109876543|5208707||Av B|||Setor Sul|", "|0150|F9010|Fornecedor SA|01058|77888999000155|||||Rua C|||Distrito|" }, icms.Registros("0150"));
            Assert.Equal(new[] { "|0200|SPED-1|Monitor|||UN|00|85285200||||||", "|0200|SPED-2|Cabo|||KG|00|85444200||||||" }, icms.Registros("0200"));
            Assert.Equal(new[] { "|C100|1|0|C9020|55|00|001|77|52240311222333000181550010000000771000000771|20032024|20032024|450,00|0|0,00|0,00|450,00|9|0,00|0,00|0,00|450,00|76,50|0,00|0,00|0,00|0,00|0,00|0,00|0,00|",
                                 "|C100|0|1|F9010|55|00|001|5501||04032024|05032024|1300,00|0|0,00|0,00|1300,00|9|0,00|0,00|0,00|1000,00|170,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|" }, icms.Registros("C100"));
            Assert.Equal("|C110|S1|Pedido 123|", icms.Registros("C110").Single());
            Assert.Equal(4, icms.Registros("C170").Length);
            Assert.Equal("|H001|1|", icms.Registros("H001").Single());
        }

        [Fact]
        public void ArquivoPisCofinsDoMes()
        {
            DadosSPED.Prepare("GO");
            var pis = DadosSPED.GereArquivo(ETipoDocumento.PISCOFINS);

            Assert.StartsWith("|0000|006|0|01032024|31032024|Comercio de Teste Ltda|", pis[0]);
            Assert.Equal(new[] { "0", "C", "D", "9" }, pis.Where(l => l.Substring(2, 3) == "001").Select(l => l.Substring(1, 1)).ToArray());
            Assert.Equal(icms.Registros("C100"), pis.Registros("C100"));
            Assert.Equal(4, pis.Registros("C170").Length);
            Assert.Equal("|9999|" + pis.Length + "|", pis.Last());
        }

        [Fact]
        public void C190SomaOsItensPorCSTCFOPEAliquotaEAlimentaAApuracao()
        {
            // The exit's two items (000, 5102, 17%) make one line; the entry's item with rate code 2 (ICMS
            // withheld before) goes as CST x60 without ICMS. Exits are the debits of E110, entries its credits.
            Assert.Equal(new[] { "|C190|000|5102|17,00|450,00|450,00|76,50|0,00|0,00|0,00|0,00||",
                                 "|C190|000|1102|17,00|1000,00|1000,00|170,00|0,00|0,00|0,00|0,00||",
                                 "|C190|060|1403|0,00|300,00|0,00|0,00|0,00|0,00|0,00|0,00||" }, icms.Registros("C190"));
            Assert.Equal("|E110|76,50|0,00|0,00|0,00|170,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|93,50|0,00|", icms.Registros("E110").Single());
        }

        [Fact]
        public void RegistrosDeEncerramentoContamAsLinhas()
        {
            // 9900: one line per record with its number of lines (9900, 9990 and 9999 included).
            var contagem = icms.GroupBy(l => l.Split('|')[1]).Select(g => g.Key + "|" + g.Count()).OrderBy(c => c).ToArray();
            Assert.Equal(contagem, icms.Registros("9900").Select(l => l.Substring(6, l.Length - 7)).OrderBy(c => c).ToArray());
            // X990: the lines of its block, itself (and for block 9, 9999) included; 9999 counts every line.
            foreach (var bloco in icms.Select(l => l[1]).Distinct())
                Assert.Equal(icms.Count(l => l[1] == bloco), int.Parse(icms.Registros(bloco + "990").Single().Split('|')[2]));
            Assert.Equal("|9999|" + icms.Length + "|", icms.Last());
        }

        [Fact]
        public void BlocoBSoComDadosNoDistritoFederal()
        {
            Assert.Equal(new[] { "|B001|1|", "|B990|2|" }, icms.Where(l => l.StartsWith("|B")).ToArray());

            DadosSPED.Prepare("DF");
            var df = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
            Assert.Equal("|B001|0|", df.Registros("B001").Single());
            Assert.Equal("|B470|" + string.Concat(Enumerable.Repeat("0,00|", 14)) + "|", df.Registros("B470").Single());
            Assert.Equal("|B990|4|", df.Registros("B990").Single());
        }
    }
}
