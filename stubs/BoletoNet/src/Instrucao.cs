// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): charge instructions. The code goes into the remittance file
// (the first two instructions with a code), the description onto the printed slip.
using System.Collections.Generic;

namespace BoletoNet
{
    public interface IInstrucao
    {
        int Codigo { get; set; }
        string Descricao { get; set; }
        int QuantidadeDias { get; set; }
    }

    public class Instrucoes : List<IInstrucao> { }

    public class Instrucao : IInstrucao
    {
        public Instrucao(int codigoBanco) { CodigoBanco = codigoBanco; }

        protected Instrucao(int codigoBanco, int codigo, int dias) : this(codigoBanco)
        {
            Codigo = codigo;
            QuantidadeDias = dias;
        }

        public int CodigoBanco { get; }
        public int Codigo { get; set; }
        public string Descricao { get; set; }
        public int QuantidadeDias { get; set; }
    }

    public class Instrucao_BancoBrasil : Instrucao { public Instrucao_BancoBrasil(int codigo, int dias = 0) : base(1, codigo, dias) { } }
    public class Instrucao_Santander : Instrucao { public Instrucao_Santander(int codigo, int dias = 0) : base(33, codigo, dias) { } }
    public class Instrucao_Caixa : Instrucao { public Instrucao_Caixa(int codigo, int dias = 0) : base(104, codigo, dias) { } }
    public class Instrucao_Bradesco : Instrucao { public Instrucao_Bradesco(int codigo, int dias = 0) : base(237, codigo, dias) { } }
    public class Instrucao_BMP : Instrucao { public Instrucao_BMP(int codigo, int dias = 0) : base(274, codigo, dias) { } }
    public class Instrucao_Itau : Instrucao { public Instrucao_Itau(int codigo, int dias = 0) : base(341, codigo, dias) { } }
    public class Instrucao_Sicredi : Instrucao { public Instrucao_Sicredi(int codigo, int dias = 0) : base(748, codigo, dias) { } }
    public class Instrucao_BNP : Instrucao { public Instrucao_BNP(int codigo, int dias = 0) : base(752, codigo, dias) { } }
    public class Instrucao_Sicoob : Instrucao { public Instrucao_Sicoob(int codigo, int dias = 0) : base(756, codigo, dias) { } }
}
