using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Tipo do registro do painel de controle (um registro por tipo).</summary>
    [Serializable]
    public class ETipoRegistroPainelControle : EnumeradorAbstrato<ETipoRegistroPainelControle>
    {
        protected ETipoRegistroPainelControle(object id, string descricao) : base(id, descricao) { }

        public static ETipoRegistroPainelControle ReceituarioOptico { get { return new ETipoRegistroPainelControle(1, "Receituário óptico"); } }
    }
}
