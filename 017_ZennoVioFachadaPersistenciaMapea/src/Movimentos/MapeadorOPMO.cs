/*
 * Persists the labor entries of a production order in tb_chf_op_mao_obra and keeps each entry's
 * optional link to a workstation or machine in one of two link tables. Creation and editing write
 * the labor row first and then call the link step, which inserts a link row only when the pair is
 * not already present. A work-center type never gets a link row. Deletion removes any link rows
 * before the labor row. Both readers run nearly the same joined query, where CASE expressions pick
 * station, then machine, then work center as the source of time, component id, type text and name,
 * and PreencherDominioProblema turns each row into an IMaoDeObra whose cost is the hourly cost
 * times the hours.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    /// <summary>
    /// Mapeador para a Mão de obra de uma ordem de produção.
    /// </summary>
    internal class MapeadorOPMO : MapeadorCRUD<IMaoDeObra>
    {
        /// <summary>
        /// Código da ordem de produção dona da mão de obra.
        /// </summary>
        private long CodigoOP { get; set; }

        /// <summary>
        /// Verdadeiro caso os custos devem ser recalculados antes das consultas.
        /// </summary>
        private Boolean CustosAtualizados { get; set; }

        /// <summary>
        /// Construtor da classe de acesso a dados da mão de obra da ordem de produção.
        /// </summary>
        /// <param name="codigoOP">Código da ordem de produçao</param>
        public MapeadorOPMO(long codigoOP, bool custosAtualizados = false)
        {
            // Tabela and CampoIdentificador are set for the MapeadorCRUD base and are also reused
            // as this.Tabela in ExcluirMaoDeObraOP and VerificarSeExisteMaoDeObra.
            this.Tabela = "tb_chf_op_mao_obra";
            this.CampoIdentificador = "pk_id";
            this.CodigoOP = codigoOP;
            // When true, ObterMaoDeObrasPorCentroTrabalho reads the operator's current cost
            // (o.custo) instead of the hourly cost stored on the labor row;
            // ObterMaoDeObraPorCodigo always reads the stored one.
            this.CustosAtualizados = custosAtualizados;
        }

        /// <summary>
        /// Cria o cadastro da mão de obra no banco de dados.
        /// </summary>
        /// <param name="objeto">Objeto mão de obra</param>
        /// <returns>Resposta informando o sucesso ou falha da operação.</returns>
        public override Retorno Criar(IMaoDeObra objeto)
        {
            Retorno resposta = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The column order here must match the order of the four values appended below.
            campos.Append("fk_centrotrabalho, fk_operador, custo_hora, custo_mao_obra ");
            valores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            valores.Append(objeto.CodigoOperador.ToString() + ", ");
            // Decimal ToString follows the current culture, so a comma separator is swapped for a
            // dot in the SQL literal, e.g. 12,5 is written as 12.5.
            valores.Append(objeto.CustoHora.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.CustoMaoDeObra.ToString().Replace(",", "."));

            try
            {
                resposta = this.CriarRegistro(campos.ToString(), valores.ToString());

                if (!resposta.Status)
                    resposta.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resposta.Mensagem;

                else
                {
                    resposta.Mensagem = "Cadastro salvo!";
                    // The new key must be on the object before the link step, because that step
                    // writes objeto.Codigo into fk_op_mao_obra.
                    objeto.Codigo = resposta.CodigoRegistro;
                    // The link step's Retorno replaces the one from CriarRegistro, so the caller
                    // gets the link outcome and message; for a work-center type that is a plain
                    // new Retorno(true).
                    resposta = ManterVinculoMaoDeObraComponente(objeto);
                }
                return resposta;
            }
            catch (Exception ex)
            {
                // Exceptions from the insert or from the link step end here as a failed Retorno
                // carrying the exception text.
                resposta.Mensagem = ex.Message;
                resposta.Status = false;
                return resposta;
            }
        }

        /// <summary>
        /// Acessa o banco de dados e edita o cadastro da mão de obra.
        /// </summary>
        /// <param name="objeto">Mão de obra.</param>
        /// <returns>Resposta de sucesso ou falha da operação.</returns>
        public override Retorno Editar(IMaoDeObra objeto)
        {
            Retorno resposta = new Retorno();
            StringBuilder parametros = new StringBuilder();

            // Decimals get the same comma-to-dot swap as in Criar.
            parametros.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            parametros.Append("fk_operador = " + objeto.CodigoOperador.ToString() + ", ");
            parametros.Append("custo_hora = " + objeto.CustoHora.ToString().Replace(",", ".") + ", ");
            parametros.Append("custo_mao_obra = " + objeto.CustoMaoDeObra.ToString().Replace(",", "."));


            try
            {
                // Editing touches the labor row; when the component link changes, the old link rows
                // are removed before the new one is added.
                resposta = this.EditarRegistro(parametros.ToString(), objeto.Codigo);
                if (!resposta.Status)
                    resposta.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + resposta.Mensagem;

                else
                {
                    // This check is false only for a station or machine type whose (labor code,
                    // CodigoComponente) pair has no link row; a work-center type skips the block
                    // entirely.
                    if (!VerificarSeExisteVinculo(objeto))
                    {
                        // Both link tables are cleared whatever the new type is, since the
                        // previous link may sit in either of them.
                        this.ObtenhaComando("DELETE FROM tb_chf_op_mao_obra_estacao_trabalho WHERE fk_op_mao_obra = " + objeto.Codigo.ToString()).Execute();
                        this.ObtenhaComando("DELETE FROM tb_chf_op_mao_obra_maquina WHERE fk_op_mao_obra = " + objeto.Codigo.ToString()).Execute();
                    }
                    // Status comes from the link step, but the message is then overwritten with
                    // the edit text whatever that status is.
                    resposta = ManterVinculoMaoDeObraComponente(objeto);
                    resposta.Mensagem = "Cadastro alterado!";
                }

                return resposta;
            }
            catch (Exception ex)
            {
                resposta.Mensagem = ex.Message;
                resposta.Status = false;
                return resposta;
            }
        }




        /// <summary>
        /// Exclui o cadastro da mão de obra.
        /// </summary>
        /// <param name="objeto">Mão de obra.</param>
        /// <returns>Resposta de sucesso ou falha da operação.</returns>
        public Retorno ExcluirMaoDeObraOP(IMaoDeObra objeto)
        {
            StringBuilder apagaSQL = new StringBuilder();
            Retorno resultado = new Retorno();

            //verifica se existe algum vinculo com o componente.
            if (objeto.TipoComponente != ETipoComponente.CentroTrabalho)
            {
                //se o componente existir, comando para apagar o vinculo.
                if (VerificarSeExisteVinculoParaExclusao(objeto.Codigo, objeto.TipoComponente))
                {
                    // Any type other than EstacaoTrabalho maps to the machine table here.
                    string tabelaVinculo = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_chf_op_mao_obra_estacao_trabalho" : "tb_chf_op_mao_obra_maquina";

                    // Link rows point at this labor row through fk_op_mao_obra and are deleted
                    // first; this check and delete run outside the try, so an exception from them
                    // reaches the caller instead of becoming a failed Retorno.
                    apagaSQL.AppendLine("DELETE FROM " + tabelaVinculo + " WHERE fk_op_mao_obra = " + objeto.Codigo.ToString() + ";");
                    this.ObtenhaComando(apagaSQL.ToString()).Execute();
                    // Clearing the builder keeps the link DELETE from running a second time
                    // together with the labor DELETE below.
                    apagaSQL.Clear();
                }
            }

            //apaga a mão de obra.
            apagaSQL.AppendLine("DELETE FROM " + this.Tabela + " WHERE pk_id = " + objeto.Codigo.ToString() + ";");

            try
            {
                int linhasAfetadas = this.ObtenhaComando(apagaSQL.ToString()).Execute();
                // Zero affected rows, e.g. a code with no matching row, gives Status false and the
                // failure message.
                resultado = new Retorno(linhasAfetadas > 0);//Verifica se alguma linha foi afetada.

                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível excluir a mão de obra! Motivo: " + resultado.Mensagem;

                else
                {
                    resultado.Mensagem = "Mão de Obra excluída!";
                }

                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }

        /// <summary>
        /// Verifica se existe algum vinculo da mão de obra com estação de trabalho ou máquina.
        /// </summary>
        /// <param name="codigo">Código da mão de obra.</param>
        /// <param name="eTipo">Estação de trabalho ou máquina.</param>
        /// <returns>Verdadeiro para caso exista vínculo.</returns>
        private bool VerificarSeExisteVinculoParaExclusao(long codigo, ETipoComponente eTipo)
        {
            StringBuilder sql = new StringBuilder();
            // Unlike VerificarSeExisteVinculo, this matches every link row of the labor whatever
            // component it points to; ExcluirMaoDeObraOP never calls it for a work-center type.
            string tabelaVinculo = eTipo == ETipoComponente.EstacaoTrabalho ? "tb_chf_op_mao_obra_estacao_trabalho" : "tb_chf_op_mao_obra_maquina";

            sql.Append(" SELECT * FROM " + tabelaVinculo + " ");
            sql.Append("WHERE fk_op_mao_obra = " + codigo.ToString());

            // True as soon as the cursor reports a first row.
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Vincula a mão de obra da operação com a máquina ou estação de trabalho.
        /// </summary>
        /// <param name="objeto">Mão de obra.</param>
        /// <returns>Verdadeiro para valor cadastrado com sucesso.</returns>
        private Retorno ManterVinculoMaoDeObraComponente(IMaoDeObra objeto)
        {

            // A work-center type or an already present pair makes this check true, so nothing is
            // inserted and a plain successful Retorno is returned.
            if (!VerificarSeExisteVinculo(objeto))
            {

                StringBuilder valores = new StringBuilder();
                Retorno resposta = new Retorno();

                // Table and key column are chosen together, and any type other than
                // EstacaoTrabalho goes to the machine table.
                string tabelaVinculo = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_chf_op_mao_obra_estacao_trabalho" : "tb_chf_op_mao_obra_maquina";
                string campoIdComponente = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "fk_op_estacao_trabalho" : "fk_op_maquina";

                // For a station link with Codigo 15 and CodigoCompMov 7 this builds INSERT INTO
                // tb_chf_op_mao_obra_estacao_trabalho (fk_op_mao_obra, fk_op_estacao_trabalho )
                // VALUES (15, 7).
                valores.Append("INSERT INTO " + tabelaVinculo + " (fk_op_mao_obra, " + campoIdComponente + " ) ");
                valores.Append("VALUES (");
                valores.Append(objeto.Codigo.ToString() + ", ");
                // The insert uses CodigoCompMov while the existence check uses CodigoComponente;
                // for objects read by this mapper both come from the same CASE expression, so they
                // hold the same id.
                valores.Append(objeto.CodigoCompMov.ToString() + ")");

                try
                {
                    int linhasTabelaVinculo = this.ObtenhaComando(valores.ToString()).Execute();
                    resposta = new Retorno(linhasTabelaVinculo > 0);//Verifica se alguma linha foi afetada.

                    if (!resposta.Status)
                        resposta.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resposta.Mensagem;

                    else
                    {
                        resposta.Mensagem = "Cadastro salvo!";
                    }

                    return resposta;
                }
                catch (Exception ex)
                {
                    resposta.Mensagem = ex.Message;
                    resposta.Status = false;
                    return resposta;
                }

            }
            else
                return new Retorno(true);
        }

        /// <summary>
        /// Verifica a existencia de uma mão de obra.
        /// </summary>
        /// <param name="objeto">Mão de obra.</param>
        /// <returns>Verdadeiro para caso exista um cadastro.</returns>
        public bool VerificarSeExisteMaoDeObra(IMaoDeObra objeto)
        {
            StringBuilder sql = new StringBuilder();

            // The labor row is checked by pk_id alone, with no filter on the order.
            sql.Append(" SELECT * FROM " + this.Tabela + " ");
            sql.Append("WHERE pk_id = " + objeto.Codigo.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            return cursor.ExisteProximo();
        }

        /// <summary>
        /// Verifica se o já existe vinculo com a tabela de mão de obra.
        /// </summary>
        /// <param name="objeto">Mão de obra.</param>
        /// <returns>Verdadeiro para vinculo encontrado.</returns>
        public bool VerificarSeExisteVinculo(IMaoDeObra objeto)
        {
            // Work-center labor has no link table, so it is reported as linked, which keeps Editar
            // and ManterVinculoMaoDeObraComponente from deleting or inserting link rows for it.
            if (objeto.TipoComponente == ETipoComponente.CentroTrabalho)
                return true;

            StringBuilder sql = new StringBuilder();

            string tabelaVinculo = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_chf_op_mao_obra_estacao_trabalho" : "tb_chf_op_mao_obra_maquina";
            string campoIdComponente = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "fk_op_estacao_trabalho" : "fk_op_maquina";

            sql.Append(" SELECT * FROM " + tabelaVinculo + " ");
            // Both columns are compared at once as a row value, e.g. (fk_op_mao_obra,
            // fk_op_maquina) = (15,7), so a link from the same labor to another component does not
            // count.
            sql.Append("WHERE (fk_op_mao_obra, " + campoIdComponente + ") = (" + objeto.Codigo.ToString() + "," + objeto.CodigoComponente.ToString() + ")");
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;


        }

        /// <summary>
        /// Obtem uma lista de mãos de obra da tabela OPMO.
        /// </summary>
        /// <param name="codigoCT">Código do centro de trabalho da operação.</param>
        /// <returns>Lista de mãos de obra.</returns>
        public List<IMaoDeObra> ObterMaoDeObrasPorCentroTrabalho(long codigoCT)
        {

            List<IMaoDeObra> lista = new List<IMaoDeObra>();
            StringBuilder sqlSelect = new StringBuilder();

            sqlSelect.AppendLine("select mo.pk_id, o.pk_id as codigo_operador, o.nome as nome_operador, mo.fk_centrotrabalho, ");
            // Either cost is aliased custo_operador, so PreencherDominioProblema reads it the same
            // way and derives CustoMaoDeObra from whichever was chosen.
            sqlSelect.AppendLine(this.CustosAtualizados ? "o.custo as custo_operador, " : " mo.custo_hora as custo_operador, ");

            // Each CASE tests the station link first, then the machine link, and otherwise falls
            // back to the work center, so a labor with a station link takes its time, id and name
            // from the station.
            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.tempo ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.tempo ");
            sqlSelect.AppendLine(" ELSE  ct.tempo END as tempo_producao, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.pk_id");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.pk_id ");
            sqlSelect.AppendLine(" ELSE  ct.pk_id END as codigo_componente, ");

            // These literal texts are what UtlGeral.ObterTipoComponente receives in
            // PreencherDominioProblema to set TipoComponente.
            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN 'Estação Trabalho' ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN 'Máquina' ");
            sqlSelect.AppendLine(" ELSE 'Centro Trabalho' END as tipo_componente, ");

            // codigo_componente_mov repeats the codigo_componente expression, so both fields of
            // the result get the same id.
            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.pk_id");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.pk_id ");
            sqlSelect.AppendLine(" ELSE  ct.pk_id END as codigo_componente_mov, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN e.nome ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN m.nome ");
            sqlSelect.AppendLine(" ELSE  c.nome END as nome_componente ");

            sqlSelect.AppendLine(" FROM tb_chf_op_mao_obra mo ");
            // The inner joins drop labor rows whose operator or work center has no match; the left
            // joins keep labor without any link, whose link columns are then null and send every
            // CASE to the work-center branch.
            sqlSelect.AppendLine(" INNER JOIN tb_pcp_operador o ON o.pk_id = mo.fk_operador");
            sqlSelect.AppendLine(" INNER JOIN tb_chf_op_centro_trabalho ct ON mo.fk_centrotrabalho = ct.pk_id ");
            sqlSelect.AppendLine(" INNER JOIN tb_pcp_centro_trabalho c ON c.pk_id = ct.fk_centrotrabalho");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_mao_obra_estacao_trabalho moet ON moet.fk_op_mao_obra = mo.pk_id ");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_mao_obra_maquina mom ON mom.fk_op_mao_obra = mo.pk_id");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_estacao_trabalho ee ON ee.pk_id = moet.fk_op_estacao_trabalho ");
            sqlSelect.AppendLine(" LEFT JOIN tb_pcp_estacao_trabalho e ON e.pk_id = ee.fk_estacaotrabalho");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_maquina em ON em.pk_id = mom.fk_op_maquina ");
            sqlSelect.AppendLine(" LEFT JOIN tb_pcp_maquina m ON m.pk_id = em.fk_maquina");
            // ct.pk_id equals the labor's fk_centrotrabalho, so this returns the labor of a single
            // work center.
            sqlSelect.AppendLine(" WHERE ct.pk_id = " + codigoCT.ToString());
            sqlSelect.AppendLine(" ORDER BY mo.pk_id ASC ");

            try
            {

                ICursor cursor = this.ObtenhaComando(sqlSelect.ToString()).ObtenhaCursor();

                // PreencherDominioProblema catches its own errors, so this catch sees command or
                // cursor failures, and rows read before such a failure stay in the returned list.
                while (cursor.Proximo())
                    lista.Add(PreencherDominioProblema(cursor));

            }
            catch
            {
                return lista;
            }

            return lista;
        }


        /// <summary>
        /// Obtem uma Mão de Obra por código.
        /// </summary>
        /// <param name="codigoMO">Código da mão de obra.</param>
        /// <returns>Mão de obra.</returns>
        public IMaoDeObra ObterMaoDeObraPorCodigo(long codigoMO)
        {
            IMaoDeObra mao = new MaoDeObra();
            StringBuilder sqlSelect = new StringBuilder();

            sqlSelect.AppendLine("select mo.pk_id, o.pk_id as codigo_operador, o.nome as nome_operador, ");
            // This reader always uses the stored hourly cost, whatever CustosAtualizados holds.
            sqlSelect.AppendLine(" mo.custo_hora as custo_operador, mo.fk_centrotrabalho, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.tempo ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.tempo ");
            sqlSelect.AppendLine(" ELSE  ct.tempo END as tempo_producao, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.pk_id");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.pk_id ");
            sqlSelect.AppendLine(" ELSE  ct.pk_id END as codigo_componente, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN ee.pk_id");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN em.pk_id ");
            sqlSelect.AppendLine(" ELSE  ct.pk_id END as codigo_componente_mov, ");


            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN 'Estação Trabalho' ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN 'Máquina' ");
            sqlSelect.AppendLine(" ELSE 'Centro Trabalho' END as tipo_componente, ");

            sqlSelect.AppendLine(" CASE WHEN moet.fk_op_mao_obra is not null THEN e.nome ");
            sqlSelect.AppendLine(" WHEN mom.fk_op_mao_obra is not null THEN m.nome ");
            sqlSelect.AppendLine(" ELSE  c.nome END as nome_componente ");
            sqlSelect.AppendLine(" FROM tb_chf_op_mao_obra mo ");
            sqlSelect.AppendLine(" INNER JOIN tb_pcp_operador o ON o.pk_id = mo.fk_operador");
            sqlSelect.AppendLine(" INNER JOIN tb_chf_op_centro_trabalho ct ON mo.fk_centrotrabalho = ct.pk_id ");
            sqlSelect.AppendLine(" INNER JOIN tb_pcp_centro_trabalho c ON c.pk_id = ct.fk_centrotrabalho");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_mao_obra_estacao_trabalho moet ON moet.fk_op_mao_obra = mo.pk_id ");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_mao_obra_maquina mom ON mom.fk_op_mao_obra = mo.pk_id");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_estacao_trabalho ee ON ee.pk_id = moet.fk_op_estacao_trabalho ");
            sqlSelect.AppendLine(" LEFT JOIN tb_pcp_estacao_trabalho e ON e.pk_id = ee.fk_estacaotrabalho");
            sqlSelect.AppendLine(" LEFT JOIN tb_chf_op_maquina em ON em.pk_id = mom.fk_op_maquina ");
            sqlSelect.AppendLine(" LEFT JOIN tb_pcp_maquina m ON m.pk_id = em.fk_maquina");
            sqlSelect.AppendLine(" WHERE mo.pk_id = " + codigoMO.ToString());

            try
            {
                ICursor cursor = this.ObtenhaComando(sqlSelect.ToString()).ObtenhaCursor();

                // When no row matches, or on any error, an unfilled MaoDeObra is returned rather
                // than null, so callers must look at its fields to tell.
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return PreencherDominioProblema(cursor);
                }

                return mao;
            }
            catch
            {
                return mao;
            }
        }


        /// <summary>
        /// Método para preencher a partir de um ICursor, o domínio mão de obra.
        /// </summary>
        /// <param name="cursor">Cursor de acesso a banco de dados.</param>
        /// <returns>Mão de obra preenchida.</returns>
        protected override IMaoDeObra PreencherDominioProblema(ICursor cursor)
        {
            IMaoDeObra maoDeObra = new MaoDeObra();

            try
            {
                maoDeObra.Codigo = cursor.ObtenhaLongo("pk_id");

                // Depends on the literal type texts produced by the CASE in the queries above.
                maoDeObra.TipoComponente = Utilitarios.UtlGeral.ObterTipoComponente(cursor.ObtenhaString("tipo_componente"));
                maoDeObra.CodigoCompMov = cursor.ObtenhaLongo("codigo_componente_mov");

                maoDeObra.CodigoComponente = cursor.ObtenhaLongo("codigo_componente");
                maoDeObra.NomeComponente = cursor.ObtenhaString("nome_componente");

                maoDeObra.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");

                //Operador
                maoDeObra.NomeOperador = cursor.ObtenhaString("nome_operador");
                // custo_operador holds whichever cost the query selected, stored or current.
                maoDeObra.CustoHora = cursor.ObtenhaDecimal("custo_operador");
                maoDeObra.CodigoOperador = cursor.ObtenhaLongo("codigo_operador");

                //Tempo e custo
                maoDeObra.HorasTrabalhadas = cursor.ObtenhaString("tempo_producao");
                // HorasTrabalhadas is converted to a TimeSpan and its TotalHours, printed and
                // parsed in the current culture, multiplies the hourly cost; a time that converts
                // to 1 h 30 min gives 1.5, so a cost of 30 yields 45.
                maoDeObra.CustoMaoDeObra = maoDeObra.CustoHora * decimal.Parse(Utilitarios.UtlFormatacao.ConverteParaTimeSapn(maoDeObra.HorasTrabalhadas).TotalHours.ToString());
            }
            catch
            {
                // Any read or conversion error returns the object filled up to the failing field,
                // e.g. with CustoMaoDeObra unset when the time cannot be converted.
                return maoDeObra;
            }

            return maoDeObra;
        }
    }
}
