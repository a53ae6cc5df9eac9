/*
 * Holds a technical responsible person's code, name, registration and signature as plain
 * properties; with no constructor, a new one has Codigo 0 and null strings.
 */
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class ResponsavelTecnico : IResponsavelTecnico
    {
        #region Propriedades Públicas
        public long Codigo
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public string Registro
        {
            get;
            set;
        }

        public string Assinatura
        {
            get;
            set;
        }
        #endregion
    }
}
