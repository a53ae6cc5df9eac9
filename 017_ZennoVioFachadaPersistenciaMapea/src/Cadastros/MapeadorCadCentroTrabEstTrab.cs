/*
 * Maintains the link table between work centers and workstations, where each row pairs a work
 * center key with a workstation key and stores the workstation's position (sequencia_centro) in
 * that center. An IEstacaoTrabalho carries both keys: Codigo for the workstation and
 * CodigoVinculoCTrabalho for the center. That one object drives insert, sequence update, delete
 * and the existence check. Reading goes the other way: ObterListaDeEstTrabPorCentroTrabalho joins
 * the link to both tables, and PreencherDominioProblema rebuilds each workstation with its
 * sequence, center key and controls. The write methods turn exceptions into a failed Retorno,
 * while the two read methods let exceptions propagate to the caller.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    internal class MapeadorCadCentroTrabEstTrab : MapeadorCRUD<IEstacaoTrabalho>
    {
        public override Retorno Criar(IEstacaoTrabalho objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder Instrucao = new StringBuilder();

            // Columns are listed center first, so the values must follow that order. For Codigo 5,
            // CodigoVinculoCTrabalho 2 and SequenciaCTrabalho 1, the statement ends VALUES (2, 5,
            // 1).
            Instrucao.Append("INSERT INTO tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho " +
                             "(centro_trabalhopk_id, estacao_trabalhopk_id, sequencia_centro) ");
            Instrucao.Append("VALUES (");
            Instrucao.Append(objeto.CodigoVinculoCTrabalho.ToString() + ", ");
            Instrucao.Append(objeto.Codigo.ToString() + ", ");
            Instrucao.Append(objeto.SequenciaCTrabalho.ToString() + ")");

            try
            {
                int n = ObtenhaComando(Instrucao.ToString()).Execute();
                // Success means at least one row was inserted. Zero affected rows gives a failed
                // Retorno with the prefixed message below.
                retorno = new Retorno(n>0);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";

                return retorno;
            }
            catch (Exception e)
            {
                // If the command throws, retorno is still the empty instance created at the start,
                // so only its Mensagem and Status are set here.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Takes the concrete EstacaoTrabalho rather than the interface. The DELETE touches only
        /// the link table, so the workstation and center records themselves remain.
        /// </summary>
        public Retorno Excluir(ZennoVio.DominioProblema.Entidades.EstacaoTrabalho objeto)
        {
            string Instrucao = " DELETE FROM tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho " ;
            // The row-value comparison names the workstation key first, so Codigo comes first in
            // the tuple and the center key second.
            string instrucaoWhere = "WHERE (estacao_trabalhopk_id, centro_trabalhopk_id) = ("+ objeto.Codigo.ToString()+","+ objeto.CodigoVinculoCTrabalho.ToString()+")";

            try
            {
                int n = ObtenhaComando(Instrucao+ instrucaoWhere).Execute();
                if (n>0)
                    return new Retorno(true,"Vínculo com estação de trabalho excluido!");

                return new Retorno(false, "Não foi possível excluir o vínculo!");
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        public bool VerificarSeExisteVinculo(IEstacaoTrabalho objeto)
        {
            StringBuilder instrucao = new StringBuilder();

            instrucao.Append(" SELECT * FROM tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho ");
            // Any matching row makes the result true. There is no try/catch here, so a failing
            // query reaches the caller as an exception.
            instrucao.Append("WHERE (estacao_trabalhopk_id, centro_trabalhopk_id) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoCTrabalho.ToString() + ")");

            var cursor = ObtenhaComando(instrucao.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        public override Retorno Editar(IEstacaoTrabalho objeto)
        {
            StringBuilder Instrucao = new StringBuilder();

            Instrucao.Append(" UPDATE tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho SET ");
            // Only the sequence is updated. The two keys select the row and cannot be changed
            // here, so moving a workstation to another center would take Excluir followed by
            // Criar.
            Instrucao.Append("sequencia_centro = "+ objeto.SequenciaCTrabalho.ToString() +" ");


            Instrucao.Append("WHERE (estacao_trabalhopk_id, centro_trabalhopk_id) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoCTrabalho.ToString() + ")");
            try
            {
                int n = ObtenhaComando(Instrucao.ToString()).Execute();
                // Zero affected rows, for example when the pair is not linked, returns a failed
                // Retorno rather than throwing.
                if (n > 0)
                    return new Retorno(true, "Cadastro alterado!");

                return new Retorno(false, "Não foi possível alterar o cadastro!");
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        public List<IEstacaoTrabalho> ObterListaDeEstTrabPorCentroTrabalho(Int64 codigoCentro)
        {
            List<IEstacaoTrabalho> Lista = new List<IEstacaoTrabalho>();

            StringBuilder Instrucao = new StringBuilder();

            // ct.pk_id is aliased as codigo_vinculo so PreencherDominioProblema can read it into
            // CodigoVinculoCTrabalho. Because of the WHERE clause, it always equals codigoCentro.
            Instrucao.Append(" SELECT et.pk_id , et.nome , et.custo_operacao , ctet.sequencia_centro , ct.pk_id as codigo_vinculo ");
            Instrucao.Append(" FROM tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho ctet ");
            // Inner joins drop link rows whose center or workstation row is absent. A center with
            // no links yields an empty list, not null.
            Instrucao.Append(" inner join tb_pcp_centro_trabalho ct on ct.pk_id = ctet.centro_trabalhopk_id ");
            Instrucao.Append(" inner join  tb_pcp_estacao_trabalho et on et.pk_id = ctet.estacao_trabalhopk_id ");
            Instrucao.Append(" where ct.pk_id = "+ codigoCentro.ToString());

            var cursor = ObtenhaComando(Instrucao.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                Lista.Add(PreencherDominioProblema(cursor));
            }

            return Lista;
        }

        /// <summary>
        /// Controles are filled by a separate MapeadorCadEstTrabControle lookup for each row. A
        /// list of N workstations therefore issues N further queries while this cursor is being
        /// read.
        /// </summary>
        protected override IEstacaoTrabalho PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            return new EstacaoTrabalho()
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_operacao"),
                CodigoVinculoCTrabalho = cursor.ObtenhaLongo("codigo_vinculo"),
                SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_centro"),
                Controles = new MapeadorCadEstTrabControle().ObterListaDeControlesEstacaoTrabalho(cursor.ObtenhaLongo("pk_id")),
            };
        }
    }
}
