/*
 * Holds a tax document number and picks its XML element name by length: null or 11 characters give
 * "Cpf", 14 give "Cnpj", any other length an empty string.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class CpfCnpj
    {
        public string ValorCpfCnpj { get; set; }

        public string NomeCpfCnpj
        {
            get
            {
                if (ValorCpfCnpj == null) return "Cpf";

                if (ValorCpfCnpj.Length == 11) return "Cpf";
                if (ValorCpfCnpj.Length == 14) return "Cnpj";
                return "";
            }
        }
    }
}
