/*
 * Saves maintenance orders to tb_chf_ordem_manutencao and keeps their links to a machine,
 * workstation or work center, and their consumption items, building SQL text by joining values
 * into strings. Criar inserts the order row through the base class. It then uses the new key to
 * write one link row, chosen by TipoTela, and to create or edit each consumption item.
 * ObterListaOrdemManutencao joins the order with its link tables and passes each row to
 * PreencherDominioProblema, which rebuilds the object and infers TipoTela from whichever link code
 * is non-zero. The two status methods each run one UPDATE and report success as at least one
 * affected row.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOrdemManutencao : MapeadorCRUD<OrdemManutencao>
    {
        public MapeadorOrdemManutencao()
        {
            // pk_id is the key column. Criar reads the new row's key from r.CodigoRegistro, and
            // the link tables refer to it as fk_ordemmanutencao.
            Tabela = "tb_chf_ordem_manutencao";
            CampoIdentificador = "pk_id";
        }
        /// <summary>
        /// The returned Retorno reflects only the order insert, because the results of the link and
        /// item calls are not kept. An exception after the insert, such as a null ItemConsumo list,
        /// is reported as a failure even though the order row already exists.
        /// </summary>
        public override Retorno Criar(OrdemManutencao objeto)
        {
            Retorno r = new Retorno();
            StringBuilder sqlCampos = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();

            // The column order must match the value order appended below: eleven columns and
            // eleven values.
            sqlCampos.Append("numero, tipo_manutencao, data_criacao, data_inicio, data_termino, hora_inicio, hora_termino, parada, baixa_consumo, fk_manutencao, status ");
            // Single quotes are doubled, so O'1 becomes 'O''1'. A null Numero yields '' through
            // the null-conditional operator.
            sqlValores.Append("'" + objeto.Numero?.Replace("'", "''") + "', ");
            sqlValores.Append((int)(objeto.TipoManutencao) + ", ");
            // Dates are written as yyyy-MM-dd, so any time part of DataCriacao, DataInicio and
            // DataTermino is dropped.
            sqlValores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            sqlValores.Append("'" + objeto.DataInicio.ToString("yyyy-MM-dd") + "', ");
            sqlValores.Append("'" + objeto.DataTermino.ToString("yyyy-MM-dd") + "', ");
            // TimeSpan.ToString uses the constant format, so 8 h 30 min becomes '08:30:00'.
            // PreencherDominioProblema reads these columns back as dates and keeps only TimeOfDay.
            sqlValores.Append("'" + objeto.HoraInicio.ToString() + "', ");
            sqlValores.Append("'" + objeto.HoraTermino.ToString() + "', ");
            // Flags are stored as 1 or 0, which matches the == 1 tests used when reading.
            sqlValores.Append((objeto.ExigeParada ? "1" : "0") + ", ");
            sqlValores.Append((objeto.BaixaConsumo ? "1" : "0") + ", ");
            sqlValores.Append(objeto.CodigoVinculoManutencao + ", ");
         
            sqlValores.Append((int)(objeto.Status));

            try
            {
                r = CriarRegistro(sqlCampos.ToString(), sqlValores.ToString());
                if (!r.Status)
                    r.Mensagem = "Não foi possível salvar o registro! Motivo: " + r.Mensagem;
                else
                {
                    r.Mensagem = "Registro salvo!";
                    // Only one link table is written per order. COMPONENTE goes to the machine
                    // table, ESTACAO_TRABALHO to the workstation table, and any other TipoTela to
                    // the work center table. CodigoVinculo is the foreign key in each case.
                    switch (objeto.TipoTela)
                    {
                        case ETipoTela.COMPONENTE:
                            ManterVinculoOMMaquina(r.CodigoRegistro, objeto.CodigoVinculo);
                            break;
                        case ETipoTela.ESTACAO_TRABALHO:
                            ManterVinsculoOMEstacaoTrabalho(r.CodigoRegistro, objeto.CodigoVinculo);
                            break;
                        default:
                            ManterVinculoOMCentroTrabalho(r.CodigoRegistro, objeto.CodigoVinculo);
                            break;
                    }
                    // Runs after the link whatever its outcome. The item mapper receives the new
                    // order key.
                    ManterVinculoOMItemConsumo(objeto.ItemConsumo, r.CodigoRegistro);
                }
                return r;
            }
            catch (Exception e)
            {
                r.Mensagem = e.Message;
                r.Status = false;
                return r;
            }
        }

        /// <summary>
        /// Expects the aliased columns from ObterListaOrdemManutencao (codigoct, nomect, codigom,
        /// nomemqn, codigoest, nomeest, nome) besides the order's own columns.
        /// </summary>
        protected override OrdemManutencao PreencherDominioProblema(ICursor cursor)
        {
            OrdemManutencao obj = new OrdemManutencao();
            obj.Codigo = cursor.ObtenhaLongo("pk_id");
            obj.Numero = cursor.ObtenhaString("numero");
            obj.DataCriacao = cursor.ObtenhaData("data_criacao");
            obj.DataInicio = cursor.ObtenhaData("data_inicio");
            obj.DataTermino = cursor.ObtenhaData("data_termino");
            obj.HoraInicio = cursor.ObtenhaData("hora_inicio").TimeOfDay;
            obj.HoraTermino = cursor.ObtenhaData("hora_termino").TimeOfDay;
            obj.ExigeParada = cursor.ObtenhaInteiro("parada") == 1 ? true : false;
            obj.BaixaConsumo = cursor.ObtenhaInteiro("baixa_consumo") == 1 ? true : false;
            obj.Status = (EStatus)(cursor.ObtenhaInteiro("status"));

            // The three checks run in this order and each overwrites the one before. When more
            // than one link code is positive, the workstation wins over the machine, and the
            // machine over the work center. A missing link reads as 0 because the query coalesces
            // the codes.
            if (cursor.ObtenhaLongo("codigoct") > 0)
            {
                obj.TipoTela = ETipoTela.CENTRO_TRABALHO;
                obj.CodigoVinculo = cursor.ObtenhaLongo("codigoct");
                obj.NomeVinculo = cursor.ObtenhaString("nomect");
            }
            if (cursor.ObtenhaLongo("codigom") > 0)
            {
                obj.TipoTela = ETipoTela.COMPONENTE;
                obj.CodigoVinculo = cursor.ObtenhaLongo("codigom");
                obj.NomeVinculo = cursor.ObtenhaString("nomemqn"); ;
            }
            if (cursor.ObtenhaLongo("codigoest") > 0)
            {
                obj.TipoTela = ETipoTela.ESTACAO_TRABALHO;
                obj.CodigoVinculo = cursor.ObtenhaLongo("codigoest");
                obj.NomeVinculo = cursor.ObtenhaString("nomeest"); 
            }

            obj.CodigoVinculoManutencao = cursor.ObtenhaLongo("fk_manutencao");
            obj.Nome = cursor.ObtenhaString("nome");
            // Loads the consumption items with a separate query for every row read, keyed by this
            // order's pk_id.
            obj.ItemConsumo = new MapeadorOMItemConsumo(cursor.ObtenhaLongo("pk_id")).ObterListaOMItemConsumo();


            return obj;
        }

        #region [ -- Métodos Privados -- ]

        /// <summary>
        /// Inserts a machine link unless the existence check reports one. An existing link returns
        /// success without writing, and a failed check counts as no link.
        /// </summary>
        private Retorno ManterVinculoOMMaquina(long codigoOM, long codigoM)
        {
            Retorno r = new Retorno();
            StringBuilder sql = new StringBuilder();

            if (!VerificarSeExisteVinculoComponente("tb_chf_om_maquina", codigoOM, codigoM).Status)
            {
                sql.AppendLine("insert into tb_chf_om_maquina (fk_ordemmanutencao, fk_maquina) ");
                sql.AppendLine(" values (" + codigoOM + ", " + codigoM + ") ");

                try
                {
                    int i = ObtenhaComando(sql.ToString()).Execute();
                    // Success means the insert affected at least one row.
                    r.Status = i > 0;
                    sql.Clear();
                }
                catch (Exception e)
                {
                    r.Status = false;
                    r.Mensagem = e.Message;
                }
            }
            else
            {
                r.Status = true;
            }

            return r;
        }

        /// <summary>
        /// Same flow as the machine link, but for the workstation link table.
        /// </summary>
        private Retorno ManterVinsculoOMEstacaoTrabalho(long codigoOM, long codigoEstacao)
        {
            Retorno r = new Retorno();
            StringBuilder sql = new StringBuilder();

            if (!VerificarSeExisteVinculoComponente("tb_chf_om_estacao_trabalho", codigoOM, codigoEstacao).Status)
            {
                sql.AppendLine("insert into tb_chf_om_estacao_trabalho (fk_ordemmanutencao, fk_estacaotrabalho) ");
                sql.AppendLine(" values (" + codigoOM + ", " + codigoEstacao + ") ");

                try
                {
                    int i = ObtenhaComando(sql.ToString()).Execute();
                    r.Status = i > 0;
                    sql.Clear();
                }
                catch (Exception e)
                {
                    r.Status = false;
                    r.Mensagem = e.Message;
                }
            }
            else
            {
                r.Status = true;
            }

            return r;
        }

        /// <summary>
        /// Same flow as the machine link, but for the work center link table. Criar uses it for
        /// every TipoTela other than the two named cases.
        /// </summary>
        private Retorno ManterVinculoOMCentroTrabalho(long codigoOM, long codigoCentro)
        {
            Retorno r = new Retorno();
            StringBuilder sql = new StringBuilder();

            if (!VerificarSeExisteVinculoComponente("tb_chf_om_centro_trabalho", codigoOM, codigoCentro).Status)
            {
                sql.AppendLine("insert into tb_chf_om_centro_trabalho (fk_ordemmanutencao, fk_centrotrabalho) ");
                sql.AppendLine(" values (" + codigoOM + ", " + codigoCentro + ") ");

                try
                {
                    int i = ObtenhaComando(sql.ToString()).Execute();
                    r.Status = i > 0;
                    sql.Clear();
                }
                catch (Exception e)
                {
                    r.Status = false;
                    r.Mensagem = e.Message;
                }
            }
            else
            {
                r.Status = true;
            }

            return r;
        }

        /// <summary>
        /// Looks for a row matching both keys through a row-value comparison. Status is true when
        /// the cursor has at least one row. It is false when the cursor is empty or the query
        /// throws, so callers cannot tell absence from error.
        /// </summary>
        private Retorno VerificarSeExisteVinculoComponente(string tabela, long codigoOperador, long codigoComponente)
        {
            Retorno r = new Retorno();
            string coluna;
            StringBuilder sql = new StringBuilder();
            // Picks the second key column from the table name.
            switch (tabela)
            {
                case "tb_pcp_operador_tb_pcp_maquina":
                    coluna = "fk_maquina";
                    break;
                case "tb_pcp_operador_tb_pcp_turno":
                    coluna = "fk_turno";
                    break;
                case "tb_pcp_operador_tb_pcp_estacao_trabalho":
                    coluna = "fk_estacaotrabalho";
                    break;
                default:
                    coluna = "campo inexistente!";
                    break;
            }

            sql.AppendLine(" select fk_operador, " + coluna + " ");
            sql.AppendLine(" from " + tabela + " ");
            // For codes 7 and 12 this reads (fk_operador, column) = ( 7, 12).
            sql.AppendLine(" where (fk_operador, " + coluna + ") = ( " + codigoOperador + ", " + codigoComponente + ")");

            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString())
                     .ObtenhaCursor();
                r.Status = cursor.ExisteProximo();
            }
            catch (Exception e)
            {
                r.Status = false;
                r.Mensagem = e.Message;
            }

            return r;

        }

        /// <summary>
        /// Creates or edits each item, depending on whether the item mapper finds it for this
        /// order. r keeps only the last item's result. An empty list returns the fresh Retorno
        /// unchanged.
        /// </summary>
        private Retorno ManterVinculoOMItemConsumo(List<OMItemConsumo> itens, long codigoOM)
        {
            Retorno r = new Retorno();
            if (itens.Count > 0)
            {
                MapeadorOMItemConsumo map = new MapeadorOMItemConsumo(codigoOM);
                foreach (OMItemConsumo item in itens)
                {
                    if (!map.VerificaExistenciaOM(item.Codigo))
                        r = map.Criar(item);
                    else
                        r = map.Editar(item);
                }

            }

            return r;
        }

        #endregion

        /// <summary>
        /// Returns a single order despite its name. The LEFT JOINs give one row per combination of
        /// links, and each row overwrites obj, so the last row read wins. With no rows, or on any
        /// exception, a new empty OrdemManutencao is returned.
        /// </summary>
        public OrdemManutencao ObterListaOrdemManutencao(long codigoOM)
        {
            StringBuilder sql = new StringBuilder();
            OrdemManutencao obj = new OrdemManutencao();

            // The coalesce calls turn missing links into 0, which the > 0 tests in
            // PreencherDominioProblema rely on.
            sql.AppendLine("SELECT om.*, m.nome, coalesce(ct.pk_id, 0) as codigoct, ct.nome as nomect, coalesce(mqn.pk_id, 0) as codigom, ");
            sql.AppendLine("mqn.nome as nomemqn, coalesce(et.pk_id, 0) as codigoest, et.nome as nomeest  FROM tb_chf_ordem_manutencao om ");
            sql.AppendLine("LEFT JOIN tb_chf_om_centro_trabalho omct ON om.pk_id = omct.fk_ordemmanutencao ");
            sql.AppendLine("LEFT JOIN tb_chf_om_maquina omm ON om.pk_id = omm.fk_ordemmanutencao ");
            sql.AppendLine("LEFT JOIN tb_chf_om_estacao_trabalho omet ON om.pk_id = omet.fk_ordemmanutencao ");
            sql.AppendLine("LEFT JOIN tb_pcp_centro_trabalho ct ON omct.fk_centrotrabalho = ct.pk_id ");
            sql.AppendLine("LEFT JOIN tb_pcp_maquina mqn ON omm.fk_maquina = mqn.pk_id ");
            sql.AppendLine("LEFT JOIN tb_pcp_estacao_trabalho et ON omet.fk_estacaotrabalho = et.pk_id ");
            // m.nome supplies the nome column that PreencherDominioProblema reads.
            sql.AppendLine("LEFT JOIN tb_pcp_manutencao m ON om.fk_manutencao = m.pk_id ");
            sql.AppendLine(" where om.pk_id = " + codigoOM);

            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString())
                    .ObtenhaCursor();
                while (cursor.Proximo())
                {
                   obj = PreencherDominioProblema(cursor);
             
                }
            }
            catch
            {
                return obj;
            }
            return obj;
        }

        /// <summary>
        /// Writes the numeric enum value to one order. Status is false, with no message, when no
        /// row has that pk_id.
        /// </summary>
        public Retorno AtualizarStatusOrdemManutencao(EStatus status, long codigoOM)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("UPDATE tb_chf_ordem_manutencao SET status = " + (int)status + " ");
            sql.AppendLine(" WHERE pk_id = " + codigoOM);
            try
            {
                int i = ObtenhaComando(sql.ToString()).Execute();
                return new Retorno() { Status = i > 0 };
            }
            catch (Exception e)
            {
                return new Retorno() { Status = false, Mensagem = e.Message };
            }
        }

        /// <summary>
        /// Changes every consumption item row that matches both the order and codigoP as
        /// fk_produtoconsumo. Success means at least one row changed.
        /// </summary>
        public Retorno AtualizarStatusItemManutencao(EStatus status, long codigoOM, long codigoP)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("UPDATE tb_chf_om_item_consumo SET status = " + (int)status + " ");
            sql.AppendLine(" WHERE fk_ordemmanutencao = " + codigoOM + " and fk_produtoconsumo = " + codigoP);

            try
            {
                int i = ObtenhaComando(sql.ToString()).Execute();
                return new Retorno() { Status = i > 0 };
            }
            catch (Exception e)
            {
                return new Retorno() { Status = false, Mensagem = e.Message };
            }
        }


    }

}
