// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): the bank, which computes the slip's nosso número with its
// check digit, the free field, the barcode and the digitable line (FEBRABAN layout).
//
// Barcode (44): bank(3) currency(1) DV(1, mod 11 weights 2-9, 0/10/11 -> 1) due-date factor(4,
// days since 1997-10-07, from 10000 on restarting at 1000) value(10) free field(25).
// Digitable line: the free field in three fields of 5+10+10 digits (the first led by bank and
// currency), each closed by a mod-10 DV, then the barcode DV, then factor and value.
// Free field by bank, as the callers configure the slip (carteira, agency, account, code,
// convênio, modalidade, parcela, account operation):
//   756 Sicoob     carteira(1) agência(4) modalidade(2) cliente=convênio(7) nosso número(7)+DV parcela(3)
//   341 Itaú       carteira(3) nosso número(8) DAC(agência+conta+carteira+nn) agência(4) conta(5) DAC(agência+conta) 000
//   237 Bradesco   agência(4) carteira(2) nosso número(11) conta(7) 0
//   001 BB         convênio of 7: 000000 convênio(7) nosso número(10) carteira(2);
//                  else convênio(6 or 4)+nosso número(5 or 7) agência(4) conta(8) carteira(2)
//   104 Caixa      beneficiário(6)+DV nn 3-5, 1st constant, nn 6-8, 2nd constant, nn 9-17, DV
//                  (nosso número of 17 = 1 registrada/2 "SR" + 4 emissão pelo beneficiário + 15)
//   033 Santander  9 beneficiário(7) nosso número(12)+DV 0 carteira(3)
//   748 Sicredi    1 1 nosso número(yy 2 + 5)+DV agência(4) posto=operação(2) beneficiário(5) valor?1:0 0 DV
//   others         agência(4) carteira(2) nosso número(11)+DV conta(7)
using System;
using System.Collections.Generic;
using System.Linq;

namespace BoletoNet
{
    public class Banco
    {
        private static readonly Dictionary<int, string> Nomes = new Dictionary<int, string>
        {
            { 1, "Banco do Brasil" }, { 4, "Banco do Nordeste" }, { 21, "Banestes" }, { 33, "Santander" }, { 70, "BRB" },
            { 104, "Caixa Economica Federal" }, { 105, "Cecred" }, { 215, "Sudameris" }, { 237, "Bradesco" }, { 274, "BMP" },
            { 341, "Itau" }, { 356, "Real" }, { 399, "HSBC" }, { 422, "Safra" }, { 479, "BankBoston" }, { 480, "Banrisul" },
            { 481, "Basa" }, { 748, "Sicredi" }, { 752, "BNP Paribas" }, { 756, "Sicoob" }
        };

        internal static readonly DateTime DataBaseFator = new DateTime(1997, 10, 7);

        public Banco(int codigo)
        {
            if (!Nomes.TryGetValue(codigo, out string nome))
                throw new NotImplementedException("Banco " + codigo + " não implementado.");
            Codigo = codigo;
            Nome = nome;
        }

        public int Codigo { get; }
        public string Nome { get; }

        public void FormataCodigoBarra(Boleto boleto) => boleto.CodigoBarra.Codigo = CodigoBarra(boleto);

        public void FormataLinhaDigitavel(Boleto boleto) => boleto.CodigoBarra.LinhaDigitavel = LinhaDigitavel(CodigoBarra(boleto));

        /// <summary>Troca a sequência do nosso número pelo nosso número do banco seguido do DV.</summary>
        public void FormataNossoNumero(Boleto boleto)
        {
            var nossoNumero = NossoNumero(boleto);
            boleto.NossoNumero = nossoNumero.Numero + nossoNumero.Digito;
        }

        /// <summary>O nosso número como o banco o escreve, a partir da sequência em boleto.NossoNumero, e o seu DV ("" quando não há).</summary>
        internal (string Numero, string Digito) NossoNumero(Boleto b)
        {
            string seq = b.NossoNumero, agencia = Cnab.Num(b.Cedente.ContaBancaria.Agencia, 4), conta = b.Cedente.ContaBancaria.Conta;
            string n;
            switch (Codigo)
            {
                case 756:
                    n = Cnab.Num(seq, 7);
                    string pesos = "3197", base21 = agencia + Cnab.Num(b.Cedente.Convenio.ToString(), 10) + n;
                    int resto = base21.Select((c, i) => (c - '0') * (pesos[i % 4] - '0')).Sum() % 11;
                    return (n, (resto <= 1 ? 0 : 11 - resto).ToString());
                case 341:
                    n = Cnab.Num(seq, 8);
                    return (n, Modulo10(agencia + Cnab.Num(conta, 5) + Cnab.Num(b.Carteira, 3) + n).ToString());
                case 237:
                    n = Cnab.Num(seq, 11);
                    int r = Modulo11(Cnab.Num(b.Carteira, 2) + n, 7);
                    return (n, r == 0 ? "0" : r == 1 ? "P" : (11 - r).ToString());
                case 1:
                    string convenio = b.Cedente.Convenio.ToString();
                    if (convenio.Length >= 7)
                        return (Cnab.Num(convenio, 7) + Cnab.Num(seq, 10), "");
                    n = convenio.Length <= 4 ? Cnab.Num(convenio, 4) + Cnab.Num(seq, 7) : Cnab.Num(convenio, 6) + Cnab.Num(seq, 5);
                    return (n, Dv(n));
                case 104:
                    n = (b.Carteira == "SR" ? "2" : "1") + "4" + Cnab.Num(seq, 15);
                    return (n, Dv(n));
                case 33:
                    n = Cnab.Num(seq, 12);
                    int resto33 = Modulo11(n, 9);
                    return (n, resto33 <= 1 ? "0" : resto33 == 10 ? "1" : (11 - resto33).ToString());
                case 748:
                    n = b.DataDocumento.ToString("yy") + "2" + Cnab.Num(seq, 5);
                    return (n, Dv(agencia + Cnab.Num(b.Cedente.ContaBancaria.OperacaConta, 2) + Cnab.Num(b.Cedente.Codigo, 5) + n));
                default:
                    n = Cnab.Num(seq, 11);
                    return (n, Dv(n));
            }
        }

