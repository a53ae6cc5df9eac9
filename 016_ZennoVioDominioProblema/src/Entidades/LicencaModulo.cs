/*
 * Pairs a client id with one EModulo value and a licence Quantidade.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Entidades
{
    public class LicencaModulo
    {
        #region Propriedades
        public long IdCliente { get; set; }
        public EModulo Modulo { get; set; }
        public long Quantidade { get; set; }
        #endregion
    }
}
