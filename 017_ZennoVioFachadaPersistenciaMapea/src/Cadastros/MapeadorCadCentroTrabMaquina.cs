/*
 * Maintains the link table between work centers and machines. Each row holds the center key, the
 * machine key and the machine's sequence inside that center. An IMaquina carries the machine key
 * in Codigo and the center key in CodigoVinculoCTrabalho, so one object identifies a link for
 * creating, re-sequencing, deleting or checking it. ObterListaDeMaquinasPorCentroTrabalho reads
 * every machine linked to a center through the same cursor mapping. That mapping reuses the
 * workstation column names, so machine cost arrives as custo_operacao. Insert, update and delete
 * report problems through Retorno; the existence check and the list query do not catch exceptions.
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
    public class MapeadorCadCentroTrabMaquina : MapeadorCRUD<IMaquina>
    {
        public override Retorno Criar(IMaquina objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder Instrucao = new StringBuilder();

            // The value order must match this column list. With machine 8 linked to center 3 at
            // sequence 2, the tail reads VALUES (3, 8, 2).
            Instrucao.Append("INSERT INTO tb_pcp_centro_trabalho_tb_pcp_maquina " +
                             "(centro_trabalhopk_id, maquinapk_id, sequencia_centro) ");
            Instrucao.Append("VALUES (");
            Instrucao.Append(objeto.CodigoVinculoCTrabalho.ToString() + ", ");
            Instrucao.Append(objeto.Codigo.ToString() + ", ");
            Instrucao.Append(objeto.SequenciaCTrabalho.ToString() + ")");

            try
            {
                int n = ObtenhaComando(Instrucao.ToString()).Execute();
                // Only a positive affected-row count counts as saved. Zero keeps Status false and
                // gets the failure prefix.
                retorno = new Retorno(n > 0);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";

                return retorno;
            }
            catch (Exception e)
            {
                // The exception message replaces any text. retorno here is still the blank
                // instance from the start of the method.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Removes only the link row matching both keys. The machine and the center themselves are
        /// untouched.
        /// </summary>
        public Retorno Excluir(IMaquina objeto)
        {
            string Instrucao = " DELETE FROM tb_pcp_centro_trabalho_tb_pcp_maquina ";
            // The tuple lists the machine key first, then the center key, mirroring the column
            // order on the left.
            string instrucaoWhere = "WHERE (maquinapk_id, centro_trabalhopk_id) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoCTrabalho.ToString() + ")";

            try
            {
                int n = ObtenhaComando(Instrucao + instrucaoWhere).Execute();
                if (n > 0)
                    return new Retorno(true, "Vínculo excluido!");

                return new Retorno(false, "Não foi possível excluir o vínculo!");
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        public bool VerificarSeExisteVinculo(IMaquina objeto)
        {
            StringBuilder instrucao = new StringBuilder();

            instrucao.Append(" SELECT * FROM tb_pcp_centro_trabalho_tb_pcp_maquina ");
            // Returns true as soon as the cursor reports one row. An empty result returns false,
            // and query errors propagate.
            instrucao.Append("WHERE (maquinapk_id, centro_trabalhopk_id) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoCTrabalho.ToString() + ")");

            var cursor = ObtenhaComando(instrucao.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        public override Retorno Editar(IMaquina objeto)
        {
            StringBuilder Instrucao = new StringBuilder();

            Instrucao.Append(" UPDATE tb_pcp_centro_trabalho_tb_pcp_maquina SET ");
            // Only sequencia_centro changes. The pair in the WHERE clause is the row's identity,
            // so a different center requires deleting and recreating the link.
            Instrucao.Append("sequencia_centro = " + objeto.SequenciaCTrabalho.ToString() + " ");

            Instrucao.Append("WHERE (maquinapk_id, centro_trabalhopk_id) = (" + objeto.Codigo.ToString() + "," + objeto.CodigoVinculoCTrabalho.ToString() + ")");
            try
            {
                int n = ObtenhaComando(Instrucao.ToString()).Execute();
                // No matching pair means zero rows affected and a failed Retorno, not an
                // exception.
                if (n > 0)
                    return new Retorno(true, "Cadastro alterado!");

                return new Retorno(false, "Não foi possível alterar o cadastro!");
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
        }

        public List<IMaquina> ObterListaDeMaquinasPorCentroTrabalho(Int64 codigoCentro)
        {
            List<IMaquina> Lista = new List<IMaquina>();

            StringBuilder Instrucao = new StringBuilder();

            // m.custo_producao is aliased as custo_operacao so the mapping below reads the
            // machine's cost into CustoOperacao. ct.pk_id becomes codigo_vinculo, which always
            // equals codigoCentro.
            Instrucao.Append(" SELECT m.pk_id , m.nome , m.custo_producao as custo_operacao , ctm.sequencia_centro , ct.pk_id as codigo_vinculo ");
            Instrucao.Append(" FROM tb_pcp_centro_trabalho_tb_pcp_maquina ctm ");
            Instrucao.Append(" inner join tb_pcp_centro_trabalho ct on ct.pk_id = ctm.centro_trabalhopk_id ");
            // Inner joins leave out link rows whose machine or center row does not exist. No links
            // gives an empty list.
            Instrucao.Append(" inner join  tb_pcp_maquina m on m.pk_id = ctm.maquinapk_id ");
            Instrucao.Append(" where ct.pk_id = " + codigoCentro.ToString());

            var cursor = ObtenhaComando(Instrucao.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                Lista.Add(PreencherDominioProblema(cursor));
            }

            return Lista;
        }

        /// <summary>
        /// Controls are loaded through the machine-control mapper using the machine code.
        /// </summary>
        protected override IMaquina PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            // pk_id is read twice: once for Codigo and again to look up that machine's controls,
            // which costs one extra query per row.
            return new Maquina()
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                CustoOperacao = cursor.ObtenhaDecimal("custo_operacao"),
                CodigoVinculoCTrabalho = cursor.ObtenhaLongo("codigo_vinculo"),
                SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_centro"),
                Controles = new MapeadorCadMaquinaControle().ObterListaDeControlesMaquina(cursor.ObtenhaLongo("pk_id")),
            };
        }
    }
}
