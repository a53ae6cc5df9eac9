using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Olho da prescrição; detalhereceita.posicaoocular guarda a descrição e a leitura a compara com o id, por isso são iguais.</summary>
    [Serializable]
    public class EPosicaoOcular : EnumeradorAbstrato<EPosicaoOcular>
    {
        protected EPosicaoOcular(object id, string descricao) : base(id, descricao) { }

        public static EPosicaoOcular Direito { get { return new EPosicaoOcular("OD", "OD"); } }
        public static EPosicaoOcular Esquerdo { get { return new EPosicaoOcular("OE", "OE"); } }
    }
}
