using System.Linq;

namespace SPED.PrototipoCriador.Uteis.Valorados
{
    /// <summary>A CNPJ as the EFD wants it: its 14 digits, or empty when the document is not a CNPJ.</summary>
    public class SpedCNPJ
    {
        private readonly string digitos;

        public SpedCNPJ(string documento)
        {
            digitos = new string((documento ?? "").Where(char.IsDigit).ToArray());
        }

        public override string ToString()
        {
            return digitos.Length == 14 ? digitos : string.Empty;
        }
    }

    /// <summary>A CPF as the EFD wants it: its 11 digits, or empty when the document is not a CPF.</summary>
    public class SpedCPF
    {
        private readonly string digitos;

        public SpedCPF(string documento)
        {
            digitos = new string((documento ?? "").Where(char.IsDigit).ToArray());
        }

        public override string ToString()
        {
            return digitos.Length == 11 ? digitos : string.Empty;
        }
    }
}
