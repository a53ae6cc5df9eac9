/*
 * Lists six special tax regimes as values of the EnumeradorAbstrato pattern. Each static property
 * builds an ERegimeEspecialTributacao whose id is a short from 1 to 6 and whose description is a
 * readable label.
 */
using System;
using SabreFramework.Enumeradores;

namespace LandaTo.Adapter.Enumeradores
{
    /// <summary>Special tax regime of an NFS-e provider (the id is what the NFS-e XML carries).</summary>
    [Serializable]
    public class ERegimeEspecialTributacao : EnumeradorAbstrato<ERegimeEspecialTributacao>
    {
        /// <summary>
        /// Both constructors are protected, so outside this class and its subclasses the only
        /// values are the ones the six properties below build.
        /// </summary>
        protected ERegimeEspecialTributacao(object id, string descricao) : base(id, descricao) { }
        protected ERegimeEspecialTributacao(object id) : base(id) { }

        /// <summary>
        /// Every read of a property runs new, so two reads give distinct objects. The id is boxed
        /// as a short, so code that casts or compares it must expect a short and not an int.
        /// </summary>
        public static ERegimeEspecialTributacao MicroempresaMunicipal
        {
            get { return new ERegimeEspecialTributacao((short)1, "Microempresa municipal"); }
        }

        public static ERegimeEspecialTributacao Estimativa
        {
            get { return new ERegimeEspecialTributacao((short)2, "Estimativa"); }
        }

        public static ERegimeEspecialTributacao SociedadeProfissionais
        {
            get { return new ERegimeEspecialTributacao((short)3, "Sociedade de profissionais"); }
        }

        public static ERegimeEspecialTributacao Cooperativa
        {
            get { return new ERegimeEspecialTributacao((short)4, "Cooperativa"); }
        }

        public static ERegimeEspecialTributacao MicroempresarioIndividual
        {
            get { return new ERegimeEspecialTributacao((short)5, "Microempresário individual (MEI)"); }
        }

        public static ERegimeEspecialTributacao MicroempresaEmpresaPequenoPorte
        {
            get { return new ERegimeEspecialTributacao((short)6, "Microempresa ou empresa de pequeno porte (ME EPP)"); }
        }
    }
}
