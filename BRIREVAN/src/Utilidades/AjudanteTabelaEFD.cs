using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BRIREVAN.Utilidades
{
    /// <summary>
    /// Gives the description of a code of an EFD table; the tables ship with the assembly as
    /// "codigo|descricao" lines (resource Tabelas.TABELA_n.txt).
    /// </summary>
    public class AjudanteTabelaEFD
    {
        private static readonly Dictionary<EnumeradorTabelas, Dictionary<string, string>> tabelas = new Dictionary<EnumeradorTabelas, Dictionary<string, string>>();

        public EnumeradorTabelas Tabela { get; set; }

        /// <summary>The code's description, or an empty text when the table does not hold it.</summary>
        public string ObtenhaDescricao(string codigo)
        {
            string descricao;
            return ObtenhaTabela(Tabela).TryGetValue((codigo ?? "").Trim(), out descricao) ? descricao : string.Empty;
        }

        /// <summary>The table's codes and descriptions in the order of the file, read once (UtilitarioTabelaEFD builds its tree from them).</summary>
        internal static Dictionary<string, string> ObtenhaTabela(EnumeradorTabelas tabela)
        {
            lock (tabelas)
            {
                Dictionary<string, string> itens;
                if (tabelas.TryGetValue(tabela, out itens))
                    return itens;

                itens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (var recurso = typeof(AjudanteTabelaEFD).Assembly.GetManifestResourceStream("Tabelas." + tabela + ".txt"))
                {
                    if (recurso != null)
                        using (var leitor = new StreamReader(recurso, Encoding.UTF8))
                        {
                            string linha;
                            while ((linha = leitor.ReadLine()) != null)
                            {
                                var partes = linha.Split('|');
                                if (partes.Length >= 2)
                                    itens[partes[0].Trim()] = partes[1].Trim();
                            }
                        }
                }
                tabelas.Add(tabela, itens);
                return itens;
            }
        }
    }
}
