// Stand-in for the BoletoNet library, written for this suite: the fixed-width field helpers that
// its CNAB writers and readers (and PagamentoNet's) share. Positions are 1-based and inclusive,
// as the layouts print them.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BoletoNet
{
    internal static class Cnab
    {
        /// <summary>Só os dígitos, alinhados à direita com zeros; os da direita quando sobram.</summary>
        internal static string Num(string texto, int tamanho)
        {
            string digitos = new string((texto ?? "").Where(char.IsDigit).ToArray());
            return digitos.Length > tamanho ? digitos.Substring(digitos.Length - tamanho) : digitos.PadLeft(tamanho, '0');
        }

        /// <summary>Valor em centavos.</summary>
        internal static string Num(decimal valor, int tamanho) => Num(((long)Math.Round(valor * 100)).ToString(), tamanho);

        /// <summary>Texto sem acentos, em maiúsculas, alinhado à esquerda com espaços.</summary>
        internal static string Alfa(string texto, int tamanho)
        {
            var sb = new StringBuilder();
            foreach (char c in (texto ?? "").Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c < ' ' || c > '~' ? ' ' : char.ToUpperInvariant(c));
            string s = sb.ToString();
            return s.Length > tamanho ? s.Substring(0, tamanho) : s.PadRight(tamanho);
        }

        internal static string Data(DateTime data, string formato) => data == DateTime.MinValue ? new string('0', formato.Length) : data.ToString(formato);

        /// <summary>"01" CPF, "02" CNPJ (pelo número de dígitos).</summary>
        internal static int TipoInscricao(string cpfCnpj) => Num(cpfCnpj, 14).TrimStart('0').Length <= 11 ? 1 : 2;

        internal static string Campo(string linha, int inicio, int fim) => linha.Substring(inicio - 1, fim - inicio + 1);

        internal static long Inteiro(string linha, int inicio, int fim)
        {
            string campo = Campo(linha, inicio, fim).Trim();
            return campo.All(char.IsDigit) && campo != "" ? long.Parse(campo) : 0;
        }

        internal static decimal Valor(string linha, int inicio, int fim) => Inteiro(linha, inicio, fim) / 100m;

        /// <summary>DDMMAA ou DDMMAAAA; zeros ou brancos dão DateTime.MinValue.</summary>
        internal static DateTime Data(string linha, int inicio, int fim)
        {
            string campo = Campo(linha, inicio, fim);
            return DateTime.TryParseExact(campo, campo.Length == 6 ? "ddMMyy" : "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data) ? data : DateTime.MinValue;
        }

        /// <summary>"02-Entrada Confirmada": o código de movimento do retorno e o que ele diz.</summary>
        internal static string DescricaoOcorrencia(int codigo)
        {
            string[] textos = { null, null, "Entrada Confirmada", "Entrada Rejeitada", null, null, "Liquidação", null, null, "Baixa",
                null, null, "Abatimento Concedido", null, "Vencimento Alterado", "Liquidação em Cartório", null, "Liquidação após Baixa ou sem Registro",
                null, "Confirmação de Instrução de Protesto", null, null, null, "Remessa a Cartório", null, null, null, null, "Débito de Tarifas/Custas" };
            return codigo.ToString("00") + "-" + (codigo >= 0 && codigo < textos.Length && textos[codigo] != null ? textos[codigo] : "Ocorrência " + codigo.ToString("00"));
        }
    }

    /// <summary>Uma linha de tamanho fixo, em branco, preenchida campo a campo.</summary>
    internal class Registro
    {
        private readonly char[] linha;

        internal Registro(int tamanho) { linha = new string(' ', tamanho).ToCharArray(); }

        internal Registro Put(int inicio, string valor)
        {
            valor.CopyTo(0, linha, inicio - 1, valor.Length);
            return this;
        }

        public override string ToString() => new string(linha);
    }
}
