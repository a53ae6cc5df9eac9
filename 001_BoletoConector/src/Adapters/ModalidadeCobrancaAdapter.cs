/*
 * Keeps a collection-mode code and description in private properties that only the constructor
 * sets, and exposes them only through ToString; code 1 with "X" gives "1-X".
 */
using System;

namespace BoletoConector.Adapters
{
    public class ModalidadeCobrancaAdapter
    {
        private short Codigo { get; set; }
        private String Descricao { get; set; }
        public ModalidadeCobrancaAdapter(short _codigo, String _descricao)
        {
            Codigo = _codigo;
            Descricao = _descricao;
        }
        public override string ToString()
        {
            return Codigo.ToString() + "-" + Descricao;
        }
    }
}
