/*
 * Keeps a company's synchronisation runs in mbl_dados_sincronizacao. A run is inserted and later
 * updated with its description and state. The row with the highest codigo is read as the current
 * one, and DesbloquearSemaforo moves running runs to concluded. States and types are stored as
 * their enumerator ids and read back through ObtenhaItem.
 */
using System.Linq;
using ForcaDeVendas.DominioProblema.Dados;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    /// <summary>The synchronisation runs of each company (mbl_dados_sincronizacao); the latest is the current one.</summary>
    public class MapeadorDadosSincronizacao : MapeadorForcaDeVendas
    {
        public DadosSincronizacao ObtenhaAtual(Empresa empresa)
        {
            // The highest codigo wins, not the newest data_hora; the result is null when the
            // company has no runs. The returned run points at the Empresa passed in.
            return Liste("SELECT codigo, data_hora, descricao, situacao, tipo FROM mbl_dados_sincronizacao WHERE codigo_empresa = @empresa ORDER BY codigo DESC LIMIT 1",
                c => new DadosSincronizacao
                {
                    Codigo = c.ObtenhaLongo("codigo"), DataHora = c.ObtenhaData("data_hora"), Descricao = c.ObtenhaString("descricao"), Empresa = empresa,
                    SituacaoImportacaoEnum = ESituacaoImportacao.ObtenhaItem(c.ObtenhaShort("situacao")),
                    TipoSincronizacaoEnum = ETipoSincronizacao.ObtenhaItem(c.ObtenhaShort("tipo"))
                }, "empresa", empresa.Codigo).FirstOrDefault();
        }

        public void Insira(DadosSincronizacao dados)
        {
            Execute("INSERT INTO mbl_dados_sincronizacao (data_hora, descricao, codigo_empresa, situacao, tipo) VALUES (@data, @descricao, @empresa, @situacao, @tipo)",
                "data", dados.DataHora, "descricao", dados.Descricao, "empresa", dados.Empresa.Codigo,
                "situacao", dados.SituacaoImportacaoEnum.Id, "tipo", dados.TipoSincronizacaoEnum.Id);
        }

        public int Edite(DadosSincronizacao dados)
        {
            // Only description and state change; date, company and type stay as inserted. The row
            // is found by Codigo, so dados needs a Codigo from ObtenhaAtual.
            return Execute("UPDATE mbl_dados_sincronizacao SET descricao = @descricao, situacao = @situacao WHERE codigo = @codigo",
                "descricao", dados.Descricao, "situacao", dados.SituacaoImportacaoEnum.Id, "codigo", dados.Codigo);
        }

        /// <summary>Ends every run still marked as running, so the next one may start.</summary>
        public void DesbloquearSemaforo()
        {
            // There is no company filter: running runs of every company become concluded in one
            // statement.
            Execute("UPDATE mbl_dados_sincronizacao SET situacao = @concluido WHERE situacao = @executando",
                "concluido", ESituacaoImportacao.Concluido.Id, "executando", ESituacaoImportacao.Executando.Id);
        }
    }
}
