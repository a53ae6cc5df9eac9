/*
 * Stores and reads the rows that pair work stations with controls in the station–control join
 * table. Criar inserts one pair taken from an IControle, where CodigoDeVinculo carries the station
 * code and Codigo the control code. The two Excluir overloads remove every link of a station or a
 * single pair, and VerificarSeExisteVinculo tests whether a pair already exists.
 * ObterListaDeControlesEstacaoTrabalho joins the link table with the control, control type and
 * technical responsible tables and hands each row to PreencherDominioProblema, which reads the
 * aliases that query defines. Pairs are only added or removed here, never edited.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Relatórios;
using System;
using System.Collections.Generic;
using System.Text;


namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Uses IControle both for writing a pair and for reading a full control, so the same object
    /// can be listed and then sent back to Criar.
    /// </summary>
    internal class MapeadorCadEstTrabControle : MapeadorCRUD<IControle>
    {

        public MapeadorCadEstTrabControle()
        {
            // Only the table name is set; every statement in this mapper is written by hand.
            base.Tabela = "tb_pcp_estacao_trabalho_tb_pcp_controle";
        }

        /// <summary>
        /// Builds the insert from two numeric codes, for example CodigoDeVinculo 4 and Codigo 9
        /// give VALUES (4, 9).
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder str = new StringBuilder();
            str.Append(@"INSERT INTO tb_pcp_estacao_trabalho_tb_pcp_controle (estacaotrabalho_pk_id, controle_pk_id) ");
            str.Append("VALUES (");
            str.Append(objeto.CodigoDeVinculo.ToString() + ", ");
            str.Append(objeto.Codigo.ToString() + ")");

            try
            {
                int result = base.ObtenhaComando(str.ToString()).Execute();
                // Status is true only when the database reports at least one inserted row.
                retorno = new Retorno(result > 0);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";

                return retorno;
            }
            catch (Exception ex)
            {
                // Any exception from the command becomes a failed Retorno carrying the exception
                // text instead of being thrown.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Removes every control linked to the station; succeeds also when there was none.
        /// </summary>
        public Retorno Excluir(long codigoEstacao)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" DELETE FROM tb_pcp_estacao_trabalho_tb_pcp_controle ");
            str.Append(" WHERE estacaotrabalho_pk_id = " + codigoEstacao.ToString());
            try
            {
                int result = base.ObtenhaComando(str.ToString()).Execute();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }

        /// <summary>
        /// The row comparison matches only the one pair, so other controls of the station stay
        /// linked.
        /// </summary>
        public Retorno Excluir(long codigoEstacao, long codigoControle)
        {
            string str = " DELETE FROM tb_pcp_estacao_trabalho_tb_pcp_controle ";
            string where = $"WHERE (estacaotrabalho_pk_id, controle_pk_id) = ({codigoEstacao.ToString()}, {codigoControle.ToString()})";

            try
            {
                int result = base.ObtenhaComando(str + where).Execute();
                // Zero affected rows yields Status false, which tells the caller the pair did not
                // exist.
                return new Retorno(result > 0);
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }

        public override Retorno Editar(IControle objeto)
        {
            // Any call to Editar throws, so callers must change a link by removing it and
            // inserting the new pair.
            throw new NotSupportedException();
        }

        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" SELECT * FROM tb_pcp_estacao_trabalho_tb_pcp_controle ");
            str.Append($"WHERE (estacaotrabalho_pk_id, controle_pk_id) = ({objeto.CodigoDeVinculo.ToString()},{objeto.Codigo.ToString()})");

            // True as soon as the query returns a row; nothing is caught here, so a database error
            // reaches the caller.
            var cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            return false;
        }

        /// <summary>
        /// Returns an empty list when the station has no links.
        /// </summary>
        public List<IControle> ObterListaDeControlesEstacaoTrabalho(long codigoEstacao)
        {
            List<IControle> lst = new List<IControle>();
            StringBuilder str = new StringBuilder();
            str.Append(@" SELECT (tpcet.estacaotrabalho_pk_id) AS codigo_vinculo, tpc.pk_id, ");
            str.Append(@" tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            str.Append(@" tpc.fk_responsaveltecnico, tpc.nome, ");
            str.Append(@" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            str.Append(@" tpc.validar_checagem, tpc.ponto_checagem, ");
            str.Append(@" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            str.Append(@" (tprt.assinatura) AS assinatura_responsavel ");
            str.Append(@" FROM tb_pcp_controle tpc ");
            // The inner joins drop any linked control that lacks a matching control type or
            // technical responsible, so such controls are not listed.
            str.Append(@" INNER JOIN tb_pcp_estacao_trabalho_tb_pcp_controle tpcet ON tpcet.controle_pk_id = tpc.pk_id ");
            str.Append(@" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            str.Append(@" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            str.Append(" WHERE estacaotrabalho_pk_id = " + codigoEstacao.ToString());

            ICursor cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            // Each row becomes one control; the cursor is read until Proximo reports no further
            // row.
            while (cursor.Proximo()) {
                lst.Add(PreencherDominioProblema(cursor));
            }

            return lst;

        }

        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            // Column names must match the aliases in ObterListaDeControlesEstacaoTrabalho; exigido
            // and validar_checagem become true only for the value 1, and the enum casts accept any
            // integer, even one with no named member.
            return new Controle
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle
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
                ResponsavelTecnico = new ResponsavelTecnico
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
