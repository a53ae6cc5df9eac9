/*
 * Reads and writes control-panel records, each a header row in tb_reg_painel_controle with child
 * rows in tb_item_reg_painel_controle, building SQL as text with quote doubling. Reads go through
 * MonteRegistro, which fills the header and then loads its items with a second query, linking each
 * item back to its header. Salvar, Alterar and Excluir wrap the header statement and the per-item
 * statements in one transaction from MapeadorAbstrato, rolling back and rethrowing on any
 * exception. Item statements take the parent key from item.Registro.Codigo, so that reference and
 * the header's Codigo must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SabreFramework.Persistencia.ConexaoBancoDados;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using SabreFramework.Persistencia.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorPainelControle))]
    public class MapeadorPainelControle : MapeadorAbstrato, IMapeadorPainelControle
    {
        protected override void iniciar()  { }

        /// <summary>
        /// Looks the record up by type rather than by key. Only the first matching row is mapped,
        /// and null comes back when none matches.
        /// </summary>
        public IRegistroPainelControle Obtenha(ETipoRegistroPainelControle tipoRegistro)
        {
            StringBuilder s = new StringBuilder();
            s.Append("SELECT * FROM tb_reg_painel_controle ")
                .Append("WHERE tipo_registro = ")
                .Append(tipoRegistro.Identificador);

            using (ICursor c = this.ObtenhaComando(s.ToString()).ObtenhaCursor())
            {
                if (c.ExisteProximo())
                {
                    c.Proximo();
                    // MonteRegistro opens its own cursor for the items while this one is still
                    // open.
                    return MonteRegistro(c);
                }
            }

            return null;
        }

        public void Salvar(IRegistroPainelControle registro)
        {
            StringBuilder s = new StringBuilder();
            s.Append("INSERT INTO tb_reg_painel_controle ")
                .Append("(descricao, tipo_registro) ")
                .Append(" VALUES ('{0}',{1})");
            try
            {
                this.InicieTransacao();
                // The transaction starts before the insert so that the header and all its items
                // commit or roll back together.
                using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), TextoLiteral(registro.Descricao), registro.TipoRegistro.Identificador)))
                {
                    comando.Execute();
                    // The same command is reused to read back the new primary key, found by type
                    // identifier; if the result is not a long, Codigo becomes 0.
                    comando.ComandoSQL = "SELECT pk_reg_painel_controle FROM tb_reg_painel_controle WHERE tipo_registro = " + registro.TipoRegistro.Identificador;
                    registro.Codigo = (comando.ObtenhaValorUnico() is long) ? (long)comando.ObtenhaValorUnico() : 0;

                    // Items are saved only after Codigo is set, because SalvarItem writes
                    // item.Registro.Codigo as the foreign key.
                    foreach (var item in registro.ItensRegistro.Values)
                    {
                        this.SalvarItem(item);
                    }

                    this.AceiteTransacao();
                }
            }
            catch (Exception exc)
            {
                this.RejeiteTransacao();
                throw exc;
            }
        }

        /// <summary>
        /// Updates the header and then each item in memory through AlterarItem, which matches rows
        /// by their own key. Items without a stored row are not inserted, and stored rows missing
        /// from ItensRegistro are not deleted.
        /// </summary>
        public void Alterar(IRegistroPainelControle registro)
        {
            StringBuilder s = new StringBuilder();
            s.Append("UPDATE tb_reg_painel_controle SET ")
                .Append(" descricao = '{0}', tipo_registro = {1} ")
                .Append(" WHERE pk_reg_painel_controle ={2}");
            try
            {
                using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), TextoLiteral(registro.Descricao), registro.TipoRegistro.Identificador, registro.Codigo)))
                {
                    // Here the transaction starts after the command is built but before it
                    // executes, so the header update and the item updates all fall inside it.
                    this.InicieTransacao();
                    comando.Execute();
                    foreach (var item in registro.ItensRegistro.Values)
                    {
                        this.AlterarItem(item);
                    }
                    this.AceiteTransacao();
                }
            }
            catch (Exception exc)
            {
                this.RejeiteTransacao();
                throw exc;
            }
        }

        /// <summary>
        /// Deletes the item rows for this record and then its row in tb_reg_painel_controle;
        /// true is returned whenever no exception occurs.
        /// </summary>
        public bool Excluir(IRegistroPainelControle registro)
        {
            StringBuilder s = new StringBuilder();
            s.Append("DELETE FROM tb_item_reg_painel_controle")
                .Append(" WHERE fk_reg_painel_controle = {0} ");
            
            this.InicieTransacao();
            try
            {
                // ExcluirItens filters by the record key, not the item key, so each call removes
                // all item rows of the record. The delete that follows still clears them when
                // ItensRegistro is empty.
                foreach (var i in registro.ItensRegistro.Values)
                {
                    this.ExcluirItens(i);
                }
                // Child rows are removed before the header row that they reference through
                // fk_reg_painel_controle.
                this.ObtenhaComando(string.Format(s.ToString(), registro.Codigo)).Execute();
                this.ObtenhaComando("DELETE FROM tb_reg_painel_controle WHERE pk_reg_painel_controle = " + registro.Codigo).Execute();
                this.AceiteTransacao();
            }
            catch (Exception exc)
            {
                this.RejeiteTransacao();
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Maps every header row together with its items, at the cost of one extra query per
        /// header. An empty table yields an empty list, never null.
        /// </summary>
        public IList<IRegistroPainelControle> ObtenhaTodos()
        {
           IList<IRegistroPainelControle> itens = new List<IRegistroPainelControle>();
            StringBuilder s = new StringBuilder();
            s.Append("SELECT * FROM tb_reg_painel_controle");
            using (ICursor c = this.ObtenhaComando(s.ToString()).ObtenhaCursor())
            {
                while (c.Proximo())
                {
                    itens.Add(MonteRegistro(c));
                }
            }

            return itens;
        }

        #region Métodos auxiliares

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. Null stays null, which string.Format writes as an empty string.
        /// </summary>
        private static string TextoLiteral(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        private void ExcluirItens(IItemRegistroPainelControle item)
        {
            StringBuilder s = new StringBuilder();
            s.Append("DELETE FROM tb_item_reg_painel_controle ")
                .Append(" WHERE fk_reg_painel_controle = {0} ");
            this.ObtenhaComando(string.Format(s.ToString(), item.Registro.Codigo)).Execute();
        }

        private void SalvarItem(IItemRegistroPainelControle item)
        {
            StringBuilder s = new StringBuilder();
            s.Append("INSERT INTO tb_item_reg_painel_controle ")
                .Append("(descricao,fk_reg_painel_controle , identificador,  valor, tipo_valor) ")
                .Append(" VALUES ('{0}',{1},'{2}','{3}',{4})");


            // TipoValor is written as its integer value, which MonteItemRegistro casts back to the
            // enum on read.
            using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), TextoLiteral(item.Descricao), item.Registro.Codigo, TextoLiteral(item.Identificador), TextoLiteral(item.Valor), (int)item.TipoValor)))
            {
                comando.Execute();
                // The new item key is read back by parent key plus identificador, so that pair
                // identifies the inserted row. Codigo falls back to 0 when the value is not a
                // long.
                comando.ComandoSQL = "SELECT pk_item_reg_painel_controle FROM tb_item_reg_painel_controle WHERE fk_reg_painel_controle = " + item.Registro.Codigo
                    + " AND identificador = '" + TextoLiteral(item.Identificador) + "'";
                item.Codigo = (comando.ObtenhaValorUnico() is long) ? (long)comando.ObtenhaValorUnico() : 0;
            }

        }

        private void AlterarItem(IItemRegistroPainelControle item)
        {
            StringBuilder s = new StringBuilder();
            s.Append("UPDATE tb_item_reg_painel_controle ")
                .Append(" SET descricao = '{0}' , identificador = '{1}', ")
                .Append(" valor = '{2}' , tipo_valor = '{3}' ")
                .Append(" WHERE pk_item_reg_painel_controle = {4} ")
                .Append(" AND fk_reg_painel_controle = {5} ");
            // The WHERE clause uses both the item key and the parent key, so an item whose
            // Registro points at another record updates nothing.
            using (IComando comando = this.ObtenhaComando(string.Format(s.ToString(), TextoLiteral(item.Descricao), TextoLiteral(item.Identificador), TextoLiteral(item.Valor), (int)item.TipoValor, item.Codigo, item.Registro.Codigo)))
            {
                comando.Execute();
            }
        }

        private IRegistroPainelControle MonteRegistro(ICursor cursor)
        {
            IRegistroPainelControle registro = CriadorConceitosConfiguracao.CrieRegistroPainelControle();
            registro.Codigo = cursor.ObtenhaLongo("pk_reg_painel_controle");
            registro.Descricao = cursor.ObtenhaString("descricao");
            registro.TipoRegistro = ETipoRegistroPainelControle.ObtenhaItem(cursor.ObtenhaInteiro("tipo_registro"));

            StringBuilder s = new StringBuilder();
            s.Append("SELECT * FROM tb_item_reg_painel_controle ")
                .Append("WHERE fk_reg_painel_controle = ")
                .Append(registro.Codigo);
            using (ICursor c = this.ObtenhaComando(s.ToString()).ObtenhaCursor())
            {
                while (c.Proximo())
                {
                    IItemRegistroPainelControle item = this.MonteItemRegistro(c, registro);
                    // Items are keyed by identificador, the same column that SalvarItem pairs with
                    // the parent key to find a newly inserted item.
                    registro.ItensRegistro.Add(item.Identificador, item);
                }
            }

            return registro;


        }

        private IItemRegistroPainelControle MonteItemRegistro(ICursor cur, IRegistroPainelControle reg)
        {
            IItemRegistroPainelControle item = CriadorConceitosConfiguracao.CrieItemRegistroPainelControle();
            // Setting the back-reference lets the save, update and delete helpers read the parent
            // key from the item alone.
            item.Registro = reg;
            item.Codigo = cur.ObtenhaLongo("pk_item_reg_painel_controle");
            item.Descricao = cur.ObtenhaString("descricao");
            item.Identificador = cur.ObtenhaString("identificador");
            item.TipoValor = (DradaRix.PrototipoCriador.Uteis.Enumeradores.ETipoDado)cur.ObtenhaInteiro("tipo_valor");
            item.Valor = cur.ObtenhaString("valor");

            return item;
        }

        #endregion
    }
}
