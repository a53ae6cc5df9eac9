/*
 * Holds the identifier and description of one catalogue connection, with flags for whether it is
 * active and whether it is the default; ToString joins the two texts for display in lists.
 */
using System;

namespace SabreFramework.Persistencia
{
    /// <summary>
    /// Names one connection of the catalogue (a company's database).
    /// </summary>
    [Serializable]
    public class IdentificadorDadosConexao
    {
        public IdentificadorDadosConexao() { }

        public IdentificadorDadosConexao(string identificador, string descricao)
        {
            Identificador = identificador;
            Descricao = descricao;
            // Only this constructor marks the entry active; the parameterless one leaves Ativa
            // false, and neither sets EhPadrao.
            Ativa = true;
        }

        public string Identificador { get; set; }
        public string Descricao { get; set; }
        public bool Ativa { get; set; }
        public bool EhPadrao { get; set; }

        public override string ToString()
        {
            return Identificador + " - " + Descricao;
        }
    }
}
