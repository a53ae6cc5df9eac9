/*
 * Pairs a protest code with its text; ToString joins them with a hyphen, so "2" and "X" give
 * "2-X".
 */
using System;

namespace BoletoConector.Adapters
{
    public class CodigoProtestoAdapter
    {
        public String Codigo { get; set; }
        public String Descricao { get; set; }

        public override string ToString()
        {
            return Codigo + "-" + Descricao;
        }
    }
}
