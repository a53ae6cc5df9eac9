/*
 * Maps maintenance tasks to the maintenance table and keeps their consumable-product links in a
 * separate join table. Criar and Editar write the task row through the base CriarRegistro and
 * EditarRegistro, and on success call ManterVinculoProdutoConsumo, which inserts or updates one
 * link per product with its quantity. Reading goes through PreencherDominioProblema, which loads
 * each task's products with a second mapper, so a list of N tasks runs N extra queries. Destruir
 * removes the links and then the task inside a transaction. ObterListaManutencao builds an
 * optional IN filter from a report filter's values.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Relatórios;
using System;
using System.Collections.Generic;
using System.Text;


namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadManutencao : MapeadorCRUD<Manutencao>
    {
        public MapeadorCadManutencao()
        {
            base.Tabela = "tb_pcp_manutencao";
            base.CampoIdentificador = "pk_id";
        }

        #region Métodos Abstrato da Classe Mãe
        /// <summary>
        /// The task code is only known after the insert, so links are written afterwards and use
        /// the code taken from the returned Retorno.
        /// </summary>
        public override Retorno Criar(Manutencao objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The field order here must match the order in which the values are appended below.
            campos.Append("nome, tipo_manutencao, parada, tempo_execucao, baixa_item_consumo ");

            // Text values are wrapped in quotes after doubling inner quotes; a null name becomes
            // the empty literal '' because C# concatenation treats null as empty.
            valores.Append(@"'" + EscaparTexto(objeto.Nome) + "', " );
            valores.Append(((int)objeto.TipoManutencao).ToString() + ", ");
            valores.Append((objeto.ExigeParada ? "1" :"0") + ", ");
            valores.Append(@"'" + EscaparTexto(objeto.TempoGasto) + "', ");
            // BaixaConsumo is written as its enum integer, with no trailing comma because it is
            // the last value.
            valores.Append((int)objeto.BaixaConsumo);

            try
            {

                retorno = base.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else {

                    // Copying the new code onto the object must happen before the link step, which
                    // stamps it on every product.
                    objeto.Codigo = retorno.CodigoRegistro;

                    //Chamando o método que armazena os dados das tabelas associativas.
                    ManterVinculoProdutoConsumo(objeto);


                    retorno.Mensagem = "Cadastro salvo!";
                }
                    

                return retorno;
            }
            catch (Exception ex)
            {
                // An exception from the insert or from the link step turns into Status false with
                // the exception text.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(Manutencao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder setLinhas = new StringBuilder();
            StringBuilder str = new StringBuilder();

            // Every column is rewritten on each edit, so a caller must send the full object and
            // not only the changed fields.
            setLinhas.Append("tipo_manutencao = " + ((int)objeto.TipoManutencao).ToString() + ", ");
            setLinhas.Append("baixa_item_consumo = " + ((int)objeto.BaixaConsumo).ToString() + ", ");
            setLinhas.Append("parada = " + (objeto.ExigeParada ? "1" : "0") + ", ");
            setLinhas.Append("nome = " + @"'" + EscaparTexto(objeto.Nome) + "', ");
            setLinhas.Append("tempo_execucao = " + @"'" + EscaparTexto(objeto.TempoGasto) + "'");

            try
            {
                // EditarRegistro targets the row by objeto.Codigo, so the code must already be set
                // from an earlier read or insert.
                retorno = base.EditarRegistro(setLinhas.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    //Chamando o método que armazena os dados das tabelas associativas.
                    ManterVinculoProdutoConsumo(objeto);

                    // The code is copied into the result so callers get it back just as they do
                    // after Criar.
                    retorno.CodigoRegistro = objeto.Codigo;
                    retorno.Mensagem = "Cadastro Alterado!";
                }
                    

                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        #endregion

        /// <summary>
        /// Doubles each single quote, so "d'água" becomes "d''água"; null stays null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor?.Replace("'", "''");
        }

        #region Tratativas Para Vínculo Manutencao / Produto Consumo

        /// <summary>
        /// Upserts one link per product and returns the Retorno of the last one processed; an empty
        /// product list returns a default Retorno.
        /// </summary>
        private Retorno ManterVinculoProdutoConsumo(Manutencao manutencao)
        {
            Retorno retorno = new Retorno();

            // Products no longer on the task are not removed here; only present products are
            // inserted or updated.
            if (manutencao.Produtos.Count > 0)
            {
                foreach (ProdutoConsumo prod in manutencao.Produtos)
                {
                    // Each product is stamped with the task code so the link queries below target
                    // this task.
                    prod.CodigoVinculoManutencao = manutencao.Codigo;
                    
                    // A failed existence check, including one caused by an exception, is treated
                    // as "not linked" and leads to an insert.
                    if (!VerificarSeExisteVinculoProdutoConsumo(prod).Status)
                        retorno = CriarVinculoManutencaoProdutoConsumo(prod);
                    else
                        retorno = EditarVinculoManutencaoProdutoConsumo(prod);
                }
            }


            return retorno;
            
        }

        /// <summary>
        /// Status true means the pair row exists; an exception becomes Status false with its
        /// message.
        /// </summary>
        private Retorno VerificarSeExisteVinculoProdutoConsumo(ProdutoConsumo prod)
        {
            StringBuilder str = new StringBuilder();
            str.Append(@"SELECT manutencaopk_id, produto_consumopk_id ");
            str.Append(@" FROM tb_pcp_manutencao_tb_pcp_produto_consumo ");
            str.Append(@" WHERE (manutencaopk_id, produto_consumopk_id) = (" + prod.CodigoVinculoManutencao + ", " + prod.Codigo + ") ");

            try
            {
                var cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
                return new Retorno(cursor.ExisteProximo());
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }

        }

        public Retorno CriarVinculoManutencaoProdutoConsumo(ProdutoConsumo prod)
        {
            StringBuilder str = new StringBuilder();
            str.Append(@"insert into tb_pcp_manutencao_tb_pcp_produto_consumo (manutencaopk_id, produto_consumopk_id, quantidade) ");
            // Quantidade is formatted with the current culture and any comma is turned into a dot,
            // so 2,5 is written as 2.5 in the statement.
            str.Append(@" values (" + prod.CodigoVinculoManutencao + ", " + prod.Codigo + ", " + prod.Quantidade.ToString().Replace(",", ".") + ")");

            try
            {
                var comando = base.ObtenhaComando(str.ToString());
                int result = comando.Execute();
                // Status true only when the insert affected at least one row.
                return new Retorno(result > 0);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }

        }

        public Retorno EditarVinculoManutencaoProdutoConsumo(ProdutoConsumo prod)
        {
            StringBuilder str = new StringBuilder();
            str.Append(@"update tb_pcp_manutencao_tb_pcp_produto_consumo set ");
            // Only the quantity changes; the pair itself identifies the row.
            str.Append(@" quantidade = " + prod.Quantidade.ToString().Replace(",", "."));
            str.Append(@" WHERE (manutencaopk_id, produto_consumopk_id) = ");
            str.Append(@" (" + prod.CodigoVinculoManutencao + ", " + prod.Codigo + ") ");
            
            try
            {
                var comando = base.ObtenhaComando(str.ToString());
                int result = comando.Execute();
                // Zero affected rows, for a pair that vanished since the check, gives Status
                // false.
                return new Retorno(result > 0);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// When no row matches, the caller gets a new empty Manutencao rather than null.
        /// </summary>
        public Manutencao ObterManutencaoPorCodigo(long codigoManutencao)
        {
            StringBuilder str = new StringBuilder();
            Manutencao manutencao = new Manutencao();
            str.Append(@" SELECT pk_id, nome, tipo_manutencao, parada, tempo_execucao, baixa_item_consumo ");
            str.Append(@" FROM tb_pcp_manutencao ");
            str.Append(@" WHERE pk_id = " + codigoManutencao.ToString());

            ICursor cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            // Only the first row is read; pk_id identifies one task.
            if (cursor.Proximo())
                manutencao = PreencherDominioProblema(cursor);

            return manutencao;

        }

        /// <summary>
        /// Reads the task columns and then runs a separate query for the task's products, keyed by
        /// the same pk_id.
        /// </summary>
        protected override Manutencao PreencherDominioProblema(ICursor cursor)
        {
            Manutencao m = new Manutencao();
            m.Codigo        = cursor.ObtenhaLongo("pk_id");
            m.Nome          = cursor.ObtenhaString("nome");
            m.TipoManutencao = (ETipoManutencao)cursor.ObtenhaInteiro("tipo_manutencao");
            m.BaixaConsumo   = (EBaixaConsumo)cursor.ObtenhaInteiro("baixa_item_consumo");
            m.ExigeParada   = cursor.ObtenhaBoleano("parada");
            m.TempoGasto    = cursor.ObtenhaString("tempo_execucao");
            // A second mapper is created per row, so its query runs once for every task read.
            m.Produtos      = new MapeadorCadProdutoConsumo().ObterListaProdutoConsumoPorManutencao(cursor.ObtenhaLongo("pk_id"));

            return m;
        }

        /// <summary>
        /// Child links are deleted before the task row so the parent delete is not blocked by
        /// references. Both steps run in one transaction, so a failed task delete keeps the links.
        /// </summary>
        public Retorno Destruir(long Codigo) {
            Retorno retorno = new Retorno();
            StringBuilder str = new StringBuilder();
            str.Append($"delete from tb_pcp_manutencao_tb_pcp_produto_consumo where manutencaopk_id = " + Codigo.ToString());

            try
            {
                // The transaction is opened before the link delete so both deletes belong to it.
                IniciarTransacao();
                base.ObtenhaComando(str.ToString()).Execute();
                retorno = FinalizarTransacao(base.DestruirRegistro(Codigo));
                if (retorno.Status)
                    retorno.Mensagem = "Cadastro excluido!";
                else
                    retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            }
            catch (Exception ex)
            {
                // An exception from either delete rolls the transaction back and is returned as a
                // failed Retorno.
                RejeitarTransacao();
                return new Retorno(false, ex.Message);
            }

            return retorno;
        }


        #region Metodos Gerar Relatorio Manutencao

        /// <summary>
        /// With no filter values the WHERE clause is left out and every task is returned.
        /// </summary>
        public List<Manutencao> ObterListaManutencao(FiltroRelatorio filtro)
        {
            StringBuilder str = new StringBuilder();
            List<Manutencao> mnt = new List<Manutencao>();
            str.Append(" SELECT pk_id, nome, tipo_manutencao, parada, tempo_execucao, baixa_item_consumo");
            str.Append(" FROM tb_pcp_manutencao ");

            // The IN list is produced by ObterFiltros from the filter's values.
            if(filtro.Valores.Count > 0)
                str.Append("WHERE pk_id in (" + ObterFiltros(filtro) + ")");

            ICursor cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
                mnt.Add(PreencherDominioProblema(cursor));

            return mnt;

        }

        /// <summary>
        /// Joins the values as quoted, comma-separated items: values 3 and 7 give " '3', '7'", each
        /// passed through EscaparTexto.
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < filtro.Valores.Count; i++)
            {
                if (i > 0)
                    str.Append(",");

                str.Append(" '" + EscaparTexto(filtro.Valores[i].ToString()) + "'");
            }
            return str.ToString();
        }
        #endregion
    }
}
