// Stand-in for the outside NF-e library's DANFE printing (NFe.Danfe.* namespaces) and the report
// renderer behind it, written for this suite from the calls of part 025: a plain renderer that lays
// the document's data out as lines of text and writes them to the file asked for, shows them in a
// window or sends them to a printer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NFe.Classes;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Servicos.Tipos;
using NFe.Danfe.Base.NFCe;
using NFe.Danfe.Base.NFe;
using NFe.Utils.InformacoesSuplementares;

namespace NFe.Danfe.Base.NFe
{
    public class ConfiguracaoDanfeNfe
    {
        /// <summary>The plain renderer takes up the cancelled mark, the trade name and the net value; the layout settings (logo, lines) it leaves aside.</summary>
        public ConfiguracaoDanfeNfe(byte[] logomarca, bool duasLinhas, bool documentoCancelado, bool quebrarLinhasObservacao, bool exibirNomeFantasia, bool exibirValorLiquido, bool quebraLinha)
        {
            DocumentoCancelado = documentoCancelado;
            ExibirNomeFantasia = exibirNomeFantasia;
            ExibirValorLiquido = exibirValorLiquido;
        }

        public bool DocumentoCancelado, ExibirNomeFantasia, ExibirValorLiquido;
    }
}

namespace NFe.Danfe.Base.NFCe
{
    public enum NfceLayoutQrCode { Abaixo, Lateral }

    public class ConfiguracaoDanfeNfce
    {
        public byte[] Logomarca;
        public NfceLayoutQrCode NfceLayoutQrCode;
    }
}

namespace NFe.Danfe.Fast
{
    /// <summary>The plain renderer: the document's lines of text.</summary>
    public abstract class RelatorioDanfe
    {
        static readonly CultureInfo Br = new CultureInfo("pt-BR");
        protected readonly List<string> Linhas = new List<string>();

        protected void Documento(Classes.NFe nfe, Classes.Protocolo.protNFe protocolo, string titulo, bool nomeFantasia, bool valorLiquido)
        {
            var inf = nfe.infNFe;
            Linhas.Add(titulo);
            Linhas.Add((nomeFantasia && !string.IsNullOrEmpty(inf.emit.xFant) ? inf.emit.xFant : inf.emit.xNome) + " - CNPJ " + inf.emit.CNPJ + " - IE " + inf.emit.IE);
            if (inf.emit.enderEmit != null)
                Linhas.Add(inf.emit.enderEmit.xLgr + ", " + inf.emit.enderEmit.nro + " - " + inf.emit.enderEmit.xBairro + " - " + inf.emit.enderEmit.xMun + "/" + inf.emit.enderEmit.UF);
            Linhas.Add("Numero " + inf.ide.nNF + " Serie " + inf.ide.serie + " Emissao " + inf.ide.dhEmi.ToString("dd/MM/yyyy HH:mm:ss") + " - " + inf.ide.natOp);
            if (inf.dest != null)
                Linhas.Add("Destinatario: " + inf.dest.xNome + " " + (inf.dest.CNPJ ?? inf.dest.CPF ?? inf.dest.idEstrangeiro));
            foreach (var det in inf.det)
            {
                var valor = det.prod.vProd - (valorLiquido ? det.prod.vDesc ?? 0 : 0);
                Linhas.Add(det.nItem.ToString("D3") + " " + det.prod.cProd + " " + det.prod.xProd + " " + det.prod.qCom.ToString("0.####", Br) + " " + det.prod.uCom
                           + " x " + det.prod.vUnCom.ToString("N2", Br) + " = " + valor.ToString("N2", Br));
            }
            Linhas.Add("Valor total R$ " + inf.total.ICMSTot.vNF.ToString("N2", Br));
            if (inf.pag != null)
                foreach (var p in inf.pag.detPag)
                    Linhas.Add("Pagamento " + p.tPag + " R$ " + p.vPag.ToString("N2", Br));
            if (inf.infAdic != null && !string.IsNullOrEmpty(inf.infAdic.infCpl))
                Linhas.Add(inf.infAdic.infCpl);
            Linhas.Add("Chave de acesso " + inf.Id.Substring(3));
            Linhas.Add(protocolo != null ? "Protocolo de autorizacao " + protocolo.infProt.nProt + " " + protocolo.infProt.dhRecbto?.ToString("dd/MM/yyyy HH:mm:ss")
                       : inf.ide.tpEmis == TipoEmissao.teOffLine ? "EMITIDA EM CONTINGENCIA" : "SEM PROTOCOLO DE AUTORIZACAO");
            if (inf.ide.tpAmb == TipoAmbiente.taHomologacao)
                Linhas.Add("EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL");
        }

