/*
 * Persists the checks (controles) attached to a machine of a production order and reads them back.
 * Criar inserts a tb_chf_controle row carrying the order code given to the constructor and records
 * the new row key on the object. It then links that row to the machine through
 * tb_chf_controle_tb_chf_op_maquina, skipping the insert when the pair is already stored.
 * ObterListaDeControlesMaquina reads the other way, joining the link table with the catalog, type
 * and technical responsible tables and mapping each row through PreencherDominioProblema. Editar
 * always throws, and Excluir removes only the link row.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPMaquinaControle : MapeadorCRUD<IControle>
    {
        #region Propriedades

        /// <summary>
        /// Written as fk_ordemproducao on every row Criar inserts; it stays fixed for the lifetime
        /// of the mapper.
        /// </summary>
        private long CodigoOP { get; set; }

        #endregion

        public MapeadorOPMaquinaControle(long codigoOP)
        {
            // The inherited CRUD helpers such as CriarRegistro read this table and key column.
            Tabela = "tb_chf_controle";
            CampoIdentificador = "pk_id";
            CodigoOP = codigoOP;
        }

        #region Métodos Crud
        public override Retorno Criar(IControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The column order must match the order in which values are appended below; the last
            // value has no trailing comma, so the two lists stay aligned.
            campos.AppendLine("fk_controle, tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_ordemproducao ");
            valores.AppendLine(objeto.Codigo.ToString() + ", ");
            valores.AppendLine(((int)objeto.eTipoChecagem).ToString() + ", ");
            // Booleans are stored as 1 or 0. For example, Exigido true and ValidarChecagem false
            // give "1, " and "0, ", and PreencherDominioProblema turns them back into true and
            // false.
            valores.AppendLine((objeto.Exigido ? "1" : "0") + ", ");
            valores.AppendLine((objeto.ValidarChecagem ? "1" : "0") + ", ");
            valores.AppendLine(((int)objeto.ePontoChecagem).ToString() + ", ");
            valores.AppendLine(CodigoOP.ToString() ?? "");
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o controle! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Controle Salvo!";
                    // The new row key must be on the object before the link step, because
                    // ManterVinculoOrdemProducaoControle writes CodigoNoMovimento into the link
                    // table.
                    objeto.CodigoNoMovimento = retorno.CodigoRegistro;
                    // The link step's Retorno replaces the insert's, so the caller sees the link's
                    // status and message rather than "Controle Salvo!".
                    retorno = ManterVinculoOrdemProducaoControle(objeto);
                    // CodigoRegistro is set to the control's catalog code, objeto.Codigo, not to
                    // the key of the row just inserted; that key stays in CodigoNoMovimento.
                    retorno.CodigoRegistro = objeto.Codigo;
                }
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
            return retorno;
        }
        /// <summary>
        /// Inserts the pair (CodigoNoMovimento, CodigoDeVinculo) unless VerificarSeExisteVinculo
        /// already finds it. An existing pair returns a successful Retorno without touching the
        /// database, so repeated calls leave a single link row.
        /// </summary>
        private Retorno ManterVinculoOrdemProducaoControle(IControle objeto)
        {
            if (!VerificarSeExisteVinculo(objeto))
            {
                Retorno retorno = new Retorno();
                StringBuilder stSql = new StringBuilder();
                stSql.Append("INSERT INTO tb_chf_controle_tb_chf_op_maquina (chfcontrolepk_id, chfopmaquinapk_id) ");
                stSql.Append("VALUES (");
                stSql.Append(objeto.CodigoNoMovimento.ToString() + ", ");
                stSql.Append(objeto.CodigoDeVinculo.ToString() + ")");
                try
                {
                    int resultado = ObtenhaComando(stSql.ToString()).Execute();

                    retorno = new Retorno(resultado > 0);
                    if (!retorno.Status)
                        retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                    else
                        retorno.Mensagem = "Cadastro salvo!";
                    return retorno;
                }
                catch (Exception ex)
                {
                    retorno.Mensagem = ex.Message;
                    retorno.Status = false;
                    return retorno;
                }
            }
            return new Retorno(true);
        }
        /// <summary>
        /// Deletes only the link between the control row and the machine; the tb_chf_controle row
        /// itself remains. Status is true only when at least one link row was removed, so a missing
        /// link gives false. Database errors are not caught here and reach the caller.
        /// </summary>
        public Retorno Excluir(Controle objeto)
        {
            string del_ordem_maq_cont = " DELETE FROM tb_chf_controle_tb_chf_op_maquina ";
            // The row-value comparison matches both columns at once: the machine code from
            // CodigoDeVinculo and the control row key from CodigoNoMovimento.
            string where_ordem_maq_cont = "WHERE (chfopmaquinapk_id, chfcontrolepk_id) = (" + objeto.CodigoDeVinculo.ToString() + "," + objeto.CodigoNoMovimento.ToString() + ")";

            int resultado = ObtenhaComando(del_ordem_maq_cont + where_ordem_maq_cont).Execute();
            if (resultado > 0)
                return new Retorno(true);
            else
                return new Retorno(false);
        }
        public override Retorno Editar(IControle objeto)
        {
            // Every call throws, so control updates cannot go through the generic edit path of
            // this mapper.
            throw new NotSupportedException();
        }
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder strsql = new StringBuilder();
            strsql.Append(" SELECT * FROM tb_chf_controle_tb_chf_op_maquina ");
            strsql.Append("WHERE (chfopmaquinapk_id, chfcontrolepk_id) = (" + objeto.CodigoDeVinculo.ToString() + "," + objeto.CodigoNoMovimento.ToString() + ")");
            var cursor = ObtenhaComando(strsql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo()) return true;
            else return false;
        }

        #endregion

        #region MetodosConsulta
        /// <summary>
        /// Returns every control linked to the given machine code, or an empty list when none is
        /// linked. All joins are INNER, so a control whose type or technical responsible row is
        /// missing is left out.
        /// </summary>
        public List<IControle> ObterListaDeControlesMaquina(long codigoMaquina)
        {
            List<IControle> controles = new List<IControle>();
            StringBuilder strsql = new StringBuilder();
            // PreencherDominioProblema reads the aliases codigo_vinculo, codigo_controle and
            // codigo_movimento by name, so renaming one here needs the same change there.
            strsql.Append(" SELECT (tpcet.chfopmaquinapk_id) AS codigo_vinculo, (tc.pk_id) as codigo_controle, ");
            strsql.Append(" (tpc.pk_id) as codigo_movimento, tc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            strsql.Append(" tc.fk_responsaveltecnico, tc.nome, ");
            strsql.Append(" tc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            strsql.Append(" tpc.validar_checagem, tpc.ponto_checagem, ");
            strsql.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            strsql.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            strsql.Append(" FROM tb_chf_controle tpc ");
            strsql.Append(" INNER JOIN tb_pcp_controle tc ON tc.pk_id = tpc.fk_controle ");
            strsql.Append(" INNER JOIN tb_chf_controle_tb_chf_op_maquina tpcet ON tpcet.chfcontrolepk_id = tpc.pk_id ");
            strsql.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tc.fk_tipocontrole = tptc.pk_id ");
            strsql.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tc.fk_responsaveltecnico");
            strsql.Append(" WHERE chfopmaquinapk_id = " + codigoMaquina.ToString());
            var cursor = ObtenhaComando(strsql.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                controles.Add(PreencherDominioProblema(cursor));
            }
            return controles;
        }

        /// <summary>
        /// Builds a Controle from the current cursor row. Enum fields are cast from the stored
        /// integers. Exigido and ValidarChecagem become true only for the value 1; any other value
        /// gives false.
        /// </summary>
        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            return new Controle()
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle()
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },
                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),
                ePontoChecagem = (EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                TipoInformacao = (ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ResponsavelTecnico = new ResponsavelTecnico()
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")
                }
            };
        }
        #endregion

    }
}
