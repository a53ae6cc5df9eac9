/*
 * Saves and reads the checkpoint controls of a production order in tb_chf_controle, along with
 * their boolean, value and period answer rows and a link row tying each control to a component of
 * the order. Criar inserts the control row, stores the generated key, upserts the answer rows
 * through the child mappers, and then inserts the component link chosen by TipoTela. Reads run a
 * left-joined query over the answer tables and the control catalog. The PreencherDominioProblema
 * overloads turn each cursor row into a control holding one answer of the kind named by
 * tipo_informacao. ExcluirControles deletes the link, the answers and the control row, in that
 * order.
 */
using ZennoVio.DominioProblema.Movimentos;
using SabreFramework.DominioProblema;
using System;
using System.Collections.Generic;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    /// <summary>
    /// CRUD mapper for control rows of one production order. The ETipoTela value selects matching
    /// tables, columns and aliases in ManterVinculoTipo, ExcluirControles, ObterCodigoControle and
    /// the three query helpers.
    /// </summary>
    public class MapeadorProcessoControle : MapeadorCRUD<ProcessoControle>
    {
        /// <summary>
        /// Order code written into fk_ordemproducao of every row this instance creates. It is fixed
        /// at construction, so each order needs its own mapper instance.
        /// </summary>
        private Int64 CodigoMovimento { get; set; }
        public MapeadorProcessoControle(Int64 codigoMov)
        {
            Tabela = "tb_chf_controle";
            CampoIdentificador = "pk_id";
            this.CodigoMovimento = codigoMov;
        }

        /// <summary>
        /// Inserts one control row, then its answers and component link, and returns a single
        /// Retorno covering all of these steps.
        /// </summary>
        public override Retorno Criar(ProcessoControle objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The column list and the value list must stay in the same order. For example,
            // Controle.Codigo 7, ePontoChecagem 2, eTipoChecagem 1, ValidarChecagem true, Exigido
            // false and CodigoMovimento 55 give the values "7, 2, 1, 1, 0, 55".
            campos.Append("fk_controle, ponto_checagem, tipo_checagem, validar_checagem, exigido, fk_ordemproducao ");
            valores.Append(objeto.Controle.Codigo.ToString() + ", ");
            valores.Append(((Int32)objeto.Controle.ePontoChecagem).ToString() + ", ");
            valores.Append(((Int32)objeto.Controle.eTipoChecagem).ToString() + ", ");
            // Booleans are stored as 1 or 0.
            valores.Append((objeto.Controle.ValidarChecagem ? 1 : 0).ToString() + ", ");
            valores.Append((objeto.Controle.Exigido ? 1 : 0).ToString() + ", ");
            valores.Append(this.CodigoMovimento);

            try
            {
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
                    // The new key must be stored before the next calls run, because the answer
                    // upserts and the link insert all use CodigoNoMovimento as their foreign key.
                    objeto.Controle.CodigoNoMovimento = retorno.CodigoRegistro;
                    // The results of the three answer upserts are discarded. An exception from any
                    // of them, such as from a null answer list, lands in the catch below.
                    this.ManterVinculoProcessoControleBoleano(objeto);
                    this.ManterVinculoProcessoControleValor(objeto);
                    this.ManterVinculoProcessoControlePeriodo(objeto);

                    // Only a failed component link turns the result into a failure. Its message is
                    // appended to "Registro salvo!".
                    Retorno retornoTipo = this.ManterVinculoTipo(objeto);
                    if (!retornoTipo.Status)
                    {
                        retorno.Mensagem += retornoTipo.Mensagem;
                        retorno.Status = false;
                    }
                }

                return retorno;
            }
            catch (Exception ex)
            {
                // An exception turns into a failed Retorno with the exception text instead of
                // propagating to the caller.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }

        }
        /// <summary>
        /// Inserts the row that links the new control (CodigoNoMovimento) to the order component
        /// (CodigoDeVinculo). The table and columns come from TipoTela. A TipoTela outside the six
        /// cases inserts nothing and returns Retorno(false) with no message, which makes Criar
        /// report failure.
        /// </summary>
        private Retorno ManterVinculoTipo(ProcessoControle objeto)
        {
            String tabela = "";
            String campos = "";

            switch ((ETipoTela)objeto.TipoTela)
            {
                case ETipoTela.ordemProducaoCT:
                    tabela = " tb_chf_controle_tb_chf_op_centro_trabalho ";
                    campos = " chfcontrolepk_id, chfopcentrotrabalhopk_id ";
                    break;
                case ETipoTela.ordemProducaoET:
                    tabela = " tb_chf_controle_tb_chf_op_estacao_trabalho ";
                    campos = " chfcontrolepk_id, chfopestacaotrabalhopk_id ";
                    break;
                case ETipoTela.ordemProducaoMaquina:
                    tabela = " tb_chf_controle_tb_chf_op_maquina ";
                    campos = " chfcontrolepk_id, chfopmaquinapk_id ";
                    break;
                case ETipoTela.ordemProducaoMP:
                    tabela = " tb_chf_controle_tb_chf_op_mp ";
                    campos = " chfcontrolepk_id, chfopmppk_id ";
                    break;
                case ETipoTela.ordemProducaoPI:
                    tabela = " tb_chf_controle_tb_chf_op_pi ";
                    campos = " chfcontrolepk_id, chfoppipk_id ";
                    break;
                case ETipoTela.ordemProducaoRefugo:
                    tabela = " tb_chf_controle_tb_chf_op_refugo ";
                    campos = " chfcontrolepk_id, chfoprefugopk_id ";
                    break;

                default:
                    break;
            }

            if (tabela != "")
            {
                try
                {
                    // The values follow the column order: control key first, then component key.
                    // For example, control 40 with the machine component 9 inserts (40, 9) into
                    // tb_chf_controle_tb_chf_op_maquina.
                    Int32 row = this.ObtenhaComando("insert into " + tabela + " ( " + campos + ") values (" + objeto.Controle.CodigoNoMovimento.ToString() + ", " + objeto.Controle.CodigoDeVinculo.ToString() + ")").Execute();
                    // The result succeeds only when at least one row was inserted.
                    return new Retorno(row > 0);
                }
                catch (Exception ex)
                {
                    return new Retorno(false, ex.Message);
                }

            }

            return new Retorno(false);

        }

        /// <summary>
        /// Always throws NotSupportedException, so this mapper never updates control rows itself.
        /// </summary>
        public override Retorno Editar(ProcessoControle objeto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Base-class row reader used by ObterControle and by ObterListaControle(codigo). Those
        /// queries do not select codigo_vinculo_componente, so this overload leaves CodigoDeVinculo
        /// and TipoTela unset.
        /// </summary>
        protected override ProcessoControle PreencherDominioProblema(ICursor cursor)
        {
            ProcessoControle ProcessoControle = new ProcessoControle();

            ProcessoControle.Codigo = cursor.ObtenhaLongo("codigo_movimento");
            ProcessoControle.Controle.Codigo = cursor.ObtenhaLongo("codigo_controle");
            ProcessoControle.Controle.Nome = cursor.ObtenhaString("nome");
            ProcessoControle.Controle.Tipo.Nome = cursor.ObtenhaString("tipocontrole");
            ProcessoControle.TipoInformacao = cursor.ObtenhaInteiro("tipo_informacao");
            // A stored 1 means required, and any other value means not required.
            ProcessoControle.Controle.Exigido = cursor.ObtenhaInteiro("exigido") == 1;
            // tipo_informacao decides which single answer list is filled. Every value other than
            // Booleano or Valor is read as a period, and the other two lists are not assigned
            // here.
            if (ProcessoControle.TipoInformacao == (int)ETipoInformacao.Booleano)
            {
                List<ProcessoControleBoleano> lstProcessoControleB = new List<ProcessoControleBoleano>();
                ProcessoControleBoleano ControleB = new ProcessoControleBoleano();
                ControleB.Retorno = cursor.ObtenhaInteiro("retorno");
                lstProcessoControleB.Add(ControleB);
                ProcessoControle.ProcessoControleBoleanos = lstProcessoControleB;
            }
            else if (ProcessoControle.TipoInformacao == (int)ETipoInformacao.Valor)
            {
                List<ProcessoControleValor> lstProcessoControleV = new List<ProcessoControleValor>();
                ProcessoControleValor ControleV = new ProcessoControleValor();
                ControleV.Valor = cursor.ObtenhaDecimal("valor");
                ControleV.ValorFinal = cursor.ObtenhaDecimal("valor_final");
                lstProcessoControleV.Add(ControleV);
                ProcessoControle.ProcessoControleValores = lstProcessoControleV;
            }
            else
            {
                List<ProcessoControlePeriodo> lstProcessoControleP = new List<ProcessoControlePeriodo>();
                ProcessoControlePeriodo ControleP = new ProcessoControlePeriodo();
                ControleP.PeriodoInicial = cursor.ObtenhaData("periodo_inicial");
                ControleP.PeriodoFinal = cursor.ObtenhaData("periodo_final");
                lstProcessoControleP.Add(ControleP);
                ProcessoControle.ProcessoControlePeriodos = lstProcessoControleP;
            }

            return ProcessoControle;
        }

        /// <summary>
        /// Row reader for the screen-specific query. Besides the base fields, it reads
        /// codigo_vinculo_componente and records the screen type, which gives ExcluirControles both
        /// values it needs to delete the link row.
        /// </summary>
        private ProcessoControle PreencherDominioProblema(ICursor cursor, ETipoTela eTipoTela)
        {
            ProcessoControle ProcessoControle = new ProcessoControle();

            ProcessoControle.Codigo = cursor.ObtenhaLongo("codigo_movimento");
            ProcessoControle.Controle.Codigo = cursor.ObtenhaLongo("codigo_controle");
            ProcessoControle.Controle.Nome = cursor.ObtenhaString("nome");
            ProcessoControle.Controle.Tipo.Nome = cursor.ObtenhaString("tipocontrole");
            ProcessoControle.TipoInformacao = cursor.ObtenhaInteiro("tipo_informacao");
            ProcessoControle.Controle.Exigido = cursor.ObtenhaInteiro("exigido") == 1;
            ProcessoControle.Controle.CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo_componente");
            // The screen type is stored as its integer value. ExcluirControles and
            // ManterVinculoTipo cast it back to ETipoTela.
            ProcessoControle.TipoTela = (Int32)eTipoTela;

            if (ProcessoControle.TipoInformacao == (int)ETipoInformacao.Booleano)
            {
                List<ProcessoControleBoleano> lstProcessoControleB = new List<ProcessoControleBoleano>();
                ProcessoControleBoleano ControleB = new ProcessoControleBoleano();
                ControleB.Retorno = cursor.ObtenhaInteiro("retorno");
                lstProcessoControleB.Add(ControleB);
                ProcessoControle.ProcessoControleBoleanos = lstProcessoControleB;
            }
            else if (ProcessoControle.TipoInformacao == (int)ETipoInformacao.Valor)
            {
                List<ProcessoControleValor> lstProcessoControleV = new List<ProcessoControleValor>();
                ProcessoControleValor ControleV = new ProcessoControleValor();
                ControleV.Valor = cursor.ObtenhaDecimal("valor");
                ControleV.ValorFinal = cursor.ObtenhaDecimal("valor_final");
                lstProcessoControleV.Add(ControleV);
                ProcessoControle.ProcessoControleValores = lstProcessoControleV;
            }
            else
            {
                List<ProcessoControlePeriodo> lstProcessoControleP = new List<ProcessoControlePeriodo>();
                ProcessoControlePeriodo ControleP = new ProcessoControlePeriodo();
                ControleP.PeriodoInicial = cursor.ObtenhaData("periodo_inicial");
                ControleP.PeriodoFinal = cursor.ObtenhaData("periodo_final");
                lstProcessoControleP.Add(ControleP);
                ProcessoControle.ProcessoControlePeriodos = lstProcessoControleP;
            }

            return ProcessoControle;
        }

        /// <summary>
        /// Points each boolean answer at the new control key, then creates or edits it depending on
        /// whether a row already references that key.
        /// </summary>
        private void ManterVinculoProcessoControleBoleano(ProcessoControle objeto)
        {

            if (objeto.ProcessoControleBoleanos.Count > 0)
            {
                foreach (var boleano in objeto.ProcessoControleBoleanos)
                {
                    var mapeadorProcessoControlleBoleano = new MapeadorProcessoControleBoleano();
                    boleano.CodigoVinculo = objeto.Controle.CodigoNoMovimento;
                    // The existence check looks only at fk_controleprocesso. Once the first entry
                    // of the list is created, every later entry in the same list takes the edit
                    // path.
                    if (!mapeadorProcessoControlleBoleano.VerificarSeExisteVinculo(boleano))
                        mapeadorProcessoControlleBoleano.Criar(boleano);
                    else
                    {
                        // In the edit path the value written is always the first list entry's
                        // Retorno. For the first entry this changes nothing.
                        boleano.Retorno = objeto.ProcessoControleBoleanos[0].Retorno;
                        mapeadorProcessoControlleBoleano.Editar(boleano);
                    }
                }
            }
        }

        /// <summary>
        /// Same upsert as the boolean version for value answers, except that each entry keeps its
        /// own values when it is edited.
        /// </summary>
        private void ManterVinculoProcessoControleValor(ProcessoControle objeto)
        {
            if (objeto.ProcessoControleValores.Count > 0)
            {
                foreach (var valor in objeto.ProcessoControleValores)
                {
                    var mapeadorProcessoControlleValor = new MapeadorProcessoControleValor();
                    valor.CodigoVinculo = objeto.Controle.CodigoNoMovimento;
                    if (!mapeadorProcessoControlleValor.VerificarSeExisteVinculo(valor))
                        mapeadorProcessoControlleValor.Criar(valor);
                    else
                        mapeadorProcessoControlleValor.Editar(valor);
                }
            }
        }

        /// <summary>
        /// Same upsert for period answers, keyed by the new control key.
        /// </summary>
        private void ManterVinculoProcessoControlePeriodo(ProcessoControle objeto)
        {
            if (objeto.ProcessoControlePeriodos.Count > 0)
            {
                foreach (var periodo in objeto.ProcessoControlePeriodos)
                {
                    var mapeadorProcessoControllePeriodo = new MapeadorProcessoControlePeriodo();
                    periodo.CodigoVinculo = objeto.Controle.CodigoNoMovimento;
                    if (!mapeadorProcessoControllePeriodo.VerificarSeExisteVinculo(periodo))
                        mapeadorProcessoControllePeriodo.Criar(periodo);
                    else
                        mapeadorProcessoControllePeriodo.Editar(periodo);
                }
            }
        }

        /// <summary>
        /// Loads one control by its tb_chf_controle key. When no row matches, it returns a freshly
        /// constructed ProcessoControle. With the left joins, answer columns with no match come
        /// back empty.
        /// </summary>
        public ProcessoControle ObterControle(Int64 codigo)
        {
            ProcessoControle processoControle = new ProcessoControle();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT tptc.nome as tipocontrole, tpc.pk_id as codigo_controle, tcc.pk_id as codigo_movimento, tpc.nome , tcb.retorno, tcv.valor, tcv.valor_final, tcp.periodo_inicial, tcp.periodo_final, tipo_informacao, tcc.exigido ");
            sql.Append(" from tb_chf_controle tcc ");
            sql.Append("LEFT JOIN tb_chf_controle_booleano tcb ON tcc.pk_id = tcb.fk_controleprocesso LEFT JOIN tb_chf_controle_valor tcv ");
            sql.Append("ON tcc.pk_id = tcv.fk_controleprocesso LEFT JOIN tb_chf_controle_periodo tcp ON tcc.pk_id = tcp.fk_controleprocesso ");
            sql.Append("LEFT JOIN tb_pcp_controle tpc ON tcc.fk_controle = tpc.pk_id LEFT JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            sql.Append(" WHERE tcc.pk_id = " + codigo.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            // Only the first row is read. If several answer rows join to the control, the rest are
            // ignored.
            if (cursor.Proximo())
                processoControle = this.PreencherDominioProblema(cursor);

            return processoControle;
        }

        /// <summary>
        /// Lists every control of an order, one element per joined row. A control with more than
        /// one answer row therefore appears once for each of them.
        /// </summary>
        public List<ProcessoControle> ObterListaControle(Int64 codigo)
        {
            List<ProcessoControle> lstProcessoControles = new List<ProcessoControle>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT tptc.nome as tipocontrole, tpc.pk_id as codigo_controle, tcc.pk_id as codigo_movimento, tpc.nome , tcb.retorno, tcv.valor, tcv.valor_final, tcp.periodo_inicial, tcp.periodo_final, tipo_informacao, tcc.exigido ");
            sql.Append("FROM tb_chf_controle tcc ");
            sql.Append("LEFT JOIN tb_chf_controle_booleano tcb ON tcc.pk_id = tcb.fk_controleprocesso LEFT JOIN tb_chf_controle_valor tcv ");
            sql.Append("ON tcc.pk_id = tcv.fk_controleprocesso LEFT JOIN tb_chf_controle_periodo tcp ON tcc.pk_id = tcp.fk_controleprocesso ");
            sql.Append("LEFT JOIN tb_pcp_controle tpc ON tcc.fk_controle = tpc.pk_id LEFT JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            sql.Append(" WHERE tcc.fk_ordemproducao = " + codigo.ToString());
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                ProcessoControle processoControle = this.PreencherDominioProblema(cursor);
                lstProcessoControles.Add(processoControle);
            }
            return lstProcessoControles;
        }

        /// <summary>
        /// Lists the controls of an order that are linked to one component of the screen type. The
        /// three helpers add the select column, the join and the filter, and they share the same
        /// alias. For example, Maquina, component 9 and order 55 add "left join
        /// tb_chf_controle_tb_chf_op_maquina opmaqc" and "where tcc.fk_ordemproducao = 55 and
        /// opmaqc.chfopmaquinapk_id = 9".
        /// </summary>
        public List<ProcessoControle> ObterListaControle(Int64 codigoComponente, Int64 codigoOrdemProducao, ETipoTela eTipo, Int64 codigoControleMov = 0)
        {
            List<ProcessoControle> lst = new List<ProcessoControle>();
            StringBuilder sql = new StringBuilder();

            sql.Append("select tptc.nome as tipocontrole, tpc.pk_id as codigo_controle, tcc.pk_id as codigo_movimento, tpc.nome, ");
            sql.Append("tcb.retorno as retorno, tcv.valor as valor, ");
            sql.Append("tcv.valor_final, tcp.periodo_inicial, tcp.periodo_final, tpc.tipo_informacao, tcc.exigido, ");
            // This fragment ends the select list, so it has to come right before "from".
            sql.Append(this.ObterCamposVinculoComponente(eTipo));
            sql.Append("from tb_chf_controle tcc ");
            sql.Append("left join tb_chf_controle_booleano tcb on ");
            sql.Append("tcc.pk_id = tcb.fk_controleprocesso ");
            sql.Append("left join tb_chf_controle_valor tcv on ");
            sql.Append("tcc.pk_id = tcv.fk_controleprocesso ");
            sql.Append("left join tb_chf_controle_periodo tcp on ");
            sql.Append("tcc.pk_id = tcp.fk_controleprocesso ");
            sql.Append("left join tb_pcp_controle tpc on ");
            sql.Append("tcc.fk_controle = tpc.pk_id ");
            sql.Append("left join tb_pcp_tipo_controle tptc on ");
            sql.Append("tpc.fk_tipocontrole = tptc.pk_id ");
            sql.Append(this.ObterLeftJoinComponenteOrdemProducao(eTipo));
            sql.Append("where tcc.fk_ordemproducao = " + codigoOrdemProducao.ToString());
            // A value of 0 or less means no filter on the control key. A positive value narrows
            // the result to that single control.
            if (codigoControleMov > 0)
                sql.Append(" and tcc.pk_id = " + codigoControleMov.ToString() + " ");
            sql.Append(this.ObterWhereComponente(eTipo, codigoComponente));
            // Any exception while querying or reading returns the rows collected so far, which may
            // be none, and gives no error.
            try
            {
                ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    ProcessoControle processoControle = this.PreencherDominioProblema(cursor, eTipo);
                    lst.Add(processoControle);
                }
            }
            catch
            {
                return lst;
            }
            return lst;
        }

        /// <summary>
        /// Deletes only the tb_chf_controle row with this key through the base mapper. Its answer
        /// and link rows are left untouched. ExcluirControles deletes all of them.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno ret = new Retorno();

            ret = DestruirRegistro(Codigo);

            if (ret.Status)
                ret.Mensagem = "Cadastro excluido!";
            else
                ret.Mensagem = "Não foi possível excluir o cadastro!" + ret.Mensagem;
            return ret;
        }

        /// <summary>
        /// Returns the catalog control key linked to a component for the given screen type, taken
        /// from the first row found. It returns 0 when no row matches.
        /// </summary>
        public Int64 ObterCodigoControle(ETipoTela tipoTela, Int64 codigo)
        {
            StringBuilder sql = new StringBuilder();
            Int64 row = 0;
            switch (tipoTela)
            {
                case ETipoTela.ordemProducaoCT:
                    sql.Append("SELECT controlepk_id as pk_id FROM tb_pcp_centro_trabalho_tb_pcp_controle ");
                    sql.Append("WHERE centro_trabalhopk_id = " + codigo.ToString());
                    break;
                case ETipoTela.ordemProducaoET:
                    sql.Append("SELECT controle_pk_id as pk_id FROM tb_pcp_estacao_trabalho_tb_pcp_controle ");
                    sql.Append("WHERE estacaotrabalho_pk_id = " + codigo.ToString());
                    break;
                case ETipoTela.ordemProducaoMaquina:
                    sql.Append("SELECT tb_pcp_controlepk_id as pk_id FROM tb_pcp_maquina_tb_pcp_controle ");
                    sql.Append("WHERE tb_pcp_maquinapk_id = " + codigo.ToString());
                    break;
                case ETipoTela.ordemProducaoMP:
                    sql.Append("SELECT tb_pcp_controlepk_id as pk_id FROM tb_pcp_maquina_tb_pcp_controle ");
                    sql.Append("WHERE tb_pcp_maquinapk_id = " + codigo.ToString());
                    break;
                case ETipoTela.ordemProducaoPI:
                    sql.Append("SELECT tb_pcp_controlepk_id as pk_id FROM tb_pcp_maquina_tb_pcp_controle ");
                    sql.Append("WHERE tb_pcp_maquinapk_id = " + codigo.ToString());
                    break;
                case ETipoTela.ordemProducaoRefugo:
                    sql.Append("SELECT tb_pcp_controlepk_id as pk_id FROM tb_pcp_maquina_tb_pcp_controle ");
                    sql.Append("WHERE tb_pcp_maquinapk_id = " + codigo.ToString());
                    break;
                default:
                    break;
            }
            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo())
            {
                row = cursor.ObtenhaLongo("pk_id");
            }
            return row;
        }

        /// <summary>
        /// Builds the left join from the control to the component link table of the screen type.
        /// The alias it defines must match the ones used in ObterCamposVinculoComponente and
        /// ObterWhereComponente. Types outside the six cases return an empty string.
        /// </summary>
        private String ObterLeftJoinComponenteOrdemProducao(ETipoTela eTipo)
        {
            StringBuilder tabela = new StringBuilder();

            switch (eTipo)
            {
                case ETipoTela.ordemProducaoCT:
                    tabela.Append(" left join  tb_chf_controle_tb_chf_op_centro_trabalho opctc ");
                    tabela.Append("on opctc.chfcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.ordemProducaoET:
                    tabela.Append(" left join tb_chf_controle_tb_chf_op_estacao_trabalho opetc ");
                    tabela.Append("on opetc.chfcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.ordemProducaoMaquina:
                    tabela.Append(" left join tb_chf_controle_tb_chf_op_maquina opmaqc ");
                    tabela.Append("on opmaqc.chfcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.ordemProducaoMP:
                    tabela.Append(" left join tb_chf_controle_tb_chf_op_mp opmpc ");
                    tabela.Append("on opmpc.chfcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.ordemProducaoPI:
                    tabela.Append(" left join tb_chf_controle_tb_chf_op_pi oppic ");
                    tabela.Append("on oppic.chfcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.ordemProducaoRefugo:
                    tabela.Append(" left join tb_chf_controle_tb_chf_op_refugo oprefc ");
                    tabela.Append("on oprefc.chfcontrolepk_id = tcc.pk_id ");
                    break;
                default:
                    tabela.Append("");
                    break;
            }
            return tabela.ToString();
        }

        /// <summary>
        /// Returns the select-list column that exposes the linked component key as
        /// codigo_vinculo_componente, which the two-argument PreencherDominioProblema reads.
        /// </summary>
        private String ObterCamposVinculoComponente(ETipoTela eTipo)
        {
            switch (eTipo)
            {
                case ETipoTela.ordemProducaoCT:
                    return " opctc.chfopcentrotrabalhopk_id as codigo_vinculo_componente ";
                case ETipoTela.ordemProducaoET:
                    return " opetc.chfopestacaotrabalhopk_id as codigo_vinculo_componente ";
                case ETipoTela.ordemProducaoMaquina:
                    return " opmaqc.chfopmaquinapk_id as codigo_vinculo_componente ";
                case ETipoTela.ordemProducaoMP:
                    return " opmpc.chfopmppk_id as codigo_vinculo_componente ";
                case ETipoTela.ordemProducaoPI:
                    return " oppic.chfoppipk_id as codigo_vinculo_componente ";
                case ETipoTela.ordemProducaoRefugo:
                    return " oprefc.chfoprefugopk_id as codigo_vinculo_componente ";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the " and ..." condition that restricts the component link to codigoComponente.
        /// Types outside the six cases add no condition.
        /// </summary>
        private String ObterWhereComponente(ETipoTela eTipo, Int64 codigoComponente)
        {
            StringBuilder tabela = new StringBuilder();

            switch (eTipo)
            {
                case ETipoTela.ordemProducaoCT:
                    tabela.Append(" and opctc.chfopcentrotrabalhopk_id = " + codigoComponente.ToString());
                    break;
                case ETipoTela.ordemProducaoET:
                    tabela.Append(" and opetc.chfopestacaotrabalhopk_id = " + codigoComponente.ToString());
                    break;
                case ETipoTela.ordemProducaoMaquina:
                    tabela.Append(" and opmaqc.chfopmaquinapk_id = " + codigoComponente.ToString());
                    break;
                case ETipoTela.ordemProducaoMP:
                    tabela.Append(" and opmpc.chfopmppk_id = " + codigoComponente.ToString());
                    break;
                case ETipoTela.ordemProducaoPI:
                    tabela.Append(" and oppic.chfoppipk_id = " + codigoComponente.ToString());
                    break;
                case ETipoTela.ordemProducaoRefugo:
                    tabela.Append(" and oprefc.chfoprefugopk_id = " + codigoComponente.ToString());
                    break;
                default:
                    tabela.Append("");
                    break;
            }
            return tabela.ToString();
        }

        /// <summary>
        /// Deletes each given control with its component link and answers. Each control needs
        /// Codigo, Controle.CodigoDeVinculo and TipoTela filled, as the two-argument reader does.
        /// Controls whose TipoTela matches no case are skipped.
        /// </summary>
        public Retorno ExcluirControles(List<ProcessoControle> controles)
        {
            Retorno ret = new Retorno();

            // ret is overwritten on each processed control, so the returned result reflects only
            // the last control that was handled. If the list is empty or no control is handled,
            // the initial Retorno is returned.
            foreach (var controle in controles)
            {
                String tabela = "";
                String campos = "";

                switch ((ETipoTela)controle.TipoTela)
                {
                    case ETipoTela.ordemProducaoCT:
                        tabela = " tb_chf_controle_tb_chf_op_centro_trabalho ";
                        campos = " chfopcentrotrabalhopk_id, chfcontrolepk_id ";
                        break;
                    case ETipoTela.ordemProducaoET:
                        tabela = " tb_chf_controle_tb_chf_op_estacao_trabalho ";
                        campos = " chfopestacaotrabalhopk_id, chfcontrolepk_id ";
                        break;
                    case ETipoTela.ordemProducaoMaquina:
                        tabela = " tb_chf_controle_tb_chf_op_maquina ";
                        campos = " chfopmaquinapk_id, chfcontrolepk_id ";
                        break;
                    case ETipoTela.ordemProducaoMP:
                        tabela = " tb_chf_controle_tb_chf_op_mp ";
                        campos = " chfopmppk_id, chfcontrolepk_id ";
                        break;
                    case ETipoTela.ordemProducaoPI:
                        tabela = " tb_chf_controle_tb_chf_op_pi ";
                        campos = " chfoppipk_id, chfcontrolepk_id ";
                        break;
                    case ETipoTela.ordemProducaoRefugo:
                        tabela = " tb_chf_controle_tb_chf_op_refugo ";
                        campos = " chfoprefugopk_id, chfcontrolepk_id ";
                        break;
                    default:
                        break;
                }

                if (tabela != "")
                {
                    try
                    {
                        Int32 row = 0;
                        // Row-value comparison: the component column comes first, matching the
                        // value order. For example, CodigoDeVinculo 9 and Codigo 40 give
                        // "(chfopmaquinapk_id, chfcontrolepk_id) = (9, 40)". The link and answer
                        // rows are removed before the control row they reference.
                        row = this.ObtenhaComando("delete from " + tabela + " where (" + campos + ") = (" + controle.Controle.CodigoDeVinculo.ToString() + ", " + controle.Codigo.ToString() + ")").Execute();
                        row = this.ObtenhaComando("delete from tb_chf_controle_booleano where fk_controleprocesso = " + controle.Codigo.ToString()).Execute();
                        row = this.ObtenhaComando("delete from tb_chf_controle_valor where fk_controleprocesso = " + controle.Codigo.ToString()).Execute();
                        row = this.ObtenhaComando("delete from tb_chf_controle_periodo where fk_controleprocesso = " + controle.Codigo.ToString()).Execute();
                        row = this.ObtenhaComando("delete from tb_chf_controle where pk_id = " + controle.Codigo.ToString()).Execute();
                        ret = new Retorno(true, "Controles excluídos com sucesso!");
                    }
                    catch (Exception ex)
                    {
                        ret = new Retorno(false, ex.Message);
                    }

                }
            }
            return ret;
        }
    }
}
