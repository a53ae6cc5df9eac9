/*
 * Stores control entries for an engineering record in tb_pcp_eng_controle, and ties each one to a
 * component of a chosen ETipoTela through a link table for that kind. Criar inserts the entry,
 * then an item through MapeadorProcessoEngControleItem, then the link row, and passes the new key
 * along in Controle.CodigoNoMovimento. ObterListaControle builds one join whose alias, selected
 * link column and filter come from three switch helpers that must agree for each ETipoTela, and it
 * maps each row with the screen-aware PreencherDominioProblema overload. ExcluirControles later
 * uses the TipoTela and CodigoDeVinculo set by that overload to delete the link, the item detail
 * rows, the items and the entry, children first.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoEngControle : MapeadorCRUD<ProcessoControle>
    {

        /// <summary>
        /// Set once by the constructor and written into fk_engenharia of every row Criar inserts.
        /// </summary>
        long CodigoMovimento { get; set; }
        public MapeadorProcessoEngControle(long codigoMov) : base()
        {
            this.Tabela = "tb_pcp_eng_controle";
            this.CampoIdentificador = "pk_id";
            this.CodigoMovimento = codigoMov;
        }
        public override Retorno Criar(ProcessoControle objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();

            // The column order must match the value order below. Booleans are stored as 1 or 0,
            // and the two enums as their integer values.
            campos.Append("tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_controle, fk_engenharia ");

            valores.Append($"{(int)objeto.Controle.eTipoChecagem}, ");
            valores.Append($"{(objeto.Controle.Exigido ? 1 : 0)}, ");
            valores.Append($"{(objeto.Controle.ValidarChecagem ? 1 : 0)}, ");
            valores.Append($"{(int)objeto.Controle.ePontoChecagem}, ");
            valores.Append($"{objeto.Controle.Codigo}, ");
            // CodigoMovimento comes from the constructor, not from the object, so one mapper
            // instance always inserts under the same engineering key.
            valores.Append($"{CodigoMovimento}");

            try
            {
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = $"Não foi possível salvar o registro! Motivo: {retorno.Mensagem}";
                else
                {
                    retorno.Mensagem = "Registro salvo!";

                    // The new key must be stored before the link step, because ManterVinculoTipo
                    // inserts CodigoNoMovimento as engcontrolepk_id. The messages from the later
                    // steps are appended with no separator.
                    objeto.Controle.CodigoNoMovimento = retorno.CodigoRegistro;
                    // A failed item or link row turns the overall result to false; the check row
                    // already saved stays in place.
                    var retornoItem = ManterVinculoControleItem(objeto);
                    if (!retornoItem.Status)
                    {
                        retorno.Mensagem += retornoItem.Mensagem;
                        retorno.Status = false;
                    }
                    var retornoTipo = ManterVinculoTipo(objeto);
                    if (!retornoTipo.Status)
                    {
                        retorno.Mensagem += retornoTipo.Mensagem;
                        retorno.Status = false;
                    }
                }

                return retorno;
            }
            catch (Exception e)
            {
                // An exception here, including one thrown by the item mapper, replaces the whole
                // message built so far with the exception text.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }

        }


        /// <summary>
        /// Builds a control from one cursor row. Which list gets filled depends on tipo_informacao,
        /// and each filled list holds exactly one element for that row.
        /// </summary>
        protected override ProcessoControle PreencherDominioProblema(ICursor cursor)
        {
            var processoControle = new ProcessoControle();
            processoControle.Codigo = cursor.ObtenhaLongo("codigo_movimento");
            processoControle.Controle.Codigo = cursor.ObtenhaLongo("codigo_controle");
            processoControle.Controle.Nome = cursor.ObtenhaString("nome");
            processoControle.Controle.Tipo.Nome = cursor.ObtenhaString("tipocontrole");

            processoControle.TipoInformacao = cursor.ObtenhaInteiro("tipo_informacao");
            // Booleano reads the retorno column as an integer. Valor reads valor and valor_final.
            // Any other tipo_informacao value falls through to the period branch.
            if (processoControle.TipoInformacao == (int)ETipoInformacao.Booleano)
            {

                var listaProcessoControleBoleano = new List<ProcessoControleBoleano>();
                var processoControleBoleano = new ProcessoControleBoleano()
                {
                    Retorno = cursor.ObtenhaInteiro("retorno")
                };
                listaProcessoControleBoleano.Add(processoControleBoleano);
                processoControle.ProcessoControleBoleanos = listaProcessoControleBoleano;
            }
            else if (processoControle.TipoInformacao == (int)ETipoInformacao.Valor)
            {
                var listaProcessoControleValor = new List<ProcessoControleValor>();
                var processoControleValor = new ProcessoControleValor();
                // When the column's text does not pass UtlValidacao.IsNumeric, 0 is stored instead
                // of reading the decimal.
                processoControleValor.Valor = UtlValidacao.IsNumeric(cursor.ObtenhaValor("valor").ToString()) ? cursor.ObtenhaDecimal("valor") : 0;
                processoControleValor.ValorFinal = UtlValidacao.IsNumeric(cursor.ObtenhaValor("valor_final").ToString()) ? cursor.ObtenhaDecimal("valor_final") : 0;
                listaProcessoControleValor.Add(processoControleValor);
                processoControle.ProcessoControleValores = listaProcessoControleValor;
            }
            else
            {
                var listaProcessoControlePeriodo = new List<ProcessoControlePeriodo>();
                var processoControlePeriodo = new ProcessoControlePeriodo()
                {
                    PeriodoInicial = cursor.ObtenhaData("periodo_inicial"),
                    PeriodoFinal = cursor.ObtenhaData("periodo_final")
                };
                listaProcessoControlePeriodo.Add(processoControlePeriodo);
                processoControle.ProcessoControlePeriodos = listaProcessoControlePeriodo;

            }

            return processoControle;
        }



        /// <summary>
        /// Does the same as the single-argument version, but also reads codigo_vinculo_componente
        /// and records the screen kind. ExcluirControles relies on both to find the link row, so
        /// ObterListaControle must use this overload.
        /// </summary>
        protected ProcessoControle PreencherDominioProblema(ICursor cursor, ETipoTela eTipoTela)
        {
            var processoControle = new ProcessoControle();
            processoControle.Codigo = cursor.ObtenhaLongo("codigo_movimento");
            processoControle.Controle.Codigo = cursor.ObtenhaLongo("codigo_controle");
            processoControle.Controle.Nome = cursor.ObtenhaString("nome");
            processoControle.Controle.Tipo.Nome = cursor.ObtenhaString("tipocontrole");
            // The column exists only when ObterCamposVinculoComponente added it for a known
            // ETipoTela.
            processoControle.Controle.CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo_componente");

            processoControle.TipoInformacao = cursor.ObtenhaInteiro("tipo_informacao");

            // The caller's eTipoTela is stored as given, not read from the row, so every control
            // in one list carries the same kind.
            processoControle.TipoTela = (int)eTipoTela;

            if (processoControle.TipoInformacao == (int)ETipoInformacao.Booleano)
            {

                var listaProcessoControleBoleano = new List<ProcessoControleBoleano>();
                var processoControleBoleano = new ProcessoControleBoleano()
                {
                    Retorno = cursor.ObtenhaInteiro("retorno")
                };
                listaProcessoControleBoleano.Add(processoControleBoleano);
                processoControle.ProcessoControleBoleanos = listaProcessoControleBoleano;
            }
            else if (processoControle.TipoInformacao == (int)ETipoInformacao.Valor)
            {
                var listaProcessoControleValor = new List<ProcessoControleValor>();
                var processoControleValor = new ProcessoControleValor();
                processoControleValor.Valor = UtlValidacao.IsNumeric(cursor.ObtenhaValor("valor").ToString()) ? cursor.ObtenhaDecimal("valor") : 0;
                processoControleValor.ValorFinal = UtlValidacao.IsNumeric(cursor.ObtenhaValor("valor_final").ToString()) ? cursor.ObtenhaDecimal("valor_final") : 0;
                listaProcessoControleValor.Add(processoControleValor);
                processoControle.ProcessoControleValores = listaProcessoControleValor;
            }
            else
            {
                var listaProcessoControlePeriodo = new List<ProcessoControlePeriodo>();
                var processoControlePeriodo = new ProcessoControlePeriodo()
                {
                    PeriodoInicial = cursor.ObtenhaData("periodo_inicial"),
                    PeriodoFinal = cursor.ObtenhaData("periodo_final")
                };
                listaProcessoControlePeriodo.Add(processoControlePeriodo);
                processoControle.ProcessoControlePeriodos = listaProcessoControlePeriodo;

            }

            return processoControle;
        }
        private Retorno ManterVinculoControleItem(ProcessoControle objeto)
        {
            var mapeadorControleItem = new MapeadorProcessoEngControleItem();
            // Hands the whole control to the item mapper, and its Retorno decides whether Criar
            // reports a failure.
            return mapeadorControleItem.Criar(objeto);
        }
        private Retorno ManterVinculoTipo(ProcessoControle objeto)
        {

            var nomeTabela = "";
            var campos = "";
            // Each ETipoTela chooses a link table and its two columns. The component column comes
            // first and engcontrolepk_id second, matching the value order in the insert.
            switch ((ETipoTela)objeto.TipoTela)
            {
                case ETipoTela.CentroTrabalho:
                    nomeTabela = " tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle ";
                    campos = " engcentrotrabalhopk_id, engcontrolepk_id ";
                    break;
                case ETipoTela.CentroEstacao:
                    nomeTabela = " tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle ";
                    campos = " engestacaotrabalhopk_id, engcontrolepk_id ";
                    break;
                case ETipoTela.Maquina:
                    nomeTabela = " tb_pcp_eng_maquina_tb_pcp_eng_controle ";
                    campos = " engmaquinapk_id, engcontrolepk_id ";
                    break;
                case ETipoTela.MP:
                    nomeTabela = " tb_pcp_eng_mp_tb_pcp_eng_controle ";
                    campos = " engmppk_id, engcontrolepk_id ";
                    break;
                case ETipoTela.PI:
                    nomeTabela = " tb_pcp_eng_pi_tb_pcp_eng_controle ";
                    campos = " engpipk_id, engcontrolepk_id ";
                    break;
                case ETipoTela.Refugo:
                    nomeTabela = " tb_pcp_eng_refugo_tb_pcp_eng_controle ";
                    campos = " engrefugopk_id, engcontrolepk_id ";
                    break;
            }
            if (nomeTabela != "")
            {
                try
                {
                    // The values are CodigoDeVinculo, the component key, and CodigoNoMovimento,
                    // the key Criar just got.
                    var result = this.ObtenhaComando($"insert into {nomeTabela} ( {campos}) values ({objeto.Controle.CodigoDeVinculo}, {objeto.Controle.CodigoNoMovimento})").Execute();
                    // Counts as success only when the insert reports at least one affected row.
                    return new Retorno(result > 0);
                }
                catch (Exception exception)
                {
                    return new Retorno(false, exception.Message);
                }
            }
            else
                return new Retorno(false);
        }
        /// <summary>
        /// Looks up a single control item by its pk_id. If no row comes back, a new empty
        /// ProcessoControle is returned rather than null, and only the first row is used.
        /// </summary>
        public ProcessoControle ObterControle(long codigo)
        {
            var controleObjeto = new ProcessoControle();
            var query = new StringBuilder();

            query.Append("SELECT tptc.nome as tipocontrole, tpc.pk_id as codigo_controle, tcc.pk_id as codigo_movimento, tpc.nome, ");
            // The constant 0 fills codigo_vinculo_componente, and tipo_informacao is read from the
            // item table here, while ObterListaControle reads it from tb_pcp_controle.
            query.Append("tcb.ligado as retorno, tcv.valor_inicial as valor, valor_final, tcp.periodo_inicial, tcp.periodo_final, tcc.tipo_informacao, 0 as codigo_vinculo_componente ");
            query.Append("FROM tb_pcp_eng_controle_item tcc LEFT JOIN tb_pcp_eng_controle_item_boleano tcb ON tcc.pk_id = tcb.fk_controle_item LEFT JOIN tb_pcp_eng_controle_item_valor tcv ");
            query.Append("ON tcc.pk_id = tcv.fk_controle_item LEFT JOIN tb_pcp_eng_controle_item_periodo tcp ON tcc.pk_id = tcp.fk_controle_item ");
            query.Append("LEFT JOIN tb_pcp_controle tpc ON tcc.fk_controle = tpc.pk_id LEFT JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            query.Append("WHERE tcc.pk_id = " + codigo);

            var comando = ObtenhaComando(query.ToString());
            var cursor = comando.ObtenhaCursor();

            if (cursor.Proximo())
                controleObjeto = PreencherDominioProblema(cursor);

            return controleObjeto;
        }

        /// <summary>
        /// Lists the controls of one engineering record that are linked to one component of the
        /// kind eTipo. For example, Maquina with codigoComponente 7 adds the join alias engmaqc,
        /// selects engmaqc.engmaquinapk_id as codigo_vinculo_componente and filters
        /// engmaqc.engmaquinapk_id = 7.
        /// </summary>
        public List<ProcessoControle> ObterListaControle(long codigoComponente, long codigoEngenharia, ETipoTela eTipo, long codigoControleMov = 0)
        {
            var listaControleObjeto = new List<ProcessoControle>();
            var query = new StringBuilder();
            query.Append("select tptc.nome as tipocontrole, tpc.pk_id as codigo_controle, tcc.pk_id as codigo_movimento, tpc.nome, ");
            query.Append("tcb.ligado as retorno, tcv.valor_inicial as valor, ");
            query.Append("tcv.valor_final, tcp.periodo_inicial, tcp.periodo_final, tpc.tipo_informacao, ");
            // This fragment names a column from the alias that ObterLeftJoinComponenteEngenharia
            // adds below, so both must be changed together.
            query.Append(ObterCamposVinculoComponente(eTipo));
            query.Append("from tb_pcp_eng_controle tcc ");
            query.Append("left join tb_pcp_eng_controle_item teci on ");
            query.Append("tcc.pk_id = teci.fk_controle ");
            query.Append("left join tb_pcp_eng_controle_item_boleano tcb on ");
            query.Append("tcc.pk_id = tcb.fk_controle_item ");
            query.Append("left join tb_pcp_eng_controle_item_valor tcv on ");
            query.Append("tcc.pk_id = tcv.fk_controle_item ");
            query.Append("left join tb_pcp_eng_controle_item_periodo tcp on ");
            query.Append("tcc.pk_id = tcp.fk_controle_item ");
            query.Append("left join tb_pcp_controle tpc on ");
            query.Append("tcc.fk_controle = tpc.pk_id ");
            query.Append("left join tb_pcp_tipo_controle tptc on ");
            query.Append("tpc.fk_tipocontrole = tptc.pk_id ");
            query.Append(ObterLeftJoinComponenteEngenharia(eTipo));
            query.Append("where tcc.fk_engenharia = " + codigoEngenharia);

            // The default of 0 leaves the pk_id filter off, and any positive value narrows the
            // list to that one entry.
            if (codigoControleMov > 0)
                query.Append(" and tcc.pk_id = " + codigoControleMov + " ");

            // Because the link column is tested in WHERE, only entries that have a link row for
            // this component remain, even though the join is a left join.
            query.Append(ObterWhereComponente(eTipo, codigoComponente));

            try
            {
                var comando = ObtenhaComando(query.ToString());
                var cursor = comando.ObtenhaCursor();

                while (cursor.Proximo())
                {
                    listaControleObjeto.Add(PreencherDominioProblema(cursor, eTipo));
                }
            }
            catch (Exception)
            {
                // Any exception ends the read and returns the controls mapped so far, possibly
                // none, without reporting an error.
                return listaControleObjeto;
            }

            return listaControleObjeto;
        }
        /// <summary>
        /// Adds the link table join under an alias that ObterCamposVinculoComponente and
        /// ObterWhereComponente both name. An unknown kind adds nothing.
        /// </summary>
        private string ObterLeftJoinComponenteEngenharia(ETipoTela eTipo)
        {
            var query = new StringBuilder();
            switch (eTipo)
            {
                case ETipoTela.CentroTrabalho:
                    query.Append(" left join  tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle engctc ");
                    query.Append("on engctc.engcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.CentroEstacao:
                    query.Append(" left join tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle engetc ");
                    query.Append("on engetc.engcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.Maquina:
                    query.Append(" left join tb_pcp_eng_maquina_tb_pcp_eng_controle engmaqc ");
                    query.Append("on engmaqc.engcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.MP:
                    query.Append(" left join tb_pcp_eng_mp_tb_pcp_eng_controle engmpc ");
                    query.Append("on engmpc.engcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.PI:
                    query.Append(" left join tb_pcp_eng_pi_tb_pcp_eng_controle engpic ");
                    query.Append("on engpic.engcontrolepk_id = tcc.pk_id ");
                    break;
                case ETipoTela.Refugo:
                    query.Append(" left join tb_pcp_eng_refugo_tb_pcp_eng_controle engrefc ");
                    query.Append("on engrefc.engcontrolepk_id = tcc.pk_id ");
                    break;
                default:
                    query.Append("");
                    break;
            }
            return query.ToString();
        }
        /// <summary>
        /// Filters the link column of the alias joined above to the component key, and adds no
        /// filter for an unknown kind.
        /// </summary>
        private string ObterWhereComponente(ETipoTela eTipo, long codigoComponente)
        {
            var query = new StringBuilder();
            switch (eTipo)
            {
                case ETipoTela.CentroTrabalho:
                    query.Append(" and engctc.engcentrotrabalhopk_id = " + codigoComponente);
                    break;
                case ETipoTela.CentroEstacao:
                    query.Append(" and engetc.engestacaotrabalhopk_id = " + codigoComponente);
                    break;
                case ETipoTela.Maquina:
                    query.Append(" and engmaqc.engmaquinapk_id = " + codigoComponente);
                    break;
                case ETipoTela.MP:
                    query.Append(" and engmpc.engmppk_id = " + codigoComponente);
                    break;
                case ETipoTela.PI:
                    query.Append(" and engpic.engpipk_id = " + codigoComponente);
                    break;
                case ETipoTela.Refugo:
                    query.Append(" and engrefc.engrefugopk_id = " + codigoComponente);
                    break;
                default:
                    query.Append("");
                    break;
            }
            return query.ToString();
        }
        /// <summary>
        /// Selects that same link column as codigo_vinculo_componente, which the screen-aware
        /// PreencherDominioProblema reads.
        /// </summary>
        private string ObterCamposVinculoComponente(ETipoTela eTipo)
        {
            switch (eTipo)
            {
                case ETipoTela.CentroTrabalho:
                    return " engctc.engcentrotrabalhopk_id as codigo_vinculo_componente ";
                case ETipoTela.CentroEstacao:
                    return " engetc.engestacaotrabalhopk_id as codigo_vinculo_componente ";
                case ETipoTela.Maquina:
                    return " engmaqc.engmaquinapk_id as codigo_vinculo_componente ";
                case ETipoTela.MP:
                    return " engmpc.engmppk_id as codigo_vinculo_componente ";
                case ETipoTela.PI:
                    return " engpic.engpipk_id as codigo_vinculo_componente ";
                case ETipoTela.Refugo:
                    return " engrefc.engrefugopk_id as codigo_vinculo_componente ";
                default:
                    return "";
            }
        }

        /// <summary>
        /// For each control, deletes its rows in an order where every subquery still finds the item
        /// row it needs.
        /// </summary>
        public Retorno ExcluirControles(List<ProcessoControle> controles)
        {
            var retorno = new Retorno(true);

            // A failure is kept over later successes; an empty list returns success with no
            // message.
            foreach (var controle in controles)
            {
                var nomeTabela = "";
                var campos = "";
                // This is the same table and column choice as ManterVinculoTipo. A control whose
                // TipoTela matches no case is skipped and leaves the result unchanged.
                switch ((ETipoTela)controle.TipoTela)
                {
                    case ETipoTela.CentroTrabalho:
                        nomeTabela = " tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle ";
                        campos = " engcentrotrabalhopk_id, engcontrolepk_id ";
                        break;
                    case ETipoTela.CentroEstacao:
                        nomeTabela = " tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle ";
                        campos = " engestacaotrabalhopk_id, engcontrolepk_id ";
                        break;
                    case ETipoTela.Maquina:
                        nomeTabela = " tb_pcp_eng_maquina_tb_pcp_eng_controle ";
                        campos = " engmaquinapk_id, engcontrolepk_id ";
                        break;
                    case ETipoTela.MP:
                        nomeTabela = " tb_pcp_eng_mp_tb_pcp_eng_controle ";
                        campos = " engmppk_id, engcontrolepk_id ";
                        break;
                    case ETipoTela.PI:
                        nomeTabela = " tb_pcp_eng_pi_tb_pcp_eng_controle ";
                        campos = " engpipk_id, engcontrolepk_id ";
                        break;
                    case ETipoTela.Refugo:
                        nomeTabela = " tb_pcp_eng_refugo_tb_pcp_eng_controle ";
                        campos = " engrefugopk_id, engcontrolepk_id ";
                        break;
                }

                if (nomeTabela != "")
                {
                    try
                    {
                        int resultado = 0;

                        // Deletes the link row that matches both the component key and the entry
                        // key, using a row-value comparison.
                        resultado = this.ObtenhaComando($"delete from {nomeTabela} where ({campos}) = ({controle.Controle.CodigoDeVinculo}, {controle.Codigo})").Execute();
                        // The three detail deletes find their item through a subquery on
                        // tb_pcp_eng_controle_item, so they have to run before that item is
                        // deleted at the next-to-last step.
                        resultado = this.ObtenhaComando($"delete from tb_pcp_eng_controle_item_boleano where fk_controle_item = (select pk_id from tb_pcp_eng_controle_item where fk_controle = {controle.Codigo})").Execute();
                        resultado = this.ObtenhaComando($"delete from tb_pcp_eng_controle_item_valor where fk_controle_item = (select pk_id from tb_pcp_eng_controle_item where fk_controle = {controle.Codigo})").Execute();
                        resultado = this.ObtenhaComando($"delete from tb_pcp_eng_controle_item_periodo where fk_controle_item = (select pk_id from tb_pcp_eng_controle_item where fk_controle = {controle.Codigo})").Execute();
                        resultado = this.ObtenhaComando($"delete from tb_pcp_eng_controle_item where fk_controle = {controle.Codigo}").Execute();
                        // The entry row goes last, after every row that refers to it.
                        resultado = this.ObtenhaComando($"delete from tb_pcp_eng_controle where pk_id = {controle.Codigo}").Execute();

                        // Once a control has failed, later successes do not overwrite the failure.
                        if (retorno.Status)
                            retorno = new Retorno(true, "Controles excluídos com sucesso!");
                    }
                    catch (Exception e)
                    {
                        // A failure partway through keeps the deletes that already ran for this
                        // control and moves on to the next one.
                        retorno = new Retorno(false, e.Message);
                    }
                }
            }
            return retorno;
        }
    }
}
