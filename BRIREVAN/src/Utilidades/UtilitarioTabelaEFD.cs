using System.Linq;

namespace BRIREVAN.Utilidades
{
    /// <summary>
    /// Gives an EFD table as a tree: an item is grouped under the longest other code of the table
    /// that begins its own code (NCM chapter → position → item, CFOP group → operation).
    /// </summary>
    public class UtilitarioTabelaEFD
    {
        private readonly Tabela raiz = new Tabela("", "");

        public UtilitarioTabelaEFD(EnumeradorTabelas tabela)
        {
            var itens = AjudanteTabelaEFD.ObtenhaTabela(tabela).Select(item => new Tabela(item.Key, item.Value)).ToList();

            foreach (var item in itens)
            {
                var grupo = itens.Where(g => g.Codigo.Length < item.Codigo.Length && item.Codigo.StartsWith(g.Codigo))
                                 .OrderByDescending(g => g.Codigo.Length).FirstOrDefault();
                (grupo ?? raiz).Filhos().Add(item);
            }
        }

        /// <summary>
        /// The item of this code with the items grouped under it; an empty reference gives the
        /// table's root, whose children are the top-level items. A code the table lacks gives an
        /// item with no children.
        /// </summary>
        public Tabela ObtenhaGrupo(string referencia, EnumeradorTabelas tabela)
        {
            if (string.IsNullOrEmpty(referencia))
                return raiz;
            return Procure(raiz, referencia) ?? new Tabela(referencia, "");
        }

        private static Tabela Procure(Tabela grupo, string codigo)
        {
            foreach (var item in grupo.Filhos())
            {
                if (item.Codigo == codigo)
                    return item;
                var achado = Procure(item, codigo);
                if (achado != null)
                    return achado;
            }
            return null;
        }
    }
}
