// Stand-in for the UniNFe library (not the real library): a municipality the application issues
// NFS-e in, with the standard (layout) its web service follows.
namespace NFe.Components
{
    public enum PadroesNFSe { ABase, GOIANIA }

    public class Municipio
    {
        public Municipio(int codigoMunicipio, string uf, string nome, PadroesNFSe padrao)
        {
            CodigoMunicipio = codigoMunicipio;
            UF = uf;
            Nome = nome;
            Padrao = padrao;
        }

        public int CodigoMunicipio { get; set; }
        public string UF { get; set; }
        public string Nome { get; set; }
        public PadroesNFSe Padrao { get; set; }
    }
}
