// Stand-in for the UniNFe library (not the real library): the application-wide properties: the
// service the application runs for, the municipalities it issues NFS-e in, and the folder where
// the library keeps its own files (the folder of this assembly).
using System.Collections.Generic;
using System.IO;

namespace NFe.Components
{
    public enum TipoAplicativo { Nfse }

    public static class Propriedade
    {
        public static TipoAplicativo TipoAplicativo { get; set; }

        public static List<Municipio> Municipios { get; set; } = new List<Municipio>();

        public static string PastaExecutavel
        {
            get { return Path.GetDirectoryName(typeof(Propriedade).Assembly.Location); }
        }
    }
}