        internal string CampoLivre(Boleto b)
        {
            var (nn, dv) = NossoNumero(b);
            string agencia = Cnab.Num(b.Cedente.ContaBancaria.Agencia, 4), conta = b.Cedente.ContaBancaria.Conta, livre;
            switch (Codigo)
            {
                case 756:
                    return Cnab.Num(b.Carteira, 1) + agencia + Cnab.Num(b.TipoModalidade, 2) + Cnab.Num(b.Cedente.Convenio.ToString(), 7) + nn + dv + Cnab.Num(b.NumeroParcela.ToString(), 3);
                case 341:
                    return Cnab.Num(b.Carteira, 3) + nn + dv + agencia + Cnab.Num(conta, 5) + Modulo10(agencia + Cnab.Num(conta, 5)) + "000";
                case 237:
                    return agencia + Cnab.Num(b.Carteira, 2) + nn + Cnab.Num(conta, 7) + "0";
                case 1:
                    return dv == "" ? "000000" + nn + Cnab.Num(b.Carteira, 2) : nn + agencia + Cnab.Num(conta, 8) + Cnab.Num(b.Carteira, 2);
                case 104:
                    string beneficiario = Cnab.Num(b.Cedente.Codigo, 6);
                    livre = beneficiario + Dv(beneficiario) + nn.Substring(2, 3) + nn[0] + nn.Substring(5, 3) + nn[1] + nn.Substring(8, 9);
                    return livre + Dv(livre);
                case 33:
                    return "9" + Cnab.Num(b.Cedente.Codigo, 7) + nn + dv + "0" + Cnab.Num(b.Carteira, 3);
                case 748:
                    livre = "11" + nn + dv + agencia + Cnab.Num(b.Cedente.ContaBancaria.OperacaConta, 2) + Cnab.Num(b.Cedente.Codigo, 5) + (b.ValorBoleto > 0 ? "1" : "0") + "0";
                    return livre + Dv(livre);
                default:
                    return agencia + Cnab.Num(b.Carteira, 2) + nn + dv + Cnab.Num(conta, 7);
            }
        }

        internal string CodigoBarra(Boleto b)
        {
            int fator = (b.DataVencimento.Date - DataBaseFator).Days;
            if (fator > 9999)
                fator = (fator - 10000) % 9000 + 1000;
            string semDv = Codigo.ToString("000") + b.Moeda % 10 + fator.ToString("0000") + Cnab.Num(b.ValorBoleto, 10) + CampoLivre(b);
            int dv = 11 - Modulo11(semDv, 9);
            return semDv.Substring(0, 4) + (dv == 0 || dv > 9 ? 1 : dv) + semDv.Substring(4);
        }

        internal static string LinhaDigitavel(string codigoBarra)
        {
            string livre = codigoBarra.Substring(19);
            string c1 = codigoBarra.Substring(0, 4) + livre.Substring(0, 5), c2 = livre.Substring(5, 10), c3 = livre.Substring(15, 10);
            c1 += Modulo10(c1);
            c2 += Modulo10(c2);
            c3 += Modulo10(c3);
            return c1.Insert(5, ".") + " " + c2.Insert(5, ".") + " " + c3.Insert(5, ".") + " " + codigoBarra[4] + " " + codigoBarra.Substring(5, 14);
        }

        /// <summary>Módulo 10: pesos 2,1,2… da direita, somando os algarismos de cada produto.</summary>
        internal static int Modulo10(string numero)
        {
            int soma = 0;
            for (int i = numero.Length - 1, peso = 2; i >= 0; i--, peso = 3 - peso)
            {
                int produto = (numero[i] - '0') * peso;
                soma += produto > 9 ? produto - 9 : produto;
            }
            return (10 - soma % 10) % 10;
        }

        /// <summary>Resto por 11 da soma com pesos 2 até pesoMaximo, da direita, recomeçando.</summary>
        internal static int Modulo11(string numero, int pesoMaximo)
        {
            int soma = 0;
            for (int i = numero.Length - 1, peso = 2; i >= 0; i--, peso = peso == pesoMaximo ? 2 : peso + 1)
                soma += (numero[i] - '0') * peso;
            return soma % 11;
        }

        /// <summary>DV módulo 11 (pesos 2 a 9): 11 menos o resto, 0 quando passa de 9.</summary>
        private static string Dv(string numero)
        {
            int dv = 11 - Modulo11(numero, 9);
            return (dv > 9 ? 0 : dv).ToString();
        }
    }
}
