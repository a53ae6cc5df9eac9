/*
 * Carries a user's credential and device data as received by the service, which UtilCredencial
 * splits into framework entities.
 */
namespace ForcaDeVendasWS.DominioProblema.DTO
{
    public class DTOCredencial
    {
        public long CodigoUsuario { get; set; }
        public long CodigoEmpresa { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string TokenAcesso { get; set; }
        public string Descricao { get; set; }
        public string ChaveAutenticacao { get; set; }
        public string Modelo { get; set; }
    }
}
