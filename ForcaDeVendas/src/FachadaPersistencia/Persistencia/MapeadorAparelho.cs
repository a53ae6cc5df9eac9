/*
 * Reads and writes devices in mbl_aparelho, matching them by authentication key. A found device
 * carries only the company code of its settings; the rest of its Configuracao stays at defaults.
 */
using System.Linq;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    public class MapeadorAparelho : MapeadorForcaDeVendas
    {
        public Aparelho LocalizePorChaveAutenticacao(string chave)
        {
            // FirstOrDefault gives null when no device has this key, and the first row if several
            // share it.
            return Liste("SELECT codigo, chave_autenticacao, descricao, modelo, status, codigo_empresa FROM mbl_aparelho WHERE chave_autenticacao = @chave",
                c => new Aparelho
                {
                    Codigo = c.ObtenhaLongo("codigo"), ChaveAutenticacao = c.ObtenhaString("chave_autenticacao"),
                    Descricao = c.ObtenhaString("descricao"), Modelo = c.ObtenhaString("modelo"), Status = c.ObtenhaBoleano("status"),
                    Configuracao = new Configuracao { CodigoEmpresa = c.ObtenhaLongo("codigo_empresa") }
                }, "chave", chave).FirstOrDefault();
        }

        public void Insira(Aparelho aparelho)
        {
            // A device whose Configuracao is null is stored with a null company; Codigo is not
            // written.
            Execute("INSERT INTO mbl_aparelho (chave_autenticacao, descricao, modelo, status, codigo_empresa) VALUES (@chave, @descricao, @modelo, @status, @empresa)",
                "chave", aparelho.ChaveAutenticacao, "descricao", aparelho.Descricao, "modelo", aparelho.Modelo, "status", aparelho.Status,
                "empresa", aparelho.Configuracao == null ? (object)null : aparelho.Configuracao.CodigoEmpresa);
        }
    }
}
