/*
 * Maps rows of tb_configuracao_smtp, keyed by pk_configuracao_smtp, into ConfiguracaoSMTP objects
 * that carry only the code and the description. Criar and Editar fall back to MapeadorCRUD, which
 * refuses them, while Destruir deletes by key.
 */
using GalraRex.DominioProblema.Email;
using SabreFramework.Persistencia.Interfaces;

namespace GalraRex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// Mapeador das configurações de envio de e-mail (tabela tb_configuracao_smtp).
    /// </summary>
    public class MapeadorConfiguracaoSMTP : MapeadorCRUD<ConfiguracaoSMTP>
    {
        public MapeadorConfiguracaoSMTP()
        {
            this.Tabela = "tb_configuracao_smtp";
            this.CampoIdentificador = "pk_configuracao_smtp";
        }

        protected override ConfiguracaoSMTP PreencherDominioProblema(ICursor cursor)
        {
            ConfiguracaoSMTP objeto = new ConfiguracaoSMTP();
            objeto.Codigo = cursor.ObtenhaLongo("pk_configuracao_smtp");
            objeto.Descricao = cursor.ObtenhaString("descricao");
            return objeto;
        }
    }
}
