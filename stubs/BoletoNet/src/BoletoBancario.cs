// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): the printable slip, written as a PDF (one A4 page per slip,
// base-14 Helvetica, the barcode drawn as Interleaved 2 of 5 bars): payer's receipt (with the
// statement items when ExibirDemonstrativo), delivery receipt (when MostrarComprovanteEntrega)
// and the compensation form with the digitable line, the fields, the instructions (the slip's
// own unless OcultarInstrucoes; the statement items and the payer's texts always) and the barcode.
// FormatoCarne and the list call's layout arguments change nothing here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BoletoNet
{
    public class BoletoBancario
    {
        private static readonly CultureInfo Brasil = new CultureInfo("pt-BR");

        public short CodigoBanco { get; set; }
        public Boleto Boleto { get; set; }
        public bool MostrarEnderecoCedente { get; set; }
        public bool MostrarComprovanteEntrega { get; set; }
        public bool ExibirDemonstrativo { get; set; }
        public bool FormatoCarne { get; set; }
        public bool OcultarInstrucoes { get; set; }

        /// <summary>
        /// linhaDigitavelComoImagem is ignored in this stub, so the digitable line is always
        /// written as PDF text, whereas BoletoNet renders that line as an image when the flag is
        /// true.
        /// </summary>
        public byte[] MontaBytesPDF(bool linhaDigitavelComoImagem) => Documento(new[] { Pagina() });

        public byte[] MontaBytesListaBoletosPDF(List<BoletoBancario> boletos, string texto1, string texto2, string texto3, bool opcao1, bool opcao2, int formatoCarne, int escala)
            => Documento(boletos.Select(b => b.Pagina()).ToList());

        private string Pagina()
        {
            Boleto.Valida();
            var b = Boleto;
            var c = new StringBuilder();
            var (nn, dv) = b.Banco.NossoNumero(b);
            string nossoNumero = nn + (dv == "" ? "" : "-" + dv), valor = b.ValorBoleto.ToString("N2", Brasil), vencimento = b.DataVencimento.ToString("dd/MM/yyyy");
            string agenciaCodigo = b.Cedente.ContaBancaria.Agencia + "/" + b.Cedente.Codigo;
            string beneficiario = b.Cedente.Nome + " - " + b.Cedente.CPFCNPJ + (MostrarEnderecoCedente ? " - " + Endereco(b.Cedente.Endereco) : "");
            string pagador = b.Sacado.Nome + " - " + b.Sacado.CPFCNPJ;
            var demonstrativo = b.Demonstrativos.SelectMany(g => g.Itens).Select(i => $"{i.Descricao} {i.Referencia} {(i.Valor != 0 ? i.Valor.ToString("N2", Brasil) : "")}".Trim()).ToList();

            // Recibo do pagador
            Cabecalho(c, b, 800, "Recibo do Pagador");
            double y = Campos(c, 770, new[] { ("Beneficiário", beneficiario, 280.0), ("Agência/Código do Beneficiário", agenciaCodigo, 120.0), ("Vencimento", vencimento, 115.0) });
            y = Campos(c, y, new[] { ("Pagador", pagador, 200.0), ("Nosso Número", nossoNumero, 100.0), ("Nº do Documento", b.NumeroDocumento, 100.0), ("Valor do Documento", valor, 115.0) });
            if (ExibirDemonstrativo)
                foreach (string item in demonstrativo.Take(8))
                    Texto(c, 42, y -= 11, 8, false, item);

            if (MostrarComprovanteEntrega)
            {
                Cabecalho(c, b, 600, "Comprovante de Entrega");
                y = Campos(c, 570, new[] { ("Beneficiário", b.Cedente.Nome, 220.0), ("Nosso Número", nossoNumero, 100.0), ("Vencimento", vencimento, 80.0), ("Valor", valor, 115.0) });
                y = Campos(c, y, new[] { ("Pagador", pagador, 290.0), ("Data de Recebimento", "____/____/______", 100.0), ("Assinatura", "", 125.0) });
            }

            // Ficha de compensação
            Cabecalho(c, b, 440, "");
            y = Campos(c, 410, new[] { ("Local de Pagamento", b.LocalPagamento, 400.0), ("Vencimento", vencimento, 115.0) });
            y = Campos(c, y, new[] { ("Beneficiário", beneficiario, 400.0), ("Agência/Código do Beneficiário", agenciaCodigo, 115.0) });
            y = Campos(c, y, new[] { ("Data do Documento", b.DataDocumento.ToString("dd/MM/yyyy"), 90.0), ("Nº do Documento", b.NumeroDocumento, 110.0), ("Espécie Doc.", b.EspecieDocumento?.Codigo, 60.0),
                ("Aceite", b.Aceite, 50.0), ("Data Processamento", b.DataProcessamento.ToString("dd/MM/yyyy"), 90.0), ("Nosso Número", nossoNumero, 115.0) });
            y = Campos(c, y, new[] { ("Uso do Banco", "", 90.0), ("Carteira", b.Carteira + (string.IsNullOrEmpty(b.VariacaoCarteira) ? "" : "/" + b.VariacaoCarteira), 110.0),
                ("Espécie", "R$", 60.0), ("Quantidade", "", 50.0), ("Valor", "", 90.0), ("(=) Valor do Documento", valor, 115.0) });
            double topo = y;
            foreach (string rotulo in new[] { "(-) Desconto/Abatimento", "(-) Outras Deduções", "(+) Mora/Multa", "(+) Outros Acréscimos", "(=) Valor Cobrado" })
                y = Campos(c, y, new[] { (rotulo, "", 115.0) }, 440);
            Caixa(c, 40, y, 400, topo - y);
            Texto(c, 42, topo - 8, 6, false, "Instruções (texto de responsabilidade do beneficiário)");
            var instrucoes = (OcultarInstrucoes ? Enumerable.Empty<string>() : b.Instrucoes.Select(i => i.Descricao))
                .Concat(demonstrativo).Concat(b.Sacado.Instrucoes.SelectMany(i => (i.Descricao ?? "").Split(new[] { "<br>" }, StringSplitOptions.None)));
            double linha = topo - 8;
            foreach (string instrucao in instrucoes.Where(i => !string.IsNullOrWhiteSpace(i)).Take(9))
                Texto(c, 42, linha -= 10, 8, false, instrucao.Trim());
            Caixa(c, 40, y - 40, 555 - 40, 40);
            Texto(c, 42, y - 8, 6, false, "Pagador");
            Texto(c, 42, y - 19, 8, false, pagador);
            Texto(c, 42, y - 29, 8, false, Endereco(b.Sacado.Endereco) + " " + b.Sacado.Endereco.Bairro + " " + b.Sacado.Endereco.CEP + " " + b.Sacado.Endereco.Cidade + "/" + b.Sacado.Endereco.UF);
            Texto(c, 400, y - 48, 6, false, "Autenticação Mecânica - Ficha de Compensação");
            Barras(c, 40, y - 90, b.CodigoBarra.Codigo);
            return c.ToString();
        }

        private static void Cabecalho(StringBuilder c, Boleto b, double y, string titulo)
        {
            Texto(c, 40, y, 12, true, b.Banco.Nome + " | " + b.Banco.Codigo.ToString("000"));
            Texto(c, 250, y, 11, true, b.CodigoBarra.LinhaDigitavel);
            if (titulo != "")
                Texto(c, 40, y + 14, 8, true, titulo);
            c.AppendLine(string.Format(CultureInfo.InvariantCulture, "40 {0} m 555 {0} l S", y - 6));
        }

        /// <summary>Uma fila de campos (rótulo pequeno e valor em caixas) a partir de x; devolve a altura de baixo.</summary>
        private static double Campos(StringBuilder c, double y, (string Rotulo, string Valor, double Largura)[] campos, double x = 40)
        {
            foreach (var campo in campos)
            {
                Caixa(c, x, y - 22, campo.Largura, 22);
                Texto(c, x + 2, y - 8, 6, false, campo.Rotulo);
                Texto(c, x + 2, y - 18, 8, false, campo.Valor);
                x += campo.Largura;
            }
            return y - 22;
        }

        private static void Caixa(StringBuilder c, double x, double y, double largura, double altura) =>
            c.AppendLine(string.Format(CultureInfo.InvariantCulture, "0.5 w {0:0.##} {1:0.##} {2:0.##} {3:0.##} re S", x, y, largura, altura));

        private static void Texto(StringBuilder c, double x, double y, int tamanho, bool negrito, string texto) =>
            c.AppendLine(string.Format(CultureInfo.InvariantCulture, "BT /{0} {1} Tf {2:0.##} {3:0.##} Td ({4}) Tj ET", negrito ? "F2" : "F1", tamanho, x, y,
                (texto ?? "").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")));

        /// <summary>Interleaved 2 of 5: início nnnn, pares de dígitos (barras do 1º, espaços do 2º), fim wnn; largo = 3 estreitos.</summary>
        private static void Barras(StringBuilder c, double x, double y, string codigo)
        {
            string[] padroes = { "nnwwn", "wnnnw", "nwnnw", "wwnnn", "nnwnw", "wnwnn", "nwwnn", "nnnww", "wnnwn", "nwnwn" };
            var sequencia = new StringBuilder("nnnn");
            for (int i = 0; i + 1 < codigo.Length; i += 2)
                for (int k = 0; k < 5; k++)
                    sequencia.Append(padroes[codigo[i] - '0'][k]).Append(padroes[codigo[i + 1] - '0'][k]);
            sequencia.Append("wnn");
            bool barra = true;
            foreach (char elemento in sequencia.ToString())
            {
                double largura = elemento == 'w' ? 2.16 : 0.72;
                if (barra)
                    c.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.##} {2:0.##} 37 re f", x, y, largura));
                x += largura;
                barra = !barra;
            }
        }

        private static string Endereco(Endereco e) => ArquivoRemessa.Endereco(e);

        /// <summary>O PDF: catálogo, páginas, as duas fontes e, por página, a página e o seu conteúdo.</summary>
        private static byte[] Documento(IList<string> paginas)
        {
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            var objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", paginas.Select((p, i) => (5 + 2 * i) + " 0 R")) + "] /Count " + paginas.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < paginas.Count; i++)
            {
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents " + (6 + 2 * i) + " 0 R >>");
                objetos.Add("<< /Length " + latin1.GetByteCount(paginas[i]) + " >>\nstream\n" + paginas[i] + "\nendstream");
            }
            var pdf = new MemoryStream();
            var posicoes = new List<long>();
            void Escrever(string texto) { byte[] bytes = latin1.GetBytes(texto); pdf.Write(bytes, 0, bytes.Length); }
            Escrever("%PDF-1.4\n");
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(pdf.Position);
                Escrever((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            Escrever("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(posicoes.Select(p => p.ToString("0000000000") + " 00000 n \n"))
                + "trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }
    }
}
