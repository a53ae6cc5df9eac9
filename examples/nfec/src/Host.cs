using System;
using System.IO;
using System.Text.RegularExpressions;
using nfec;

namespace ExemploNfec
{
    /// <summary>
    /// What the VB6 host does to issue an NF-e: it fills the component's arrays by position (every
    /// position the component reads, empty where unused) and calls GeraNFe.
    /// </summary>
    public static class Host
    {
        public const string CnpjCliente = "33009911002506";

        /// <summary>
        /// NF-e number nNF with two items (bolts and nuts, 30.00 in all), to a customer in SP; vNF is
        /// the note's total the host computed.
        /// </summary>
        public static string GeraNotaDoisItens(nfecsharp nfe, int nNF, bool assinar, string vNF = "30.00")
        {
            string[] ide = Vazio(28), emit = Vazio(15), dest = Vazio(38), total = Vazio(30), transp = Vazio(28), infAdic = Vazio(5);
            string[,] detProd = new string[2, 112], cobr = new string[1, 6], med = new string[0, 6];
            for (int c = 0; c < 6; c++) cobr[0, c] = string.Empty;

            ide[1] = (12345600 + nNF).ToString(); ide[2] = "Venda de mercadoria"; ide[3] = "0"; ide[4] = "55"; ide[5] = "1"; ide[6] = nNF.ToString();
            ide[7] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"); ide[9] = "1"; ide[10] = "3550308"; ide[11] = "1"; ide[12] = "1";
            ide[25] = "1"; ide[26] = "0"; ide[27] = "1";

            emit[0] = "Empresa Teste Ltda"; emit[1] = "Empresa Teste"; emit[2] = "Rua das Flores"; emit[3] = "100"; emit[5] = "Centro"; emit[6] = "3550308";
            emit[7] = "Sao Paulo"; emit[8] = "01001-000"; emit[9] = "(11) 3333-4444"; emit[10] = "111.111.111.111"; emit[14] = "3";

            dest[0] = "33.009.911/0025-06"; dest[1] = "Cliente Teste"; dest[2] = "Avenida Paulista"; dest[3] = "500"; dest[5] = "Bela Vista"; dest[6] = "3550308";
            dest[7] = "Sao Paulo"; dest[8] = "SP"; dest[9] = "01310-000"; dest[10] = "1058"; dest[11] = "BRASIL"; dest[13] = "222222222222"; dest[37] = "1";

            Item(detProd, 0, "001", "Parafuso sextavado", "10", "1.50", "2.70", "0.25", "1.14");
            Item(detProd, 1, "002", "Porca sextavada", "20", "0.75", "2.70", "0.25", "1.14");

            string[] totais = { "30.00", "5.40", "0", "0", "30.00", "0", "0", "0", "0", "0", "0.50", "2.28", "0", vNF };
            totais.CopyTo(total, 0);
            transp[0] = "9";
            infAdic[1] = "Documento emitido por exemplo do componente";

            return nfe.GeraNFe(ide, emit, dest, total, transp, detProd, cobr, infAdic, assinar, med);
        }

        /// <summary>
        /// Issues NF-e number nNF and has it authorised (lot, receipt), as the host does before an
        /// event on it; returns the key and the authorisation protocol.
        /// </summary>
        public static string[] NotaAutorizada(nfecsharp nfe, AmbienteNfe ambiente, int nNF)
        {
            string id = GeraNotaDoisItens(nfe, nNF, true);
            string envio = nfe.NfeAutorizacao(nfe.GerarLote(ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml"), nNF));
            string nRec = envio.Substring(envio.IndexOf('#') + 1);
            nfe.NfeRetAutorizacao(nRec);
            string nProt = Regex.Match(File.ReadAllText(ambiente.Arquivo(@"retornos\" + nRec + "-pro-rec.xml")), "<nProt>(\\d+)</nProt>").Groups[1].Value;
            return new[] { id.Substring(3), nProt };
        }

        /// <summary>One item of 15.00: ICMS CST 00 at 18%, PIS and COFINS CST 01.</summary>
        static void Item(string[,] det, int i, string codigo, string descricao, string qtde, string unitario, string icms, string pis, string cofins)
        {
            for (int c = 0; c < 112; c++) det[i, c] = string.Empty;
            det[i, 0] = codigo; det[i, 2] = descricao; det[i, 3] = "73181500"; det[i, 5] = "5102"; det[i, 6] = "UN"; det[i, 7] = qtde; det[i, 8] = unitario;
            det[i, 9] = "15.00"; det[i, 11] = "UN"; det[i, 12] = qtde; det[i, 13] = unitario; det[i, 76] = "1";
            det[i, 17] = "0"; det[i, 18] = "00"; det[i, 19] = "3"; det[i, 20] = "15.00"; det[i, 21] = "18.00"; det[i, 22] = icms;
            det[i, 31] = "01"; det[i, 32] = "15.00"; det[i, 33] = "1.65"; det[i, 34] = pis;
            det[i, 35] = "01"; det[i, 36] = "15.00"; det[i, 37] = "7.60"; det[i, 38] = cofins;
            det[i, 109] = det[i, 110] = det[i, 111] = "0";
        }

        static string[] Vazio(int n)
        {
            string[] v = new string[n];
            for (int i = 0; i < n; i++) v[i] = string.Empty;
            return v;
        }
    }
}
