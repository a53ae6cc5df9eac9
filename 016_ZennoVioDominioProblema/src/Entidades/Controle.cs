/*
 * Describes one control: its codes, a name, its type, information and check kinds, whether it is
 * required and whether its check is validated, the technical responsible and the checkpoint.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Controle : ZennoVio.DominioProblema.Interfaces.IControle
    {     
        public long Codigo { get; set; }
        public long CodigoNoMovimento { get; set; }
        public long CodigoDeVinculo { get; set; }
        public string Nome { get; set; }        
        public ZennoVio.DominioProblema.Interfaces.ITipoControle Tipo { get; set; }
        public ETipoInformacao TipoInformacao { get; set; }
        public EtipoChecagem eTipoChecagem { get; set; }
        public bool Exigido { get; set; }
        public bool ValidarChecagem { get; set; }
        public IResponsavelTecnico ResponsavelTecnico { get; set; }
        public EPontoChecagem ePontoChecagem { get; set; }

        /// <summary>
        /// Tipo and ResponsavelTecnico start as new concrete objects rather than null, so property
        /// reads on a new Controle do not throw.
        /// </summary>
        public Controle()
        {
            Tipo = new TipoControle();
            ResponsavelTecnico = new ResponsavelTecnico();
        }
    }
}