        /// <summary>Writes the document (the renderer's output) to the file.</summary>
        public void ExportarPdf(string arquivo)
        {
            // The file gets the lines as UTF-8 text, not a PDF, whatever name it is given; the
            // library's export writes a PDF.
            File.WriteAllLines(arquivo, Linhas, Encoding.UTF8);
        }

        public void Visualizar()
        {
            // In place of the library's report preview, a read-only text box fills a plain window,
            // with the first line (the title) as its caption.
            using (var janela = new Form { Text = Linhas[0], Width = 700, Height = 600 })
            {
                janela.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, Linhas) });
                janela.ShowDialog();
            }
        }

        public void Imprimir(bool exibirDialogo, string impressora)
        {
            using (var documento = new PrintDocument())
            using (var fonte = new Font(FontFamily.GenericMonospace, 8))
            {
                documento.PrinterSettings.PrinterName = impressora;
                documento.PrintPage += (s, e) =>
                {
                    for (int i = 0; i < Linhas.Count; i++)
                        e.Graphics.DrawString(Linhas[i], fonte, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + i * fonte.GetHeight(e.Graphics));
                };
                if (exibirDialogo)
                    using (var dialogo = new PrintDialog { Document = documento })
                        if (dialogo.ShowDialog() != DialogResult.OK)
                            return;
                documento.Print();
            }
        }
    }
}

namespace NFe.Danfe.Fast.NFe
{
    public class DanfeFrNfe : RelatorioDanfe
    {
        /// <summary>
        /// arquivoRelatorio is ignored here, while the library loads its report layout from that
        /// file when one is given.
        /// </summary>
        public DanfeFrNfe(nfeProc proc, ConfiguracaoDanfeNfe configuracao, string desenvolvedor, string arquivoRelatorio)
        {
            Documento(proc.NFe, proc.protNFe, "DANFE - Documento Auxiliar da Nota Fiscal Eletronica", configuracao.ExibirNomeFantasia, configuracao.ExibirValorLiquido);
            if (configuracao.DocumentoCancelado)
                Linhas.Insert(1, "NF-e CANCELADA");
            if (!string.IsNullOrEmpty(desenvolvedor))
                Linhas.Add(desenvolvedor);
        }
    }
}

namespace NFe.Danfe.Fast.NFCe
{
    public class DanfeFrNfce : RelatorioDanfe
    {
        /// <summary>
        /// The settings (logo and QR code layout) and arquivoRelatorio are ignored here, while the
        /// library uses them to lay the NFC-e out.
        /// </summary>
        public DanfeFrNfce(nfeProc proc, ConfiguracaoDanfeNfce configuracao, string cIdToken, string csc, string arquivoRelatorio = "")
            : this(proc.NFe, proc.protNFe, cIdToken, csc) { }

        public DanfeFrNfce(Classes.NFe nfe, ConfiguracaoDanfeNfce configuracao, string cIdToken, string csc, string arquivoRelatorio = "")
            : this(nfe, null, cIdToken, csc) { }

        DanfeFrNfce(Classes.NFe nfe, Classes.Protocolo.protNFe protocolo, string cIdToken, string csc)
        {
            Documento(nfe, protocolo, "DANFE NFC-e - Documento Auxiliar da Nota Fiscal de Consumidor Eletronica", false, false);
            var supl = nfe.infNFeSupl ?? new infNFeSupl();
            Linhas.Add("Consulte pela chave de acesso em " + (supl.urlChave ?? supl.ObterUrl(nfe.infNFe.ide.tpAmb, nfe.infNFe.ide.cUF, TipoUrlConsultaPublica.UrlConsulta, VersaoServico.Versao400)));
            // The QR code is written out as its text, while the library's DANFE draws it as an
            // image.
            Linhas.Add("QR Code: " + (supl.qrCode ?? supl.ObterUrlQrCode(nfe, cIdToken, csc, VersaoServico.Versao400)));
        }
    }
}
