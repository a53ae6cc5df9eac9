/*
 * Extension methods that map a DTOCredencial onto framework entities: a Credencial with user code,
 * company, login and password, or an Aparelho with the authentication key, the company and a
 * description and model stripped by RemoverCaracteresEspeciais.
 */
using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.DominioProblema;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Utilitarios;

namespace ForcaDeVendasWS.DominioProblema.DTO
{
    public static class UtilCredencial
    {
        public static Credencial ToCredencial(this DTOCredencial objeto)
        {
            // TokenAcesso, Descricao, Modelo and ChaveAutenticacao are not carried into the
            // credential.
            Credencial credencial = new Credencial();
            // The DTO's user code becomes the credential's own Codigo.
            credencial.Codigo = objeto.CodigoUsuario;
            credencial.CodigoEmpresa = objeto.CodigoEmpresa;
            credencial.Login = objeto.Login;
            credencial.Senha = objeto.Senha;
            return credencial;
        }

        public static Aparelho ToAparelhoMbl(this DTOCredencial objeto)
        {
            Aparelho objetoRegistro = new Aparelho();
            objetoRegistro.ChaveAutenticacao = objeto.ChaveAutenticacao;
            ((ObjetoPersistente)objetoRegistro).Descricao = UtilitarioTexto.RemoverCaracteresEspeciais(objeto.Descricao);
            objetoRegistro.Modelo = UtilitarioTexto.RemoverCaracteresEspeciais(objeto.Modelo);
            objetoRegistro.Configuracao.CodigoEmpresa = objeto.CodigoEmpresa;
            return objetoRegistro;
        }
    }
}
