using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Distância da prescrição; detalhereceita.definicaoocular guarda a descrição e a leitura a compara com o id, por isso são iguais.</summary>
    [Serializable]
    public class EDefinicaoOcular : EnumeradorAbstrato<EDefinicaoOcular>
    {
        protected EDefinicaoOcular(object id, string descricao) : base(id, descricao) { }

        public static EDefinicaoOcular Longe { get { return new EDefinicaoOcular("Longe", "Longe"); } }
        public static EDefinicaoOcular Perto { get { return new EDefinicaoOcular("Perto", "Perto"); } }
    }
}
