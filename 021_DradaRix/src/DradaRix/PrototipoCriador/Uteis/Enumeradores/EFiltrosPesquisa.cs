/*
 * Closed set of the eleven search criteria offered, each a short id from 1 to 11 with a display
 * label. The labels cover people, addresses, service orders, prescribers, laboratories and
 * sellers.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>The criteria the searches offer.</summary>
    [Serializable]
    public class EFiltrosPesquisa : EnumeradorAbstrato<EFiltrosPesquisa>
    {
        protected EFiltrosPesquisa(object id, string descricao) : base(id, descricao) { }
        /// <summary>
        /// Id-only constructor that leaves the description to the base class; it is protected like
        /// the other, so only subclasses reach it.
        /// </summary>
        protected EFiltrosPesquisa(object id) : base(id) { }

        public static EFiltrosPesquisa Codigo
        {
            // Ids are cast to short, so the boxed id is a short and not an int.
            get { return new EFiltrosPesquisa((short)1, "Código"); }
        }

        public static EFiltrosPesquisa Nome
        {
            get { return new EFiltrosPesquisa((short)2, "Nome"); }
        }

        public static EFiltrosPesquisa CPF
        {
            get { return new EFiltrosPesquisa((short)3, "CPF"); }
        }

        public static EFiltrosPesquisa Logradouro
        {
            get { return new EFiltrosPesquisa((short)4, "Logradouro"); }
        }

        /// <summary>
        /// Each getter returns a new instance, so a filter list built from these properties holds
        /// distinct objects even for repeated criteria.
        /// </summary>
        public static EFiltrosPesquisa NumeroOS
        {
            get { return new EFiltrosPesquisa((short)5, "Número da OS"); }
        }

        public static EFiltrosPesquisa NomeCliente
        {
            get { return new EFiltrosPesquisa((short)6, "Nome do cliente"); }
        }

        public static EFiltrosPesquisa NomePaciente
        {
            get { return new EFiltrosPesquisa((short)7, "Nome do paciente"); }
        }

        public static EFiltrosPesquisa NomePrescritor
        {
            get { return new EFiltrosPesquisa((short)8, "Nome do prescritor"); }
        }

        public static EFiltrosPesquisa RegistroOrgaoPrescritor
        {
            get { return new EFiltrosPesquisa((short)9, "Registro do prescritor"); }
        }

        public static EFiltrosPesquisa Laboratorio
        {
            get { return new EFiltrosPesquisa((short)10, "Laboratório"); }
        }

        public static EFiltrosPesquisa NomeVendedor
        {
            get { return new EFiltrosPesquisa((short)11, "Nome do vendedor"); }
        }
    }
}
