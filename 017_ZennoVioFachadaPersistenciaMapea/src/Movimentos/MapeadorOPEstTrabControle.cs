/*
 * Persists the check controls attached to a production order's workstation step in two tables: a
 * settings row in tb_chf_controle holding the control's options and the order key, and a link row
 * tying that settings row to the step row. Criar inserts the settings row, stores the new key in
 * CodigoNoMovimento and then calls ManterVinculoOrdemProducaoControle, which adds the link only
 * when VerificarSeExisteVinculo finds none. Both steps read CodigoNoMovimento and CodigoDeVinculo,
 * so CodigoDeVinculo must already hold the step row key before Criar runs.
 * ObterListaDeControlesOPEstacaoTrabalho reads the links back through joins, and
 * PreencherDominioProblema builds one Controle per row.
 */
using DomProb = ZennoVio.DominioProblema;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using System.Text;
using System.Collections.Generic;
using SabreFramework.Persistencia.Interfaces;
using System;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPEstTrabControle : MapeadorCRUD<DomProb.Interfaces.IControle>
    {
        /// <summary>
        /// Written into fk_ordemproducao of every settings row this instance creates; it is fixed
        /// at construction.
        /// </summary>
        private long CodigoOP { get; set; }
        public MapeadorOPEstTrabControle(long codigoOP)
        {
            Tabela = "tb_chf_controle";
            CampoIdentificador = "pk_id";
            CodigoOP = codigoOP;
        }

        public override Retorno Criar(DomProb.Interfaces.IControle objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The value lines below must keep this column order. Each value ends with ", " except
            // the last one, which closes the list. Example: Codigo 7, Exigido true,
            // ValidarChecagem false and order 15 give "7, <tipo>, 1, 0, <ponto>, 15". AppendLine
            // only adds line breaks, which SQL treats as whitespace.
            campos.AppendLine("fk_controle, tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_ordemproducao ");

            valores.AppendLine(objeto.Codigo.ToString() + ", ");
            // Enums are stored as their integer values, and PreencherDominioProblema casts them
            // back. Reordering enum members therefore changes the meaning of rows already stored.
            valores.AppendLine(((int)objeto.eTipoChecagem).ToString() + ", ");
            // Booleans are stored as 1 or 0. On reading, only 1 counts as true.
            valores.AppendLine(objeto.Exigido ? "1, " : "0, ");
            valores.AppendLine(objeto.ValidarChecagem ? "1, " : "0, ");
            valores.AppendLine(((int)objeto.ePontoChecagem).ToString() + ", ");
            valores.AppendLine(CodigoOP.ToString() ?? "");

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString(), false, false);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o controle! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Controle Salvo!";
                    // The new settings row key has to be in CodigoNoMovimento before the link
                    // step, because both the existence check and the link insert use it.
                    objeto.CodigoNoMovimento = retorno.CodigoRegistro;
                    // The caller gets the link step's Retorno, not the insert's. Its message is
                    // "Cadastro salvo!" when a link was added, or none when the link already
                    // existed.
                    retorno = ManterVinculoOrdemProducaoControle(objeto);

                    // CodigoRegistro is set to the control's catalogue code. The new settings row
                    // key stays in objeto.CodigoNoMovimento.
                    retorno.CodigoRegistro = objeto.Codigo;
                }
            }
            catch (Exception ex)
            {
                // An exception from either the insert or the link step ends here as Status false
                // carrying the exception message; it is not rethrown.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Links the step row (CodigoDeVinculo) to the settings row (CodigoNoMovimento). If that
        /// pair is already linked, it returns new Retorno(true) with no message and inserts
        /// nothing.
        /// </summary>
        private Retorno ManterVinculoOrdemProducaoControle(DomProb.Interfaces.IControle objeto)
        {
            if (!VerificarSeExisteVinculo(objeto))
            {
                Retorno retorno = new Retorno();

                StringBuilder valores = new StringBuilder();

                valores.Append("INSERT INTO tb_chf_controle_tb_chf_op_estacao_trabalho (chfopestacaotrabalhopk_id, chfcontrolepk_id) ");
                valores.Append("VALUES (");
                valores.Append(objeto.CodigoDeVinculo.ToString() + ", ");
                valores.Append(objeto.CodigoNoMovimento.ToString() + ")");


                try
                {
                    // This CriarRegistro overload takes a complete INSERT statement instead of
                    // separate field and value lists.
                    retorno = CriarRegistro(valores.ToString(), false, false);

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
            else
                return new Retorno(true);
        }

        /// <summary>
        /// Removes only the link row for this pair and leaves the settings row in tb_chf_controle
        /// in place. Status is true when at least one row was deleted. No message is set, and
        /// exceptions from Execute are not caught here.
        /// </summary>
        public Retorno Excluir(DomProb.Interfaces.IControle objeto)
        {
            string excluir = " DELETE FROM tb_chf_controle_tb_chf_op_estacao_trabalho ";

            // Row-value comparison; the pair's order (control key, step key) matches the column
            // list.
            string where = "WHERE (chfcontrolepk_id, chfopestacaotrabalhopk_id) = (" +
                           objeto.CodigoNoMovimento.ToString() + "," + objeto.CodigoDeVinculo.ToString() + ")";

            int linhasAf = ObtenhaComando(excluir + where).Execute();

            if (linhasAf > 0)
                return new Retorno(true);
            else
                return new Retorno(false);
        }

        /// <summary>
        /// Returns true as soon as one matching link row exists. The cursor is only probed, never
        /// read.
        /// </summary>
        public bool VerificarSeExisteVinculo(DomProb.Interfaces.IControle objeto)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT * FROM tb_chf_controle_tb_chf_op_estacao_trabalho ");

            sql.Append("WHERE (chfcontrolepk_id, chfopestacaotrabalhopk_id) = (" +
                                objeto.CodigoNoMovimento.ToString() + "," + objeto.CodigoDeVinculo.ToString() + ")");

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// codigoEstacao is the step row key stored in the link table, not a catalogue workstation
        /// code. Because all joins are inner joins, a control without a matching type or
        /// technical-responsible row is left out. The result is an empty list when nothing matches.
        /// </summary>
        public List<DomProb.Interfaces.IControle> ObterListaDeControlesOPEstacaoTrabalho(long codigoEstacao)
        {
            List<DomProb.Interfaces.IControle> controles = new List<DomProb.Interfaces.IControle>();

            StringBuilder sql = new StringBuilder();

            // PreencherDominioProblema reads these aliases by name, so renaming an alias needs the
            // same change there.
            sql.Append(" SELECT (tpcet.chfopestacaotrabalhopk_id) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            sql.Append(" (etpc.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            sql.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            sql.Append(" tpc.tipo_informacao, etpc.tipo_checagem, etpc.exigido, ");
            sql.Append(" etpc.validar_checagem, etpc.ponto_checagem, ");
            sql.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            sql.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            sql.Append(" FROM tb_chf_controle etpc ");
            sql.Append(" INNER JOIN tb_pcp_controle tpc ON tpc.pk_id = etpc.fk_controle");
            // The join is made on etpc.pk_id, the order control row key. This matches the key
            // stored by ManterVinculoOrdemProducaoControle and by VerificarSeExisteVinculo.
            sql.Append(" INNER JOIN tb_chf_controle_tb_chf_op_estacao_trabalho tpcet ON tpcet.chfcontrolepk_id = etpc.pk_id ");
            sql.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            sql.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            sql.Append(" WHERE chfopestacaotrabalhopk_id = " + codigoEstacao.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                controles.Add(PreencherDominioProblema(cursor));
            }

            return controles;
        }

        /// <summary>
        /// Codigo comes from the tb_pcp_controle key, CodigoNoMovimento from the tb_chf_controle
        /// key, and CodigoDeVinculo from the link's step key. These are the same three keys that
        /// Criar and VerificarSeExisteVinculo use. A flag column equal to 1 gives true; any other
        /// value gives false.
        /// </summary>
        protected override DomProb.Interfaces.IControle PreencherDominioProblema(ICursor cursor)
        {
            return new DomProb.Entidades.Controle
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new DomProb.Entidades.TipoControle
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },
                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),

                ePontoChecagem = (DomProb.Enumeradores.EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),

                eTipoChecagem = (DomProb.Enumeradores.EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),

                Exigido = cursor.ObtenhaInteiro("exigido") == 1,

                TipoInformacao = (DomProb.Enumeradores.ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),

                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ResponsavelTecnico = new DomProb.Entidades.ResponsavelTecnico
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")
                }
            };
        }
    }
}
