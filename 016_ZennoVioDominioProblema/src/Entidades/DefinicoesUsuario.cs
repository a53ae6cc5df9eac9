/*
 * Keeps a company code, a user name, a remember-password flag and the stored password text.
 */
namespace ZennoVio.DominioProblema.Entidades
{
    public class DefinicoesUsuario
    {
        public long Empresa { get; set; }
        public string Usuario { get; set; }
        public bool LembrarSenha { get; set; }
        public string SenhaGravada { get; set; }
    }
}
