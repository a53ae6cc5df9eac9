/*
 * Persists raw-material entries of a production engineering record in tb_pcp_eng_materia_prima,
 * each tied to a unit, an engineering record and a work center, and keeps an optional link from
 * the entry to a machine or a workstation in one of two side tables. Create and edit build SQL
 * text by hand, run it through the inherited CRUD helpers, and then write the link row using the
 * entry id held in CodigoMPMov. Both read queries return the same column aliases, so one row
 * mapper fills the domain object for single and list lookups. Deleting an entry removes its link
 * row first, then its process controls, and only then the entry itself.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// TipoComponenteVinculo selects the link table throughout this mapper: exactly "Máquina" means
    /// the machine table, and any other value means the workstation table.
    /// </summary>
    internal class MapeadorEngenhariaMP : MapeadorCRUD<IMateriaPrima>
    {
        /// <summary>
        /// Gives the mapper its table and primary-key column; the register helpers called below
        /// receive only field text and an id.
        /// </summary>
        public MapeadorEngenhariaMP() : base() 
        {
            Tabela = "tb_pcp_eng_materia_prima";
            CampoIdentificador = "pk_id";
        }

        #region métodos de comandos aos banco de dados

        public override Retorno Criar(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlCampos = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();

            sqlCampos.Clear();
            sqlValores.Clear();

            sqlCampos.Append("fk_materiaprima, fk_unidade, fk_engenharia, fk_centrotrabalho, quantidade ");
            // Codigo is written as a quoted text literal with each single quote doubled, and null
            // becomes an empty string; the numeric codes that follow are written unquoted.
            sqlValores.Append("'" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            sqlValores.Append(objeto.UnidadeProducao.Codigo.ToString() + ", ");
            sqlValores.Append(objeto.CodigoVinculoEngenharia.ToString() + ", ");
            sqlValores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            // The decimal is rendered with the current culture and any comma is turned into a dot,
            // so 2,5 under a comma culture becomes 2.5 in the SQL.
            sqlValores.Append(objeto.Quantidade.ToString().Replace(",", "."));

            try
            {
                // CriarRegistro gets the column list and the matching value list in the same
                // order, so adding a column means appending to both builders.
                retorno = CriarRegistro(sqlCampos.ToString(), sqlValores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The new row id is stored on the object before the link is written, because
                    // the link insert uses CodigoMPMov as fk_eng_mp.
                    objeto.CodigoMPMov = retorno.CodigoRegistro;
                    // A null TipoComponenteVinculo passes this test, but
                    // ManterVinculoMaquinaEstacao returns success for null, so only a non-empty
                    // type writes a link; the link result then replaces the save result, so a
                    // failed link reports failure while the entry row stays saved.
                    if (objeto.TipoComponenteVinculo != "")
                        retorno = ManterVinculoMaquinaEstacao(objeto);
                }

                return retorno;
            }
            catch (Exception e)
            {
                // Exceptions from the helpers become a false Retorno carrying the exception text;
                // the SQL text is built before the try, so a null UnidadeProducao throws to the
                // caller instead.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }
        
        public override Retorno Editar(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlPares = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();

            // The update sets the same five columns as Criar, with the same quoting and
            // decimal-dot handling, and targets the row by CodigoMPMov.
            sqlPares.Append("fk_materiaprima = '" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            sqlPares.Append("fk_unidade = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            sqlPares.Append("fk_engenharia = " + objeto.CodigoVinculoEngenharia.ToString() + ", ");
            sqlPares.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            sqlPares.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", "."));

            try
            {
                retorno = EditarRegistro(sqlPares.ToString(), objeto.CodigoMPMov);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro Alterado!";

                    // Any existing link row for this entry is removed before the current component
                    // is written, so a changed component replaces the old link.
                    if (objeto.TipoComponenteVinculo != "" && objeto.TipoComponenteVinculo != null)
                    {
                        // Both tables are cleared, not only the one for the current type, so
                        // switching from machine to workstation leaves no row in the other table.
                        ObtenhaComando("DELETE FROM tb_pcp_eng_mp_maquina WHERE fk_eng_mp = " + objeto.CodigoMPMov.ToString()).Execute();
                        ObtenhaComando("DELETE FROM tb_pcp_eng_mp_estacao_trabalho WHERE fk_eng_mp = " + objeto.CodigoMPMov.ToString()).Execute();
                        // After these deletes, the duplicate check inside
                        // ManterVinculoMaquinaEstacao finds no row, so the insert always runs
                        // here.
                        retorno = ManterVinculoMaquinaEstacao(objeto);
                    }
                }
                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Inserts one link row pairing CodigoVinculoComponente with CodigoMPMov, unless the type
        /// is null or the same pair already exists; both of those cases count as success.
        /// </summary>
        private Retorno ManterVinculoMaquinaEstacao(IMateriaPrima objeto)
        {
            if (objeto.TipoComponenteVinculo == null)
                return new Retorno(true);

            StringBuilder sql = new StringBuilder();
            Retorno res = new Retorno();

            if (VerificarExistenciaVinculoComponente(objeto).Status)
                return new Retorno(true);

            // Only the exact text "Máquina" selects the machine table; any other non-null text,
            // including an empty one, selects the workstation table.
            string tabela = (objeto.TipoComponenteVinculo == "Máquina") ? "tb_pcp_eng_mp_maquina" : "tb_pcp_eng_mp_estacao_trabalho";
            string componente = (objeto.TipoComponenteVinculo == "Máquina") ? "fk_eng_maquina" : "fk_eng_estacao_trabalho";
            sql.Append("INSERT INTO " + tabela + " (" + componente + ", fk_eng_mp) ");
            sql.Append("VALUES (");
            sql.Append(objeto.CodigoVinculoComponente.ToString() + ", ");
            sql.Append(objeto.CodigoMPMov.ToString());
            sql.Append(")");
            try
            {
                int resultado = ObtenhaComando(sql.ToString()).Execute();
                // Success means the insert reported at least one affected row.
                res = new Retorno(resultado > 0);
                if (!res.Status)
                    res.Mensagem = "Não foi possível salvar o vínculo do componente! Motivo: " + res.Mensagem;
                else
                {
                    res.Mensagem = "Cadastro salvo!";
                }
            }
            catch (Exception e)
            {
                res.Mensagem = "Ocorreu um erro ao salvar o vínculo do componente! Erro: " + e.Message;
                res.Status = false;
                return res;
            }
            return res;
        }

        private Retorno ExcluirVinculoMPMaquinaEstacao(IMateriaPrima objeto)
        {
            // A null or empty type means there is no link to remove, which is reported as success.
            if (objeto.TipoComponenteVinculo == null || objeto.TipoComponenteVinculo == "")
                return new Retorno(true);

            StringBuilder sql = new StringBuilder();
            Retorno res = new Retorno();

            string tabela = (objeto.TipoComponenteVinculo == "Máquina") ? "tb_pcp_eng_mp_maquina" : "tb_pcp_eng_mp_estacao_trabalho";
            sql.Append("DELETE FROM " + tabela + " WHERE fk_eng_mp  = " + objeto.CodigoMPMov.ToString());

            try
            {
                int resultado = ObtenhaComando(sql.ToString()).Execute();
                // Status is true only when at least one row was deleted, so an entry that has a
                // type but no link row yields false here, and ExcluirMPEng then stops before
                // touching its controls or the entry.
                res = new Retorno(resultado > 0);
                if (!res.Status)
                    res.Mensagem = "Não foi possível excluir o vínculo do componente! Motivo: " + res.Mensagem;
                else
                {
                    res.Mensagem = "Cadastro salvo!";
                }
            }
            catch (Exception e)
            {
                res.Mensagem = "Ocorreu um erro ao salvar o vínculo do componente! Erro: " + e.Message;
                res.Status = false;
                return res;
            }
            return res;
        }

        /// <summary>
        /// Returns the entry with the given pk_id, or a new empty MateriaPrima, not null, when no
        /// row matches.
        /// </summary>
        public IMateriaPrima ObterMateriaPrimaEngenhariaPorCodigo(long codigoMpEng)
        {
            StringBuilder sql = new StringBuilder();
            IMateriaPrima Lista = new MateriaPrima();

            sql.Append("select emp.pk_id, emp.fk_materiaprima as codigo_mp, mp.fk_produto, pd.descricao as nome, mp.codigo_personalizado, emp.quantidade, ");
            // Without a secondary-unit match for the product and unit, the conversion factor
            // defaults to 1.
            sql.Append(" emp.fk_unidade, un.descricao as nome_unidade, un.unidade as sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append(" ct.pk_id as fk_centrotrabalho, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario,  ");
            // When both a machine and a workstation link exist, the machine wins; with neither,
            // the code is 0 and the name an empty string, which PreencherDominioProblema copies
            // into TipoComponenteVinculo.
            sql.Append(" CASE WHEN engmpmaq.fk_eng_mp is not null THEN engmpmaq.fk_eng_maquina ");
            sql.Append(" WHEN engmpet.fk_eng_mp is not null THEN engmpet.fk_eng_estacao_trabalho ELSE ");
            sql.Append(" 0 END as codigo_componente, ");
            sql.Append(" CASE WHEN engmpmaq.fk_eng_mp is not null THEN 'Máquina' ");
            sql.Append(" WHEN engmpet.fk_eng_mp is not null THEN 'Estação Trabalho' ELSE ");
            sql.Append(" '' END as nome_componente, ");
            sql.Append("ect.fk_engenharia as codigo_engenharia ");
            sql.Append(" FROM tb_pcp_eng_materia_prima emp");
            sql.Append(" INNER JOIN tb_pcp_eng_centro_trabalho ect ON ect.pk_id = emp.fk_centrotrabalho ");
            sql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
            // Here the product is reached through tb_pcp_materia_prima, whereas the list query
            // joins produto directly on the entry's fk_materiaprima.
            sql.Append(" INNER JOIN tb_pcp_materia_prima mp ON mp.pk_id = emp.fk_materiaprima ");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = mp.fk_produto ");
            sql.Append(" LEFT JOIN tb_pcp_eng_mp_maquina engmpmaq ON engmpmaq.fk_eng_mp = emp.pk_id ");
            sql.Append(" LEFT JOIN tb_pcp_eng_mp_estacao_trabalho engmpet ON engmpet.fk_eng_mp = emp.pk_id ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = mp.fk_produto and ruc.fk_unidade_secundaria = emp.fk_unidade ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            // The inner joins drop an entry whose work center, material, product or unit row is
            // missing, so the lookup then returns the empty object.
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = emp.fk_unidade ");
            sql.Append(" WHERE emp.pk_id = " + codigoMpEng.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // Only the first row is mapped; any further rows produced by the left joins are
            // ignored.
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                Lista = PreencherDominioProblema(cursor);
            }

            return Lista;
        }

        /// <summary>
        /// Returns all entries whose fk_centrotrabalho equals codigoCT, ordered by pk_id, or an
        /// empty list when none match.
        /// </summary>
        public List<IMateriaPrima> ObterListaMateriaPrimaEngenhariaPorCT(long codigoCT)
        {
            StringBuilder sql = new StringBuilder();
            List<IMateriaPrima> Lista = new List<IMateriaPrima>();

            sql.Append("select emp.pk_id, emp.fk_materiaprima as codigo_mp, pd.descricao as nome, emp.quantidade, ");
            sql.Append(" emp.fk_unidade, un.descricao as nome_unidade, un.unidade as sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sql.Append(" ct.pk_id as fk_centrotrabalho, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario,  ");
            sql.Append(" CASE WHEN engmpmaq.fk_eng_mp is not null THEN engmpmaq.fk_eng_maquina ");
            sql.Append(" WHEN engmpet.fk_eng_mp is not null THEN engmpet.fk_eng_estacao_trabalho ELSE ");
            sql.Append(" 0 END as codigo_componente, ");
            sql.Append(" CASE WHEN engmpmaq.fk_eng_mp is not null THEN 'Máquina' ");
            sql.Append(" WHEN engmpet.fk_eng_mp is not null THEN 'Estação Trabalho' ELSE ");
            sql.Append(" '' END as nome_componente, ");
            sql.Append("ect.fk_engenharia as codigo_engenharia ");
            sql.Append(" FROM tb_pcp_eng_materia_prima emp");
            sql.Append(" INNER JOIN tb_pcp_eng_centro_trabalho ect ON ect.pk_id = emp.fk_centrotrabalho ");
            sql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
            sql.Append(" INNER JOIN produto pd ON pd.codigo = emp.fk_materiaprima ");
            sql.Append(" LEFT JOIN tb_pcp_eng_mp_maquina engmpmaq ON engmpmaq.fk_eng_mp = emp.pk_id ");
            sql.Append(" LEFT JOIN tb_pcp_eng_mp_estacao_trabalho engmpet ON engmpet.fk_eng_mp = emp.pk_id ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pd.codigo and ruc.fk_unidade_secundaria = emp.fk_unidade ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = emp.fk_unidade ");
            sql.Append(" WHERE emp.fk_centrotrabalho = " + codigoCT.ToString());
            sql.Append(" ORDER BY emp.pk_id ASC ");

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // The loop runs while Proximo returns true, mapping the row it moves to.
            while (cursor.Proximo())
                Lista.Add(PreencherDominioProblema(cursor));

            return Lista;
        }

        /// <summary>
        /// Reads only aliases that both select queries supply, so a new field read here must be
        /// added to both queries.
        /// </summary>
        protected override IMateriaPrima PreencherDominioProblema(ICursor cursor)
        {
            IMateriaPrima mp = new MateriaPrima();
            mp.Codigo = cursor.ObtenhaString("codigo_mp");
            mp.CodigoMPMov = cursor.ObtenhaLongo("pk_id");
            mp.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
            mp.Nome = cursor.ObtenhaString("nome");
            mp.CodigoVinculoEngenharia = cursor.ObtenhaLongo("codigo_engenharia");
            mp.UnidadeProducao = new UnidadeMedida
            {
                Codigo =cursor.ObtenhaLongo("fk_unidade"),
                Nome = cursor.ObtenhaString("nome_unidade"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };
            mp.Quantidade = cursor.ObtenhaDecimal("quantidade");
            mp.CustoUnitario = cursor.ObtenhaDecimal("custo_unitario");
            // CustoTotal is derived, not stored: a quantity of 2.5 with a unit cost of 4.00 gives
            // 10.00.
            mp.CustoTotal = mp.Quantidade * mp.CustoUnitario;
            mp.CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio_unitario");
            // Alternatives are not loaded here and start as an empty list.
            mp.MPAlternativas = new List<IMateriaPrima>();
            mp.TipoComponenteVinculo = cursor.ObtenhaString("nome_componente");
            mp.CodigoVinculoComponente = cursor.ObtenhaLongo("codigo_componente");

            return mp;
        }

        /// <summary>
        /// Removes an entry in the order link row, process controls, entry row, and returns at the
        /// first failing step with that step's Retorno.
        /// </summary>
        public Retorno ExcluirMPEng(IMateriaPrima objeto)
        {
            Retorno retorno = ExcluirVinculoMPMaquinaEstacao(objeto);

            if (!retorno.Status) return retorno;

            // Controls are looked up by entry id and engineering id under the MateriaPrima screen
            // type, then deleted through a second mapper instance.
            List<ProcessoControle> controles = new MapeadorProcessoEngControle(0).ObterListaControle(objeto.CodigoMPMov, objeto.CodigoVinculoEngenharia, ETipoTela.MateriaPrima, 0);
            retorno = new MapeadorProcessoEngControle(0).ExcluirControles(controles);

            if (!retorno.Status) return retorno;

            // On failure, the helper's message is appended directly after the fixed text, with no
            // separator.
            retorno = DestruirRegistro(objeto.CodigoMPMov);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        /// <summary>
        /// Status turns true only when a row with that pk_id is found; a missing row leaves the
        /// Retorno as constructed, and a query error gives false with the error text.
        /// </summary>
        public Retorno VerificarExistencia(IMateriaPrima mp)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();

            sql.AppendLine("select pk_id as id from tb_pcp_eng_materia_prima ");
            sql.AppendLine("where pk_id = "+mp.CodigoMPMov.ToString()+" ");
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    retorno.Status = cursor.ObtenhaLongo("id") > 0;
                }
            }
            catch (Exception e) { retorno = new Retorno(false, e.Message); }
            return retorno;
        }

        public Retorno VerificarExistenciaVinculoComponente(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();

            // Uses the same table and column choice as ManterVinculoMaquinaEstacao, so the check
            // looks where the insert would write.
            string tabela = (objeto.TipoComponenteVinculo == "Máquina") ? "tb_pcp_eng_mp_maquina" : "tb_pcp_eng_mp_estacao_trabalho";
            string componente = (objeto.TipoComponenteVinculo == "Máquina") ? "fk_eng_maquina" : "fk_eng_estacao_trabalho";

            sql.Append("SELECT fk_eng_mp FROM "+tabela);
            // The row-value comparison matches both columns at once, so only this exact entry and
            // component pair counts; for example, (15, 3) matches fk_eng_mp 15 with component 3.
            sql.AppendLine(" WHERE ("+"fk_eng_mp, "+ componente +") = (" + objeto.CodigoMPMov.ToString()+", "+objeto.CodigoVinculoComponente.ToString()+")");

            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    retorno.Status = cursor.ObtenhaLongo("fk_eng_mp") > 0;
                }
            }
            catch (Exception e) { retorno = new Retorno(false, e.Message); }
            return retorno;
        }

        /// <summary>
        /// Deletes each entry in list order with the same three steps as ExcluirMPEng; an empty
        /// list returns success without running any query.
        /// </summary>
        public Retorno ExcluirMPsEng(List<IMateriaPrima> MPs)
        {
            Retorno retorno = new Retorno();

            if (MPs.Count == 0)
                return new Retorno(true);

            try
            {
                foreach (IMateriaPrima mp in MPs)
                {
                    retorno = ExcluirVinculoMPMaquinaEstacao(mp);

                    // A failure in the link or control step returns at once with that step's
                    // message, skipping the final message rewrite below, and entries already
                    // processed stay deleted.
                    if (!retorno.Status) return retorno;

                    List<ProcessoControle> controles = new MapeadorProcessoEngControle(0).ObterListaControle(mp.CodigoMPMov, mp.CodigoVinculoEngenharia, ETipoTela.MateriaPrima, 0);
                    retorno = new MapeadorProcessoEngControle(0).ExcluirControles(controles);

                    if (!retorno.Status) return retorno;

                    // The loop stops at the first entry whose DestruirRegistro fails, and that
                    // result decides the final status and message.
                    retorno = DestruirRegistro(mp.CodigoMPMov);
                    if (!retorno.Status) break;
                }
            }
            catch (Exception e)
            {
                // An exception aborts the rest of the list, and earlier entries remain deleted.
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + e.Message;
                retorno.Status = false;
                return retorno;
            }

            // The loop either finished or broke on a failed destroy, so a true status here means
            // every entry was destroyed.
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }
        #endregion
    }
}
