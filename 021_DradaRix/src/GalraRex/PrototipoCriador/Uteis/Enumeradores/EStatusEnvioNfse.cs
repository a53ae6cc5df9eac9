/*
 * Enumerated NFS-e send status built on EnumeradorAbstrato, with protected constructors so that
 * only this class hierarchy defines values. The ids 0 and 1 are plain int literals, unlike the
 * short ids used by the neighbouring enumerators.
 */
using SabreFramework.Enumeradores;

namespace GalraRex.PrototipoCriador.Uteis.Enumeradores
{
    public class EStatusEnvioNfse : EnumeradorAbstrato<EStatusEnvioNfse>
    {
        protected EStatusEnvioNfse(object Id, string Descricao) : base(Id, Descricao) { }
        protected EStatusEnvioNfse(object Id) : base(Id) { }

        public static EStatusEnvioNfse Pendente
        {
            get { return new EStatusEnvioNfse(0, "Pendente"); }
        }
        public static EStatusEnvioNfse EnviadoComSucesso
        {
            get { return new EStatusEnvioNfse(1, "Enviado com sucesso"); }
        }
    }
}
