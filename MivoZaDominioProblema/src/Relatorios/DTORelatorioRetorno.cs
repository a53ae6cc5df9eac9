using MivoZa.DominioProblema.Entidades;
using System.Collections.Generic;

namespace MivoZa.DominioProblema.Relatorios
{
    /// <summary>
    /// Dados do relatório de um arquivo de retorno: banco/conta, nome do arquivo e os registros
    /// agrupados por ocorrência.
    /// </summary>
    public class DTORelatorioRetorno
    {
        public DTORelatorioRetorno()
        {
            ListaRetornoPorOcorrencia = new List<DTORetornoPorOcorrencia>();
        }

        public string Banco { get; set; }
        public string ArquivoRetorno { get; set; }
        public List<DTORetornoPorOcorrencia> ListaRetornoPorOcorrencia { get; set; }
    }

    /// <summary>
    /// Os registros de retorno de uma ocorrência.
    /// </summary>
    public class DTORetornoPorOcorrencia
    {
        public DTORetornoPorOcorrencia()
        {
            ListaRetorno = new List<RetornoCobranca>();
        }

        public int CodigoOcorrencia { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public List<RetornoCobranca> ListaRetorno { get; set; }
    }
}
