using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Tipo do atributo do paciente; atributo.tipoatributo guarda o id como texto.</summary>
    [Serializable]
    public class ETipoAtributo : EnumeradorAbstrato<ETipoAtributo>
    {
        protected ETipoAtributo(object id, string descricao) : base(id, descricao) { }

        public static ETipoAtributo Texto { get { return new ETipoAtributo(1, "Texto"); } }
        public static ETipoAtributo Lista { get { return new ETipoAtributo(2, "Lista"); } }
    }
}
