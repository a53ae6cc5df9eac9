/*
 * Reads scrap items (Refugo) from the ERP product table, joined to each item's unit of measure,
 * for single lookups, filtered report lists and a check before deletion. Both read methods select
 * the same aliased columns and hand each cursor row to PreencherDominioProblema, which depends on
 * those aliases. Criar and Editar are overridden to return null, so scrap rows are not written
 * here. ValidarExclusaoRefugo queries two usage tables in turn and stops at the first one that
 * references the item.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Relatórios;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadRefugo : MapeadorCRUD<Refugo>
    {
        /// <summary>
        /// Points the inherited table and key fields at produto keyed by codigo, the same table
        /// that the queries below read.
        /// </summary>
        public MapeadorCadRefugo()
        {
            Tabela = "produto";
            CampoIdentificador = "codigo";
        }


        public override Retorno Criar(Refugo objeto)
        {
            return null;
        }

        public override Retorno Editar(Refugo objeto)
        {
            return null;
        }

        
        /// <summary>
        /// When no product has this code, the method returns a fresh, unfilled Refugo rather than
        /// null, so callers must inspect its fields to detect a miss. The code is compared as a
        /// quoted literal: 15 becomes where pd.codigo = '15'.
        /// </summary>
        public Refugo ObterRefugoPorCodigo(long codigoRefugo)
        {
            Refugo refugo = new Refugo();
            StringBuilder sqlRefugo = new StringBuilder();

            sqlRefugo.Append(" select pd.codigo as pk_id, pd.codigo_unidade as fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            // Scrap type and treatment are not read from produto. Both columns are the constant 0,
            // so every Refugo read here carries enum value 0 for eTipoRefugo and eTipoTratamento.
            sqlRefugo.Append(" pd.descricao as nome_refugo, pd.custo, pd.custo_medio, 0 as tipo_refugo, 0 as tipo_tratamento ");
            sqlRefugo.Append(" from  produto pd ");             
            sqlRefugo.Append(" inner join cadastro_unidades u on u.codigo = pd.codigo_unidade ");
            sqlRefugo.Append(" where pd.codigo = '" + codigoRefugo.ToString() + "'");        

            var cursorRefugo = ObtenhaComando(sqlRefugo.ToString()).ObtenhaCursor();
            if (cursorRefugo.Proximo())
                refugo = PreencherDominioProblema(cursorRefugo);

            return refugo;
        }

        /// <summary>
        /// Maps one row by the aliases shared by both select statements (pk_id, fk_unidade,
        /// nome_refugo and so on). Renaming an alias in either query without changing it here
        /// breaks the read. The unit object is built from the joined cadastro_unidades columns.
        /// </summary>
        protected override Refugo PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            return new Refugo
            {
                Codigo = cursor.ObtenhaString("pk_id"),
                Nome = cursor.ObtenhaString("nome_refugo"),
                Unidade = new UnidadeMedida
                {                    
                    Codigo = cursor.ObtenhaLongo("fk_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    Sigla = cursor.ObtenhaString("sigla")
                } as IUnidadeMedida,                
                eTipoRefugo = (ETipoRefugo)cursor.ObtenhaInteiro("tipo_refugo"),
                eTipoTratamento = (ETipoTratamento)cursor.ObtenhaInteiro("tipo_tratamento"),
                CustoUnitario = cursor.ObtenhaDecimal("custo"),
                CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio")
            };
        }

        /// <summary>
        /// With no filter values, returns every product that has a unit. Otherwise it returns only
        /// products whose code is in the filter list. If nothing matches, the result is an empty
        /// list.
        /// </summary>
        public List<Refugo> ObterListaRefugo(FiltroRelatorio filtro)
        {
            List<Refugo> refugos = new List<Refugo>();
            var sqlRefugos = new StringBuilder();


            sqlRefugos.Append(" select pd.codigo as pk_id, pd.codigo_unidade as fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            sqlRefugos.Append(" pd.descricao as nome_refugo, pd.custo, pd.custo_medio, 0 as tipo_refugo, 0 as tipo_tratamento ");
            sqlRefugos.Append(" from  produto pd ");
            sqlRefugos.Append(" inner join cadastro_unidades u on u.codigo = pd.codigo_unidade ");
            if (filtro.Valores.Count > 0)
                sqlRefugos.Append("WHERE pd.codigo in (" + ObterFiltros(filtro) + ")");


            var cursor = ObtenhaComando(sqlRefugos.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                refugos.Add(PreencherDominioProblema(cursor));
            }

            return refugos;
        }

        /// <summary>
        /// Builds the IN list by converting each value with ToString, doubling any single quote,
        /// wrapping the result in quotes and separating entries with commas. For values 7 and A'B
        /// it yields  '7', 'A''B'. An empty Valores gives an empty string, which is why the caller
        /// only appends the WHERE when Count &gt; 0.
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            var sb = new StringBuilder();
            for (int posicao = 0; posicao < filtro.Valores.Count; posicao++)
            {
                if (posicao > 0)
                    sb.Append(",");

                sb.Append(" '" + filtro.Valores[posicao].ToString().Replace("'", "''") + "'");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks engineering links first, then production-order links. The first table with a
        /// matching row decides the failure message, which names that row's work centre. Only when
        /// neither table has a row does the method return a successful Retorno.
        /// </summary>
        public Retorno ValidarExclusaoRefugo(long Codigo)
        {
            Retorno retorno = new Retorno();
            SabreFramework.Persistencia.Interfaces.ICursor cursor;

            StringBuilder sql = new StringBuilder();

            sql.Clear();
            sql.Append("select fk_centrotrabalho from tb_pcp_eng_refugo");
            sql.Append(" where fk_refugo = " + Codigo.ToString());
            cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

            // ExisteProximo tests for a row without moving the cursor, so Proximo is still needed
            // to position on that row before reading fk_centrotrabalho.
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();

                retorno.Mensagem = "Este Refugo está em uso em uma Engenharia no Centro de trabalho código Mov.: " + cursor.ObtenhaLongo("fk_centrotrabalho").ToString();
                retorno.Status = false;
                return retorno;
            }
            else
            {
                // The first cursor is released before the variable is reused for the second query.
                cursor.Dispose();

                sql.Clear();
                sql.Append("select fk_centrotrabalho from tb_chf_op_refugo");
                sql.Append(" where fk_refugo = " + Codigo.ToString());
                cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();

                    retorno.Mensagem = "Este Refugo está em uso em uma Ordem de Produção no Centro de trabalho Código Mov.: " + cursor.ObtenhaLongo("fk_centrotrabalho").ToString();
                    retorno.Status = false;
                    return retorno;
                }
                else
                {
                    cursor.Dispose();
                    return new Retorno(true);
                }
            }
        }
    }
}
