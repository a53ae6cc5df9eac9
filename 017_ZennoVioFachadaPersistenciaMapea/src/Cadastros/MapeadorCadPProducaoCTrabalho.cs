/*
 * Reads and writes the rows of tb_pcp_planoproducao_centrotrabalho, each tying one work centre to
 * one production plan with a production sequence and keyed by the pair of plan and centre keys. It
 * has no constructor setting a table, and every statement is built here and run through
 * ObtenhaComando. MapeadorCadPlanoProducao drives it. It loads a plan's centres through
 * ObterListaDeCentroTrabalhoPorPlanoProducao. It saves each centre by calling
 * VerificarSeExisteVinculo and then Criar or Editar. It clears a plan's links with
 * ExcluirVinculoCentroTrabalho before deleting the plan.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    class MapeadorCadPProducaoCTrabalho : MapeadorCRUD<ICentroTrabalho>
    {
        /// <summary>
        /// Inserts one link from SequenciaPlano, CodigoVinculoPlano (the plan key) and Codigo (the
        /// centre key), so the caller must set CodigoVinculoPlano first. Zero affected rows gives a
        /// failed Retorno, and a thrown error is returned as a failed Retorno with its message.
        /// </summary>
        public override Retorno Criar(ICentroTrabalho objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();

            sql.Append("INSERT INTO tb_pcp_planoproducao_centrotrabalho (sequencia_producao, fk_planoproducao, fk_centrotrabalho) ");
            sql.Append("VALUES (");
            sql.Append(objeto.SequenciaPlano.ToString() + ", ");
            sql.Append(objeto.CodigoVinculoPlano.ToString() + ", ");
            sql.Append(objeto.Codigo.ToString() + ")");

            try
            {
                int linha = ObtenhaComando(sql.ToString()).Execute();
                retorno = new Retorno(linha > 0);
                if (!retorno.Status) retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else retorno.Mensagem = "Cadastro salvo!";
                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Changes only sequencia_producao of the link matched on both keys. If no row matches, the
        /// count is 0 and the result is a failure, which is why the plan mapper checks for the link
        /// first.
        /// </summary>
        public override Retorno Editar(ICentroTrabalho objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE tb_pcp_planoproducao_centrotrabalho SET ");
            sql.Append("sequencia_producao = " + objeto.SequenciaPlano.ToString() + " ");
            sql.Append("WHERE ");
            sql.Append("fk_centrotrabalho = " + objeto.Codigo.ToString() + " AND ");
            sql.Append("fk_planoproducao = " + objeto.CodigoVinculoPlano.ToString());

            try
            {
                int linha = ObtenhaComando(sql.ToString()).Execute();
                retorno = new Retorno(linha > 0);
                if (!retorno.Status) retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                else retorno.Mensagem = "Cadastro alterado!";
                return retorno;
            }
            catch (Exception erro)
            {
                retorno.Mensagem = erro.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Returns one centre per link of the given plan, or an empty list for an unknown plan. The
        /// alias codigo_vinculo and the column sequencia_producao are what PreencherDominioProblema
        /// reads, so this column list must stay in step with it.
        /// </summary>
        public List<ICentroTrabalho> ObterListaDeCentroTrabalhoPorPlanoProducao(long codigoPlano)
        {
            List<ICentroTrabalho> lista = new List<ICentroTrabalho>();
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ct.pk_id , ct.nome , ct.custo_operacao , ppct.sequencia_producao , pp.pk_id as codigo_vinculo ");
            sql.Append(" FROM tb_pcp_planoproducao_centrotrabalho ppct ");
            sql.Append(" inner join tb_pcp_centro_trabalho ct on ct.pk_id = ppct.fk_centrotrabalho ");
            sql.Append(" inner join  tb_pcp_plano_producao pp on pp.pk_id = ppct.fk_planoproducao ");
            sql.Append(" where pp.pk_id = " + codigoPlano.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                lista.Add(PreencherDominioProblema(cursor));
            }
            return lista;
        }

        /// <summary>
        /// For every row it runs three more lookups for controls, workstations and machines. A plan
        /// with 4 centres therefore costs 12 extra queries.
        /// </summary>
        protected override ICentroTrabalho PreencherDominioProblema(ICursor cursor)
        {
            return new CentroTrabalho
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_operacao"),
                CodigoVinculoPlano = cursor.ObtenhaLongo("codigo_vinculo"),
                SequenciaPlano = cursor.ObtenhaInteiro("sequencia_producao"),
                Controles = new MapeadorCadCentroTrabControle().ObterListaDeControlesCentroTrabalho(cursor.ObtenhaLongo("pk_id")),
                EstacoesTrabalho = new MapeadorCadCentroTrabEstTrab().ObterListaDeEstTrabPorCentroTrabalho(cursor.ObtenhaLongo("pk_id")),
                Maquinas = new MapeadorCadCentroTrabMaquina().ObterListaDeMaquinasPorCentroTrabalho(cursor.ObtenhaLongo("pk_id"))
            };
        }
        /// <summary>
        /// True when a link exists for the pair (Codigo, CodigoVinculoPlano), compared as a row
        /// value; it only tests for a first row.
        /// </summary>
        public bool VerificarSeExisteVinculo(ICentroTrabalho objeto)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT * FROM tb_pcp_planoproducao_centrotrabalho ");
            sql.Append("WHERE ( fk_centrotrabalho, fk_planoproducao) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoPlano.ToString() + ")");
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo()) return true;
            else return false;
        }

        /// <summary>
        /// Deletes the link of one plan and one centre; at least one deleted row means success.
        /// Database errors are not caught here.
        /// </summary>
        public Retorno Excluir(long codigoPlano, long codigoCentro)
        {
            string sql = " DELETE FROM tb_pcp_planoproducao_centrotrabalho ";
            string where = "WHERE (fk_planoproducao, fk_centrotrabalho) = (" + codigoPlano.ToString() + "," + codigoCentro.ToString() + ")";
            int linha = ObtenhaComando(sql + where).Execute();
            if (linha > 0) return new Retorno(true, "Vínculo excluido!");
            else return new Retorno(false, "Não foi possível excluir o vínculo!");
        }

        /// <summary>
        /// Reports success even when no row was deleted, so a plan without centres can still be
        /// removed. Only a thrown error gives a failure, carrying its message.
        /// </summary>
        public Retorno ExcluirVinculoCentroTrabalho(long codigoPlano)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE FROM tb_pcp_planoproducao_centrotrabalho ");
            sql.Append(" WHERE fk_planoproducao = " + codigoPlano.ToString());
            try
            {
                int linha = ObtenhaComando(sql.ToString()).Execute();
                return new Retorno(true);
            }
            catch(Exception erro)
            {
                return new Retorno(false, erro.Message);
            }
        }
    }
}
