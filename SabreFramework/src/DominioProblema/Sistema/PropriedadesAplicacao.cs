using System.Collections.Generic;
using SabreFramework.Distribuicao;
using SabreFramework.Persistencia;
using TortaFen.DominioDoProblema;

namespace SabreFramework.DominioProblema.Sistema
{
    /// <summary>
    /// The properties of the running application (name, version, culture, modules and their
    /// assemblies, connections, parameters), as last read from or built for its properties file.
    /// </summary>
    public class PropriedadesAplicacao
    {
        private static readonly PropriedadesAplicacao instancia = new PropriedadesAplicacao();

        public static PropriedadesAplicacao Instancia
        {
            get { return instancia; }
        }

        public DtoInformacoesPropriedadeSistema Configuracoes { get; set; } = new DtoInformacoesPropriedadeSistema
        {
            DicionarioAssmblies = new Dictionary<string, IList<AssemblyModulo>>(),
            ListaIdentificadores = new List<IdentificadorDadosConexao>()
        };
    }
}
