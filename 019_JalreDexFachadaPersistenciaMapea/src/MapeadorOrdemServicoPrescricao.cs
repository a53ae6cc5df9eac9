/*
 * Stores optical service orders in the ordemservico table and reads them back into domain objects,
 * building each SQL statement as text and running it through the commands that MapeadorAbstrato
 * supplies. Saving or updating an order first stores its prescription through the prescription
 * mapper, then writes the order row, then replaces the order's traceability entries and service
 * history; those rows are keyed by the order number, so the number must already be set. Reads fill
 * the order's own columns from a cursor and then fetch the laboratory, prescription, movement,
 * traceability and history through other mappers and facades, one lookup per row. The search
 * methods join WHERE fragments from shared private builders, and those fragments assume the alias
 * os for ordemservico.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

#endregion

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    /// Maps IOrdemServico objects to the ordemservico, historicoservico and
    /// ordemservicoaceiteresponsaveltecnico tables. Traceability, prescription, laboratory,
    /// prescriber and patient rows are left to their own mappers, and movements to the movement
    /// facade.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorOrdemServicoPrescricao))]
    public class MapeadorOrdemServicoPrescricao : MapeadorAbstrato, IMapeadorOrdemServicoPrescricao
    {
        #region Overrides de MapeadorAbstrato

        protected override void iniciar()
        {
        }

        #endregion

        #region Implementacao de IMapeadorOrdemServicoPrescricao

        /// <summary>
        /// Inserts a new order and returns the same instance with Codigo, Rastreabilidades and
        /// Historico replaced by what was written. Prescription, Laboratorio and Movimentacao with
        /// its Empresa must be set, because their codes are read directly.
        /// </summary>
        public IOrdemServico Salvar(IOrdemServico ordemServico)
        {
            // When the order does not use a copy of the prescription, the prescription is saved
            // first and the returned instance replaces it, so that its Codigo can fill
            // codigoreceita below. When it does use a copy, the prescription already held is
            // referenced as it is.
            if(!ordemServico.UtilizaCopiaPrescricao)
            {
                ordemServico.Prescricao = this.SalvarPrescricao(ordemServico.Prescricao);
            }

            // The VALUES list is appended in the same order as the fourteen columns named here, so
            // any column added or moved must change in both places together.
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ordemservico (descricao, data, codigoreceita, codigolaboratorio, dataenvio, dataprevisao, ");
            sql.Append("horaprevisao, dataretorno, dataentrega, empresa, sequencia, status, observacao, receitautilizacopia) ");
            // Text values go inside single quotes after EscapeTextoBD. A null description becomes
            // null there, and concatenating null gives an empty quoted literal ''.
            sql.Append("VALUES ('" + EscapeTextoBD(ordemServico.Descricao) + "', " +
                       this.ObtenhaDataToBD(ordemServico.Data) + ", ");
            sql.Append(ordemServico.Prescricao.Codigo + ", " +
                       ordemServico.Laboratorio.Codigo + ", ");
            sql.Append(this.ObtenhaDataToBD(ordemServico.DataEnvio) + ", " +
                       this.ObtenhaDataToBD(ordemServico.DataPrevisao) + ", ");
            // ObtenhaHoraToBD reads HoraPrevisao.Value, so this line needs the forecast time to be
            // set.
            sql.Append(this.ObtenhaHoraToBD(ordemServico.HoraPrevisao) + ", ");
            sql.Append(this.ObtenhaDataToBD(ordemServico.DataRetorno) + ", " +
                       this.ObtenhaDataToBD(ordemServico.DataEntrega) + ", ");
            sql.Append(ordemServico.Movimentacao.Empresa.Codigo + ", " +
                       ordemServico.Movimentacao.Sequencia + ", ");
            // The status identifier is turned into text and parsed as a short, so it must be a
            // whole number between -32768 and 32767.
            sql.Append(short.Parse(ordemServico.Status.Id + "") + ", '" +
                       EscapeTextoBD(ordemServico.Observacao) + "', '");
            // The bool concatenates as "True" or "False" and is written as a quoted literal.
            // RETURNING numero makes the INSERT give back the generated order number as its single
            // value.
            sql.Append(ordemServico.UtilizaCopiaPrescricao + "') RETURNING numero");

            // Codigo has to be assigned here, before traceability and history are saved, because
            // both write the order number into their rows.
            ordemServico.Codigo = Convert.ToInt64(this.ObtenhaComando(sql.ToString()).ObtenhaValorUnico());
            ordemServico.Rastreabilidades = this.SalvarRastreabilidades(ordemServico);
            ordemServico.Historico = this.SalvarHistoricoServico(ordemServico);
            return ordemServico;
        }

        /// <summary>
        /// Deletes the history rows and traceability entries that are keyed by the order number
        /// before it deletes the order row. The method returns true once the statements have run
        /// and does not check how many rows were affected.
        /// </summary>
        public bool Excluir(IOrdemServico ordemServico)
        {
            this.ExcluirHistoricoOrdemServico(ordemServico);
            this.ExcluirRastreabilidades(ordemServico);
            StringBuilder sql = new StringBuilder(String.Format("DELETE FROM ordemservico WHERE numero = {0}", ordemServico.Codigo));
            this.ObtenhaComando(sql.ToString()).Execute();
            return true;
        }

        /// <summary>
        /// Updates every stored column of the order whose number is Codigo. Traceability and
        /// history are then replaced in the same way as in Salvar.
        /// </summary>
        public IOrdemServico Alterar(IOrdemServico ordemServico)
        {
            // The prescription is updated unconditionally here, unlike Salvar, which stores it
            // only when no copy is in use.
            this.AlterarPrescricao(ordemServico.Prescricao);
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE ordemservico SET descricao = '" + EscapeTextoBD(ordemServico.Descricao) + "', ");
            sql.Append("data = " + this.ObtenhaDataToBD(ordemServico.Data) + ", ");
            sql.Append("codigoreceita = " + ordemServico.Prescricao.Codigo + ", ");
            sql.Append("codigolaboratorio = " + ordemServico.Laboratorio.Codigo + ", ");
            sql.Append("dataenvio = " + this.ObtenhaDataToBD(ordemServico.DataEnvio) + ", ");
            sql.Append("dataprevisao = " + this.ObtenhaDataToBD(ordemServico.DataPrevisao) +
                       ", ");
            sql.Append("horaprevisao = " + this.ObtenhaHoraToBD(ordemServico.HoraPrevisao) +
                       ", ");
            sql.Append("dataretorno = " + this.ObtenhaDataToBD(ordemServico.DataRetorno) +
                       ", ");
            sql.Append("dataentrega = " + this.ObtenhaDataToBD(ordemServico.DataEntrega) +
                       ", ");
            sql.Append("empresa = " + ordemServico.Movimentacao.Empresa.Codigo + ", ");
            sql.Append("sequencia = " + ordemServico.Movimentacao.Sequencia + ", ");
            sql.Append("status = " +
                       short.Parse(ordemServico.Status.Id + "") + ", ");
            sql.Append("observacao = '" + EscapeTextoBD(ordemServico.Observacao) + "', ");
            // The opening quote of the bool literal is written on this line and closed at the
            // start of the next append, just before the WHERE clause.
            sql.Append("receitautilizacopia = '" + ordemServico.UtilizaCopiaPrescricao);
            sql.Append("' WHERE numero = " + ordemServico.Codigo);
            this.ObtenhaComando(sql.ToString()).Execute();

            ordemServico.Rastreabilidades = this.SalvarRastreabilidades(ordemServico);
            ordemServico.Historico = this.SalvarHistoricoServico(ordemServico);
            return ordemServico;
        }

        /// <summary>
        /// Loads every order of one movement, ordered by number. Each order is fully built, with
        /// its prescription, laboratory, traceability and history, which costs four further lookups
        /// per row.
        /// </summary>
        public IList<IOrdemServico> ConsultarTodas(GalraRex.PrototipoCriador.Interfaces.DominioProblema.IMovimentacao movimentacao)
        {
            // A null movement gives an empty list and no query is run.
            if(movimentacao == null)
            {
                return new List<IOrdemServico>();
            }
            IList<IOrdemServico> lista = new List<IOrdemServico>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT numero, descricao, data, codigoreceita, codigolaboratorio, dataenvio, dataprevisao, ");
            sql.Append("horaprevisao, dataretorno, dataentrega, empresa, sequencia, status, observacao, receitautilizacopia ");
            sql.Append("FROM ordemservico WHERE empresa = " + movimentacao.Empresa.Codigo);
            sql.Append(" AND sequencia = " + movimentacao.Sequencia);
            sql.Append(" ORDER BY numero");

            // The cursor is disposed by the using block even when a per-row lookup throws partway
            // through the list.
            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while(cursor.Proximo())
                {
                    IOrdemServico bmo = CriadorConceitosRastreabilidade.CrieOrdemServico();
                    bmo.Codigo = cursor.ObtenhaLongo("numero");
                    bmo.Descricao = cursor.ObtenhaString("descricao");
                    bmo.Data = this.ObtenhaDataFromBD(cursor.ObtenhaData("data"));
                    bmo.DataEnvio = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataenvio"));
                    bmo.DataPrevisao = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataprevisao"));
                    bmo.HoraPrevisao = this.ObtenhaHoraFromBD(cursor.ObtenhaData("horaprevisao"));
                    bmo.DataRetorno = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataretorno"));
                    bmo.DataEntrega = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataentrega"));
                    bmo.Status =
                        SabreFramework.Enumeradores.EnumeradorAbstrato<EStatusOrdemServico>.ObtenhaItem(
                            cursor.ObtenhaShort("status"));
                    bmo.Observacao = cursor.ObtenhaString("observacao");
                    // receitautilizacopia is read as a raw value and cast, so the column must come
                    // back as a boolean. The cast throws if it is null.
                    bmo.UtilizaCopiaPrescricao = (bool)cursor.ObtenhaValor("receitautilizacopia");
                    bmo.Prescricao = this.GetPrescricao(cursor.ObtenhaLongo("codigoreceita"));
                    bmo.Laboratorio = this.GetLaboratorio(cursor.ObtenhaLongo("codigolaboratorio"));
                    // The movement passed in is reused on every order instead of being looked up
                    // again, because the query already restricts the rows to that movement.
                    bmo.Movimentacao = movimentacao;
                    bmo.Rastreabilidades = this.ObtenhaRastreabilidades(bmo);
                    bmo.Historico = this.ObtenhaHistoricoServico(bmo);
                    lista.Add(bmo);
                }
            }

            return lista;
        }

        /// <summary>
        /// Searches orders of one company using a filter description passed in args.
        /// MontaSQLOrdemServicoPorFiltro reads args[0] to args[3] as the filter kind, the search
        /// value, and the start and end emission dates, so args must hold at least four items in
        /// that order.
        /// </summary>
        public IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, params object[] args)
        {
            IList<IOrdemServico> lista = new List<IOrdemServico>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT os.numero, os.data, os.dataentrega, os.status, os.descricao, os.codigolaboratorio, os.codigoreceita, os.empresa, os.sequencia ");
            sql.Append("FROM ordemservico os ");
            // The filter fragment brings its own joins and its WHERE clause, so the company
            // condition appended next continues that WHERE with AND.
            sql.Append(this.MontaSQLOrdemServicoPorFiltro(args));
            sql.Append(" AND os.empresa = " + empresa.Codigo);

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado(100))
            {
                while(cursor.Proximo())
                {
                    // ObtenhaBMO needs the columns numero, data, dataentrega, status, descricao,
                    // empresa, sequencia, codigolaboratorio and codigoreceita, and the select
                    // above lists all nine.
                    IOrdemServico bmo = this.ObtenhaBMO(cursor);

                    lista.Add(bmo);
                }
            }
            return lista;
        }

        /// <summary>
        /// Returns orders of a company within a date range whose movement has one of the given
        /// movement statuses. The status test runs in memory after the query, because the movement
        /// is fetched through its facade rather than joined.
        /// </summary>
        public IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal, params GalraRex.PrototipoCriador.Uteis.Enumeradores.EStatusMovimentacao[] args)
        {
            IList<IOrdemServico> lista = new List<IOrdemServico>();

            var listaStatus = new List<GalraRex.PrototipoCriador.Uteis.Enumeradores.EStatusMovimentacao>();
            IOrdemServico os;
            GalraRex.PrototipoCriador.Interfaces.DominioProblema.IMovimentacao mov;

            StringBuilder sql = new StringBuilder();
            sql.Append(this.MontaSQLOrdensServicoPorStatus(empresa, dataInicial, dataFinal));
            sql.Append(" ORDER BY os.numero");

            using(var cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado())
            {
                // With no statuses passed the list stays empty, Contains is then false on every
                // row, and the result is empty even when rows match the dates.
                listaStatus.AddRange(args);

                while (cursor.Proximo())
                {
                    // One movement lookup is made for every row, including rows that are then
                    // discarded by the status test.
                    mov = GetMovimentacao(cursor.ObtenhaLongo("empresa"), cursor.ObtenhaLongo("sequencia"));
                    if (listaStatus.Contains(mov.Status))
                    {
                        // Only the summary fields and the movement are filled. Laboratory,
                        // prescription, traceability and history stay unset on these results.
                        os = CriadorConceitosRastreabilidade.CrieOrdemServico();
                        os.Codigo = cursor.ObtenhaLongo("numero");
                        os.Data = ObtenhaDataFromBD(cursor.ObtenhaData("data"));
                        os.DataEntrega = ObtenhaDataFromBD(cursor.ObtenhaData("dataentrega"));
                        os.Status = SabreFramework.Enumeradores.EnumeradorAbstrato<EStatusOrdemServico>.ObtenhaItem(cursor.ObtenhaShort("status"));
                        os.Descricao = cursor.ObtenhaString("descricao");
                        os.Movimentacao = mov;
                        lista.Add(os);
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Returns orders of a company within a date range whose own status is one of the given
        /// values, building an SQL IN list from the status identifiers.
        /// </summary>
        public IList<IOrdemServico> ObtenhaOrdensServico(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal,
                                                         params EStatusOrdemServico[] args)
        {
            IList<IOrdemServico> lista = new List<IOrdemServico>();

            StringBuilder sql = new StringBuilder();
            sql.Append(this.MontaSQLOrdensServicoPorStatus(empresa, dataInicial, dataFinal));
            sql.Append(" AND os.status IN (");
            foreach(EStatusOrdemServico item in args)
            {
                // Null entries in the params array are skipped, so they add nothing to the IN
                // list.
                if (!ReferenceEquals(null, item))
                {
                    sql.Append(item.Id + ", ");
                }
            }
            // Each identifier was appended with a trailing ", ", so removing the last two
            // characters leaves a well-formed list. For example, identifiers 1 and 3 give "IN (1,
            // 3) ORDER BY os.numero".
            sql.Remove(sql.Length - 2, 2).Append(") ORDER BY os.numero");

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado())
            {
                while (cursor.Proximo())
                {
                    IOrdemServico bmo = this.ObtenhaBMO(cursor);

                    lista.Add(bmo);
                }
            }
            return lista;
        }

        /// <summary>
        /// Loads one order by its number and returns null when no row matches.
        /// </summary>
        public IOrdemServico Consultar(long numeroOS)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT numero, descricao, data, codigoreceita, codigolaboratorio, dataenvio, dataprevisao, ");
            sql.Append("horaprevisao, dataretorno, dataentrega, empresa, sequencia, status, observacao, receitautilizacopia ");
            sql.Append("FROM ordemservico WHERE numero = " + numeroOS);

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                if(cursor.Proximo())
                {
                    IOrdemServico bmo = CriadorConceitosRastreabilidade.CrieOrdemServico();
                    bmo.Codigo = cursor.ObtenhaLongo("numero");
                    bmo.Descricao = cursor.ObtenhaString("descricao");
                    bmo.Data = this.ObtenhaDataFromBD(cursor.ObtenhaData("data"));
                    bmo.DataEnvio = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataenvio"));
                    bmo.DataPrevisao = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataprevisao"));
                    bmo.HoraPrevisao = this.ObtenhaHoraFromBD(cursor.ObtenhaData("horaprevisao"));
                    bmo.DataRetorno = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataretorno"));
                    bmo.DataEntrega = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataentrega"));
                    bmo.Status =
                        SabreFramework.Enumeradores.EnumeradorAbstrato<EStatusOrdemServico>.ObtenhaItem(
                            cursor.ObtenhaShort("status"));
                    bmo.Observacao = cursor.ObtenhaString("observacao");
                    bmo.UtilizaCopiaPrescricao = (bool)cursor.ObtenhaValor("receitautilizacopia");
                    // With lazy loading on, only the order's own columns are filled here, and
                    // laboratory, prescription, movement, traceability and history are not set.
                    // With it off, each of them is fetched at once.
                    if(!base.UsarLazyLoad)
                    {
                        bmo.Laboratorio = this.GetLaboratorio(cursor.ObtenhaLongo("codigolaboratorio"));
                        bmo.Prescricao = this.GetPrescricao(cursor.ObtenhaLongo("codigoreceita"));
                        bmo.Movimentacao = this.GetMovimentacao(cursor.ObtenhaLongo("empresa"),
                                                                cursor.ObtenhaLongo("sequencia"));
                        bmo.Rastreabilidades = this.ObtenhaRastreabilidades(bmo);
                        bmo.Historico = this.ObtenhaHistoricoServico(bmo);
                    }
                    return bmo;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds one register row per traced product for the company's orders dated within the
        /// range. The range is inclusive, because BETWEEN includes both bounds.
        /// </summary>
        public IList<IRegistroAviamentoReceituarioOptico> ObtenhaRegistrosAviamentoReceituarioOptico(IEmpresa empresa,
            DateTime dataInicial, DateTime dataFinal)
        {
            IList<IRegistroAviamentoReceituarioOptico> lista = new List<IRegistroAviamentoReceituarioOptico>();

            StringBuilder sql = new StringBuilder();
            // The correlated subquery takes a single address code for the patient's person through
            // LIMIT 1. When the person has several addresses, which one comes back is not fixed,
            // since the subquery has no ORDER BY.
            sql.Append("SELECT os.data, os.numero AS numeroos, r.codigo AS codigoreceita, p.nome AS paciente, (SELECT e.codigoendereco FROM enderecopessoa e WHERE codigopessoa = p.codigo LIMIT 1) as codigoendereco, ");
            sql.Append("r.tipo AS meiocompensatorio, r.tipolenteoculos, pro.marca AS marcalente, p2.nome AS medico, m.registro, os.dataentrega, rast.codigoproduto as codigoproduto ");
            sql.Append("FROM ordemservico os ");
            sql.Append("INNER JOIN receita r ON r.codigo = os.codigoreceita ");
            sql.Append("INNER JOIN paciente pac ON pac.codigo = r.codigopaciente ");
            sql.Append("INNER JOIN pessoa p ON p.codigo = pac.codigopessoa ");
            sql.Append("INNER JOIN medico m ON m.codigo = r.codigomedico ");
            sql.Append("INNER JOIN pessoa p2 ON p2.codigo = m.codigopessoa ");
            // Because of the inner joins with rastreabilidade and produto, an order with three
            // traced products gives three records, and an order with none gives no record. Orders
            // whose prescription lacks a patient or doctor row are also left out.
            sql.Append("INNER JOIN rastreabilidade rast ON rast.numeroos = os.numero ");
            sql.Append("INNER JOIN produto pro ON pro.codigo = rast.codigoproduto ");
            sql.Append("WHERE os.data BETWEEN '" + dataInicial.ToString("yyyy-MM-dd"));
            sql.Append("' AND '" + dataFinal.ToString("yyyy-MM-dd") + "' ");
            sql.Append("AND os.empresa = " + empresa.Codigo + " ");
            sql.Append("ORDER BY os.numero");

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado())
            {
                while(cursor.Proximo())
                {
                    IRegistroAviamentoReceituarioOptico registro =
                        CriadorConceitosRastreabilidade.CrieRegistroAviamentoReceituarioOptico();
                    registro.NumeroOS = cursor.ObtenhaLongo("numeroos");
                    registro.DataRegistro = this.ObtenhaDataFromBD(cursor.ObtenhaData("data"));
                    registro.DataEntrega = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataentrega"));
                    registro.NomePaciente = cursor.ObtenhaString("paciente");

                    IEndereco enderecoPaciente =
                        CriadorConceitosPessoa.CrieEndereco();
                    enderecoPaciente.Codigo = cursor.ObtenhaLongo("codigoendereco");
                    // The full address is loaded through the address facade. A null result becomes
                    // an empty string instead of failing on ToString.
                    enderecoPaciente =
                        CriadorFachadaEndereco.CrieFachadaEndereco().ObtenhaEndereco(enderecoPaciente);
                    registro.EnderecoPaciente = enderecoPaciente != null ? enderecoPaciente.ToString() : "";

                    registro.Prescritor = cursor.ObtenhaString("medico");
                    registro.RegPrescritor = cursor.ObtenhaString("registro");

                    // The prescription type and lens type are looked up from their stored codes.
                    // When the lookup yields the enumerator's null item, the text becomes an empty
                    // string instead of a description.
                    ETipoPrescricao meioComp =
                        SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoPrescricao>.ObtenhaItem(
                            cursor.ObtenhaShort("meiocompensatorio"));
                    registro.MeioCompensatorio = SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoPrescricao>.IsNull(meioComp) ? "" : meioComp.Descricao;
                    
                    ETipoLenteOculos tipoLente =
                        SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoLenteOculos>.ObtenhaItem(
                            cursor.ObtenhaShort("tipolenteoculos"));
                    registro.TipoLente = SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoLenteOculos>.IsNull(tipoLente) ? "" : tipoLente.Descricao;
                    
                    // The lens column is written as "product code - brand", so product 42 of brand
                    // ABC reads "42 - ABC".
                    registro.MarcaLente = cursor.ObtenhaString("codigoproduto") + " - " + cursor.ObtenhaString("marcalente");

                    // Only Codigo is set on a new prescription, and the prescription mapper then
                    // fills its details through the ref parameter, so that the near and far values
                    // can be copied into the record.
                    IPrescricao prescricao = CriadorPrescricao.CriePrescricao();
                    prescricao.Codigo = cursor.ObtenhaLongo("codigoreceita");
                    CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao().PreenchaDetalhesPrescricao(ref prescricao);
                    registro.Perto = prescricao.Perto;
                    registro.Longe = prescricao.Longe;

                    lista.Add(registro);
                }
            }

            return lista;
        }

        /// <summary>
        /// Lists orders for the technical manager's checklist, filtered by one search kind and
        /// value, optionally by emission date, and by their acceptance state. The returned orders
        /// carry only number, date, description, and a new prescription holding the prescriber and
        /// patient.
        /// </summary>
        public IList<IOrdemServico> ObtenhaOrdensServicoCheckListResponsavelTecnico(IEmpresa empresa,
                                                                                    EFiltrosPesquisa filtro,
                                                                                    string valorPesquisa,
                                                                                    bool considerarOSAprovada,
                                                                                    bool considerarOSReprovada,
                                                                                    bool considerarOSNaoAvaliada,
                                                                                    bool considerarDataEmissao,
                                                                                    DateTime dataInicial,
                                                                                    DateTime dataFinal)
        {
            IList<IOrdemServico> lista = new List<IOrdemServico>();
            EFiltrosPesquisa filtroConsulta = filtro;
            // A default DateTime, the same value as DateTime.MinValue, tells
            // MontaSQLOrdemServicoPorFiltro to add no date condition. Turning off
            // considerarDataEmissao therefore drops the date range.
            DateTime dataInicialConsulta = (considerarDataEmissao == true ? dataInicial : new DateTime());
            DateTime dataFinalConsulta = (considerarDataEmissao == true ? dataFinal : new DateTime());

            string filtroPesquisa = this.MontaSQLOrdemServicoPorFiltro(filtroConsulta, valorPesquisa, dataInicialConsulta,
                                                                       dataFinalConsulta);

            StringBuilder sql = new StringBuilder();
            
            sql.Append("SELECT os.numero, os.data, os.dataentrega, os.status, os.descricao, os.codigolaboratorio, ");
            sql.Append("os.codigoreceita, os.empresa, os.sequencia, r.codigomedico, r.codigopaciente ");
            sql.Append("FROM ordemservico os ");
            // The prescriber, registration and patient filters already join receita under alias r.
            // Joining it again here would duplicate the alias, so this join is added only when the
            // fragment does not contain "receita". The select needs r in every case to read
            // codigomedico and codigopaciente.
            if(!filtroPesquisa.Contains("receita"))
            {
                sql.Append("INNER JOIN receita r ON r.codigo = os.codigoreceita ");
            }
            // The LEFT JOIN keeps orders that have no acceptance row, so that the unassessed case
            // can still return them. The condition on oa.status, added below, drops them again for
            // the approved and rejected cases.
            sql.Append("LEFT JOIN ordemservicoaceiteresponsaveltecnico oa ON oa.numeroordemservico = os.numero ");
            sql.Append(filtroPesquisa);
            // The acceptance clause begins with AND, so it relies on the filter fragment above
            // having opened a WHERE clause.
            sql.Append(this.MontaSQLOrdemServicoAceiteResponsavelTecnico(considerarOSAprovada, considerarOSReprovada, considerarOSNaoAvaliada));
            sql.Append(" AND os.empresa = " + empresa.Codigo);

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursorDesconectado(100))
            {
                while(cursor.Proximo())
                {
                    var os = CriadorConceitosRastreabilidade.CrieOrdemServico();
                    os.Codigo = cursor.ObtenhaLongo("numero");
                    os.Data = ObtenhaDataFromBD(cursor.ObtenhaData("data"));
                    os.Descricao = cursor.ObtenhaString("descricao");
                    os.Prescricao = CriadorPrescricao.CriePrescricao();
                    os.Prescricao.Prescritor = GetPrescritor(cursor.ObtenhaLongo("codigomedico"));
                    os.Prescricao.Paciente = GetPaciente(cursor.ObtenhaLongo("codigopaciente"));

                    lista.Add(os);
                }
            }
            return lista;
        }

        public void SalvarAceiteOrdensServico(IResponsavelTecnico responsavel, IList<IOrdemServico> lista)
        {

        }

        /// <summary>
        /// Writes the technical manager's check of one order, updating the existing acceptance row
        /// when there is one and inserting a new row otherwise. ExisteLancamentoConferencia decides
        /// which, by counting rows for the order number.
        /// </summary>
        public void AtualizarConferenciaOrdemServico(IResponsavelTecnico responsavel, IConferenciaOS conferencia)
        {
            StringBuilder sql = new StringBuilder();

            if (this.ExisteLancamentoConferencia(conferencia))
            {
                // Both templates use the same placeholders {0} to {5}, so one parameter array
                // serves either statement. The date, observation and signature placeholders sit
                // inside quotes in the templates themselves.
                sql.Append("UPDATE ordemservicoaceiteresponsaveltecnico ")
                    .Append(" SET codigoresponsaveltecnico = {1}, ")
                    .Append(" dataaceite = '{2}', ")
                    .Append(" status = {3}, ")
                    .Append(" observacao = '{4}', ")
                    .Append(" hashassinatura = '{5}' ")
                    .Append(" WHERE numeroordemservico = {0};");
            }
            else
            {
                sql.Append("INSERT INTO ordemservicoaceiteresponsaveltecnico ( numeroordemservico,")
                    .Append("codigoresponsaveltecnico, dataaceite, status, observacao , hashassinatura) ")
                    .Append(" VALUES ( {0}, {1}, '{2}', {3}, '{4}', '{5}');");
            }

            // The array order fixes each placeholder: 0 order number, 1 responsible person, 2
            // check date as yyyy-MM-dd, 3 status identifier, 4 escaped observation, 5 escaped
            // digital signature.
            var parmsQuery = new object[6]
            {
                conferencia.OrdemServico.Codigo,
                conferencia.ResponsavelTecnico.Codigo,
                conferencia.DataConferencia.ToString("yyyy-MM-dd"),
                conferencia.Status.Id,
                EscapeTextoBD(conferencia.Observacao),
                EscapeTextoBD(conferencia.AssinaturaDigital)
            };

            // string.Format fills the placeholders, so a brace in the template text outside a
            // placeholder would make it throw a FormatException. The values are substituted after
            // the template is chosen and do not pass through Format's parsing.
            var query = string.Format(sql.ToString(),
                parmsQuery);
            using (var command = this.ObtenhaComando(query))
            {
                command.Execute();
            }
        }

        /// <summary>
        /// Returns true only when no order row yet refers to the order's movement, checked by
        /// company and sequence. Once an order has been saved for that movement, the count is at
        /// least 1 and the result is false.
        /// </summary>
        public bool VerificarItensMovimentacaoDisponiveis(IOrdemServico ordemServico)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT count(*) FROM ordemservico WHERE sequencia = {0} AND empresa = {1};");

            // count(*) comes back boxed as a long, and the cast assumes exactly that type.
            return (long)this.ObtenhaComando(string.Format(sql.ToString(), ordemServico.Movimentacao.Sequencia, ordemServico.Movimentacao.Empresa.Codigo)).ObtenhaValorUnico() == long.Parse("0");
        }

        /// <summary>
        /// True when at least one acceptance row already exists for the order number, which makes
        /// AtualizarConferenciaOrdemServico choose UPDATE instead of INSERT.
        /// </summary>
        private bool ExisteLancamentoConferencia(IConferenciaOS conferencia)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT count(*) FROM ordemservicoaceiteresponsaveltecnico WHERE numeroordemservico = {0}");

            return (long)this.ObtenhaComando(string.Format(sql.ToString(), conferencia.OrdemServico.Codigo)).ObtenhaValorUnico() >
                   long.Parse("0");
        }

        #endregion

        #region Metodos Auxiliares

        /// <summary>
        /// Builds the summary order used by the filter and status searches. Besides the nine
        /// columns it reads, it makes three further lookups per row, for movement, laboratory and
        /// prescription.
        /// </summary>
        private IOrdemServico ObtenhaBMO(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            IOrdemServico bmo = CriadorConceitosRastreabilidade.CrieOrdemServico();
            bmo.Codigo = cursor.ObtenhaLongo("numero");
            bmo.Data = ObtenhaDataFromBD(cursor.ObtenhaData("data"));
            bmo.DataEntrega = ObtenhaDataFromBD(cursor.ObtenhaData("dataentrega"));
            bmo.Status =
                SabreFramework.Enumeradores.EnumeradorAbstrato<EStatusOrdemServico>.ObtenhaItem(
                    cursor.ObtenhaShort("status"));
            bmo.Descricao = cursor.ObtenhaString("descricao");
            bmo.Movimentacao = this.GetMovimentacao(cursor.ObtenhaLongo("empresa"),
                                                    cursor.ObtenhaLongo("sequencia"));
            bmo.Laboratorio = this.GetLaboratorio(cursor.ObtenhaLongo("codigolaboratorio"));
            bmo.Prescricao = this.GetPrescricao(cursor.ObtenhaLongo("codigoreceita"));

            return bmo;
        }

        /// <summary>
        /// Fetches the movement through its facade by the composite key of company code and
        /// sequence. Both reads of an order's movement go through here.
        /// </summary>
        private GalraRex.PrototipoCriador.Interfaces.DominioProblema.IMovimentacao GetMovimentacao(long empresa, long sequencia)
        {
            return
                GalraRex.PrototipoCriador.Criadores.Fachada.CriadorFachadaMovimentacao.
                    CrieFachadaMovimentacao().ObtenhaMovimentacao(empresa, sequencia);
        }

        /// <summary>
        /// Builds the base select for the date-range searches, without ORDER BY so that callers can
        /// add more conditions first.
        /// </summary>
        private string MontaSQLOrdensServicoPorStatus(IEmpresa empresa, DateTime dataInicial, DateTime dataFinal)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT os.numero, os.data, os.descricao, os.status, os.empresa, os.sequencia, ");
            sql.Append("os.dataretorno, os.dataentrega, os.codigolaboratorio, os.codigoreceita FROM ordemservico os ");
            sql.Append("LEFT JOIN movimento_cabecalho_orcamento mco ON ");
            sql.Append("(os.empresa = mco.empresa AND os.sequencia = mco.sequencia) ");
            sql.Append("LEFT JOIN movimento_cabecalho_nota_fiscal_saida mnfs ON ");
            sql.Append("(os.empresa = mnfs.empresa and os.sequencia = mnfs.sequencia) ");
            // The two left joins together with this OR condition keep only orders whose movement
            // has a matching budget header or outgoing invoice header. An order whose movement has
            // neither is excluded.
            sql.Append("WHERE (mco.empresa = os.empresa OR mnfs.empresa = os.empresa) ");
            sql.Append("AND (mco.sequencia = os.sequencia OR mnfs.sequencia = os.sequencia) ");
            sql.Append("AND os.empresa = " + empresa.Codigo);
            // Both dates are written as yyyy-MM-dd literals, and BETWEEN includes the first and
            // last day.
            sql.Append(" AND os.data BETWEEN '" + dataInicial.ToString("yyyy-MM-dd"));
            sql.Append("' AND '" + dataFinal.ToString("yyyy-MM-dd") + "'");
            
            return sql.ToString();
        }

        private IPrescritor GetPrescritor(long codigo)
        {
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescritor().Consultar(codigo);
        }

        private IPaciente GetPaciente(long codigo)
        {
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente().Consultar(codigo);
        }

        private ILaboratorio GetLaboratorio(long codigo)
        {
            return
                JalreDex.FachadaPersistencia.Mapeadores.Criadores.CriadorMapeadorAtributosPessoa.
                    CrieMapeadorLaboratorio().Consultar(codigo);
        }

        private IPrescricao GetPrescricao(long codigo)
        {
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao().ConsultaPrescricao(codigo);
        }

        /// <summary>
        /// The prescription mapper returns the saved prescription, and Salvar puts that instance on
        /// the order so that its code is the one written into codigoreceita.
        /// </summary>
        private IPrescricao SalvarPrescricao(IPrescricao receita)
        {
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao().SalvarPrescricao(receita);
        }

        private void AlterarPrescricao(IPrescricao receita)
        {
            CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao().AlterarPrescricao(receita);
        }

        /// <summary>
        /// Replaces every traceability entry of the order with the ones it currently holds and
        /// returns them. A null list leaves the stored entries untouched and returns an empty list,
        /// while an empty list deletes them all.
        /// </summary>
        private IList<IRastreabilidade> SalvarRastreabilidades(IOrdemServico ordemServico)
        {
            if(ordemServico.Rastreabilidades == null)
            {
                return new List<IRastreabilidade>();
            }
            IList<IRastreabilidade> lista = new List<IRastreabilidade>();
            IMapeadorRastreabilidade mapeadorRastreabilidade =
                CriadorMapeadoresReceituarioOptico.CrieMapeadorRastreabilidade();
            // Deleting before saving means an entry removed from the in-memory list also
            // disappears from storage.
            mapeadorRastreabilidade.ExcluirRastreabilidades(ordemServico);
            foreach(IRastreabilidade rastro in ordemServico.Rastreabilidades)
            {
                // Each entry is pointed back at the order so that the traceability mapper can read
                // the order number while saving it.
                rastro.OrdemServico = ordemServico;
                mapeadorRastreabilidade.Salvar(rastro);
                lista.Add(rastro);
            }
            return lista;
        }

        private bool ExcluirRastreabilidades(IOrdemServico ordemServico)
        {
            return
                CriadorMapeadoresReceituarioOptico.CrieMapeadorRastreabilidade().ExcluirRastreabilidades(ordemServico);
        }

        /// <summary>
        /// Deletes every history row of the order and returns true, without checking how many rows
        /// were removed.
        /// </summary>
        private bool ExcluirHistoricoOrdemServico(IOrdemServico ordemServico)
        {
            StringBuilder sql = new StringBuilder(String.Format("DELETE FROM historicoservico WHERE numeroos = {0}", ordemServico.Codigo));
            this.ObtenhaComando(sql.ToString()).Execute();
            return true;
        }

        /// <summary>
        /// Replaces the order's history rows with its in-memory history, using the same null and
        /// empty handling as SalvarRastreabilidades.
        /// </summary>
        private IList<IHistorico> SalvarHistoricoServico(IOrdemServico ordemServico)
        {
            if(ordemServico.Historico == null)
            {
                return new List<IHistorico>();
            }
            IList<IHistorico> lista = new List<IHistorico>();

            StringBuilder sql = new StringBuilder(String.Format("DELETE FROM historicoservico WHERE numeroos = {0}", ordemServico.Codigo));
            this.ObtenhaComando(sql.ToString()).Execute();

            foreach(IHistorico historico in ordemServico.Historico)
            {
                historico.OrdemServico = ordemServico;
                sql = new StringBuilder("INSERT INTO historicoservico (numeroos, dataocorrencia, descricaoocorrencia) ");
                // The occurrence date goes through ObtenhaDataToBD, so a missing or MinValue date
                // is stored as SQL NULL. The description is escaped and quoted.
                sql.Append(String.Format("VALUES ({0}, {1}, '{2}')", historico.OrdemServico.Codigo, this.ObtenhaDataToBD(historico.DataOcorrencia), EscapeTextoBD(historico.Descricao)));
                this.ObtenhaComando(sql.ToString()).Execute();
                lista.Add(historico);
            }

            return lista;
        }

        private IList<IRastreabilidade> ObtenhaRastreabilidades(IOrdemServico ordemServico)
        {
            return
                CriadorMapeadoresReceituarioOptico.CrieMapeadorRastreabilidade().ObtenhaTodasRastreabilidades(
                    ordemServico);
        }

        /// <summary>
        /// Reads the order's history rows into new IHistorico objects that point back at the
        /// instance passed in rather than at a fresh copy.
        /// </summary>
        private IList<IHistorico> ObtenhaHistoricoServico(IOrdemServico ordemServico)
        {
            IList<IHistorico> lista = new List<IHistorico>();

            StringBuilder sql = new StringBuilder("SELECT codigo, numeroos, dataocorrencia, descricaoocorrencia FROM historicoservico ");
            sql.Append("WHERE numeroos = " + ordemServico.Codigo);

            using(SabreFramework.Persistencia.Interfaces.ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor())
            {
                while(cursor.Proximo())
                {
                    IHistorico historico = CriadorConceitosRastreabilidade.CrieHistorico();
                    historico.Codigo = cursor.ObtenhaLongo("codigo");
                    historico.OrdemServico = ordemServico;
                    historico.Descricao = cursor.ObtenhaString("descricaoocorrencia");
                    historico.DataOcorrencia = this.ObtenhaDataFromBD(cursor.ObtenhaData("dataocorrencia"));
                    lista.Add(historico);
                }
            }

            return lista;
        }

        /// <summary>
        /// Converts a date into an SQL literal. Null and DateTime.MinValue both become the bare
        /// word NULL, and any other value becomes a quoted yyyy-MM-dd string, with the time of day
        /// dropped.
        /// </summary>
        private string ObtenhaDataToBD(DateTime? data)
        {
            if(!data.HasValue || data.Equals(DateTime.MinValue))
            {
                return "NULL";
            }
            return "'" + data.Value.ToString("yyyy-MM-dd") + "'";
        }

        /// <summary>
        /// Writes only the hour and minute, on a 24-hour clock, so 2:05 PM is stored as '14:05'.
        /// The value must be present, because .Value is read directly.
        /// </summary>
        private string ObtenhaHoraToBD(DateTime? data)
        {
            return "'" + data.Value.ToString("HH:mm") + "'";
        }

        /// <summary>
        /// Treats DateTime.MinValue as a missing time and returns null, matching ObtenhaDataToBD,
        /// which writes MinValue as NULL.
        /// </summary>
        private DateTime? ObtenhaHoraFromBD(DateTime data)
        {
            if(data.Equals(DateTime.MinValue))
            {
                return null;
            }
            return data;
        }

        /// <summary>
        /// Turns DateTime.MinValue into null so that a date read from the cursor round-trips with
        /// ObtenhaDataToBD. Any other value is returned as it is.
        /// </summary>
        private DateTime? ObtenhaDataFromBD(DateTime data)
        {
            if(data.Equals(DateTime.MinValue))
            {
                return null;
            }
            return data;
        }

        /// <summary>
        /// Doubles every single quote so that a value can sit inside a quoted SQL literal, for
        /// example O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string EscapeTextoBD(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the acceptance condition for the checklist. An approved check takes precedence
        /// over a rejected one, and when neither is set the condition keeps only orders with no row
        /// at all in the acceptance table.
        /// </summary>
        private string MontaSQLOrdemServicoAceiteResponsavelTecnico(bool considerarOSAprovada, bool considerarOSReprovada, bool considerarOSNaoAvaliada)
        {
            StringBuilder sql = new StringBuilder();
            if (considerarOSAprovada)
            {
                sql.Append(" AND oa.status = ").Append(EStatusAprovacaoOrdemServico.Aprovada.Identificador);
            }
            else if (considerarOSReprovada)
            {
                sql.Append(" AND oa.status = ").Append(EStatusAprovacaoOrdemServico.Reprovada.Identificador);
            }
            else
            {
                sql.Append(" AND os.numero NOT IN (SELECT numeroordemservico FROM ordemservicoaceiteresponsaveltecnico)");
            }

            return sql.ToString();
        }

        /// <summary>
        /// Turns a search kind and value into joins plus a WHERE clause for alias os. args must
        /// hold, in order, an EFiltrosPesquisa, a value whose ToString is the search text, and two
        /// items that are used as a date range only when both are DateTime values different from
        /// the default.
        /// </summary>
        private string MontaSQLOrdemServicoPorFiltro(params object[] args)
        {
            var filtro = (EFiltrosPesquisa) args[0];
            string valor = args[1].ToString();
            var sql = new StringBuilder();
            var sqlFiltroData = "";

            // Both dates must be real DateTime values other than the default before a date range
            // is built, so leaving either at its default disables date filtering.
            if ((args[2] is DateTime) && (args[3] is DateTime) && ((DateTime)args[2] != new DateTime()) && ((DateTime)args[3] != new DateTime()))
            {
                sqlFiltroData = MontaSQLOrdemServicoFiltroDataEmissao(((DateTime)args[2]).ToString("yyyy-MM-dd"), ((DateTime)args[3]).ToString("yyyy-MM-dd"));
            }

            // A search by order number returns straight away, so any date range worked out above
            // is ignored for that kind.
            if (filtro.Equals(EFiltrosPesquisa.NumeroOS))
            {
                return MontaSQLOrdemServicoFiltroNumeroOS(valor);
            }
            else if (filtro.Equals(EFiltrosPesquisa.CPF))
            {
                sql.Append(MontaSQLOrdemServicoFiltroCPFCliente(valor));
            }
            else if (filtro.Equals(EFiltrosPesquisa.NomeCliente))
            {
                sql.Append(MontaSQLOrdemServicoFiltroNomeCliente(valor));
            }
            else if (filtro.Equals(EFiltrosPesquisa.NomePrescritor))
            {
                sql.Append(MontaSQLOrdemServicoFiltroNomePrescritor(valor));
            }
            else if (filtro.Equals(EFiltrosPesquisa.RegistroOrgaoPrescritor))
            {
                sql.Append(MontaSQLOrdemServicoFiltroRegistroOrgaoPrescritor(valor));
            }
            else if (filtro.Equals(EFiltrosPesquisa.Laboratorio))
            {
                sql.Append(MontaSQLOrdemServicoFiltroNomeLaboratorio(valor));
            }
            else if(filtro.Equals(EFiltrosPesquisa.NomeVendedor))
            {
                sql.Append(MontaSQLOrdemServicoFiltroNomeVendedor(valor));
            }
            else if (filtro.Equals(EFiltrosPesquisa.NomePaciente))
            {
                sql.Append(MontaSQLOrdemServicoFiltroNomePaciente(valor));
            }

            // The date condition opens a WHERE when no kind branch produced SQL, and otherwise
            // extends that branch's WHERE with AND. With CPF and both dates, for example, the
            // result is the joins, the CPF WHERE, and then " AND os.data BETWEEN ...".
            if (!String.IsNullOrEmpty(sqlFiltroData))
            {
                sql.Append((sql.Length == 0 ? " WHERE " : " AND ")).Append(sqlFiltroData);
            }

            return sql.ToString();
        }

        /// <summary>
        /// Compares os.numero with the escaped text as a quoted literal, and returns only the WHERE
        /// clause, without any join.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNumeroOS(string numero)
        {
            return " WHERE os.numero = '" + EscapeTextoBD(numero) + "'";
        }

        /// <summary>
        /// Joins the movement's budget and outgoing invoice headers and matches the CPF against the
        /// cgc column of either one, requiring at least one header to exist.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroCPFCliente(string cpf)
        {
            var sql = new StringBuilder();
            sql.Append("LEFT JOIN movimento_cabecalho_orcamento mco ON ")
                .Append("(os.empresa = mco.empresa AND os.sequencia = mco.sequencia) ")
                .Append("LEFT JOIN movimento_cabecalho_nota_fiscal_saida mnfs ON ")
                .Append("(os.empresa = mnfs.empresa and os.sequencia = mnfs.sequencia) ")
                .Append("WHERE (mco.empresa = os.empresa OR mnfs.empresa = os.empresa) ")
                .Append("AND (mco.sequencia = os.sequencia OR mnfs.sequencia = os.sequencia) ")
                .Append("AND (mco.cgc = '" + EscapeTextoBD(cpf) + "' OR mnfs.cgc = '" + EscapeTextoBD(cpf) + "')");

            return sql.ToString();
        }

        /// <summary>
        /// Uses the same header joins and matches the customer name as a prefix, so a search for
        /// ABC becomes LIKE 'ABC%' on either header.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNomeCliente(string nome)
        {
            var sql = new StringBuilder();
            sql.Append("LEFT JOIN movimento_cabecalho_orcamento mco ON ")
                .Append("(os.empresa = mco.empresa AND os.sequencia = mco.sequencia) ")
                .Append("LEFT JOIN movimento_cabecalho_nota_fiscal_saida mnfs ON ")
                .Append("(os.empresa = mnfs.empresa and os.sequencia = mnfs.sequencia) ")
                .Append("WHERE (mco.empresa = os.empresa OR mnfs.empresa = os.empresa) ")
                .Append("AND (mco.sequencia = os.sequencia OR mnfs.sequencia = os.sequencia) ")
                .Append("AND (mco.nome_do_cliente LIKE '" + EscapeTextoBD(nome) + "%' OR mnfs.nome_do_cliente LIKE '" + EscapeTextoBD(nome) + "%')");

            return sql.ToString();
        }

        /// <summary>
        /// Uses the same header joins as the customer filters, but matches the salesperson name as
        /// a prefix on either header.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNomeVendedor(string nome)
        {
            var sql = new StringBuilder();
            sql.Append("LEFT JOIN movimento_cabecalho_orcamento mco ON ");
            sql.Append("(os.empresa = mco.empresa AND os.sequencia = mco.sequencia) ");
            sql.Append("LEFT JOIN movimento_cabecalho_nota_fiscal_saida mnfs ON ");
            sql.Append("(os.empresa = mnfs.empresa and os.sequencia = mnfs.sequencia) ");
            sql.Append("WHERE (mco.empresa = os.empresa OR mnfs.empresa = os.empresa) ");
            sql.Append("AND (mco.sequencia = os.sequencia OR mnfs.sequencia = os.sequencia) ");
            sql.Append("AND (mco.nome_do_vendedor LIKE '" + EscapeTextoBD(nome) + "%' OR mnfs.nome_do_vendedor LIKE '" + EscapeTextoBD(nome) + "%')");

            return sql.ToString();
        }

        /// <summary>
        /// Matches the prescribing doctor's person name as a prefix. It joins receita as r, which
        /// is why the checklist query skips its own receita join when this fragment is used.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNomePrescritor(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INNER JOIN receita r ON r.codigo = os.codigoreceita ");
            sql.Append("INNER JOIN medico m ON m.codigo = r.codigomedico ");
            sql.Append("INNER JOIN pessoa p ON p.codigo = m.codigopessoa ");
            sql.Append("WHERE p.nome LIKE '" + EscapeTextoBD(nome) + "%'");

            return sql.ToString();
        }

        /// <summary>
        /// Matches the prescriber's registration number as a prefix, through the prescription's
        /// doctor row, and also joins receita as r.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroRegistroOrgaoPrescritor(string registro)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INNER JOIN receita r ON r.codigo = os.codigoreceita ");
            sql.Append("INNER JOIN medico m ON m.codigo = r.codigomedico ");
            sql.Append("WHERE m.registro LIKE '" + EscapeTextoBD(registro) + "%'");

            return sql.ToString();
        }        

        /// <summary>
        /// Matches the patient's person name as a prefix through the prescription, again joining
        /// receita as r.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNomePaciente(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INNER JOIN receita r ON r.codigo = os.codigoreceita ");
            sql.Append("INNER JOIN paciente pac ON pac.codigo = r.codigopaciente ");
            sql.Append("INNER JOIN pessoa p ON p.codigo = pac.codigopessoa ");
            sql.Append("WHERE p.nome LIKE '" + EscapeTextoBD(nome) + "%'");

            return sql.ToString();
        }

        /// <summary>
        /// Matches the laboratory's person name as a prefix, through the laboratory the order
        /// references.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroNomeLaboratorio(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INNER JOIN laboratorio l ON l.codigo = os.codigolaboratorio ");
            sql.Append("INNER JOIN pessoa p ON p.codigo = l.codigopessoa ");
            sql.Append("WHERE p.nome LIKE '" + EscapeTextoBD(nome) + "%'");

            return sql.ToString();
        }

        /// <summary>
        /// Returns an empty string when either date text is null or empty. Otherwise it returns a
        /// bare condition with no leading WHERE or AND, since MontaSQLOrdemServicoPorFiltro decides
        /// how to join it.
        /// </summary>
        private string MontaSQLOrdemServicoFiltroDataEmissao(string dataInicial, string dataFinal)
        {
            if (String.IsNullOrEmpty(dataInicial) || String.IsNullOrEmpty(dataFinal))
            {
                return String.Empty;
            }
            
            var sql = new StringBuilder();
            sql.Append(String.Format("os.data BETWEEN '{0}' AND '{1}'", dataInicial, dataFinal));

            return sql.ToString();
        }

        #endregion
    }
}
