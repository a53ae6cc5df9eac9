using System.Collections.Generic;

namespace BRIREVAN.Utilidades
{
    /// <summary>
    /// One item of an EFD table (code and description) with the items grouped under it.
    /// </summary>
    public class Tabela
    {
        private readonly List<Tabela> filhos = new List<Tabela>();

        public Tabela(string codigo, string descricao)
        {
            Codigo = codigo;
            Descricao = descricao;
        }

        public string Codigo { get; private set; }
        public string Descricao { get; private set; }

        public bool EhGrupo()
        {
            return filhos.Count > 0;
        }

        public List<Tabela> Filhos()
        {
            return filhos;
        }

        /// <summary>"codigo-descricao", the text the code picker shows and splits at '-'.</summary>
        public override string ToString()
        {
            return Codigo + "-" + Descricao;
        }
    }
}
