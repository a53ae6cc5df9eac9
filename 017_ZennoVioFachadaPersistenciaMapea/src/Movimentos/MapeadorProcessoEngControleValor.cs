/*
 * Stores value-range rows for a control item in tb_pcp_eng_controle_item_valor. Criar writes the
 * link key plus the start and end values through the inherited CriarRegistro.
 * VerificarSeExisteVinculo reports whether a row already exists for the link key, which the item
 * mapper uses to choose between insert and edit.
 */
using System;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoEngControleValor : MapeadorCRUD<ProcessoControleValor>
    {
        public MapeadorProcessoEngControleValor()
        {
            base.Tabela = "tb_pcp_eng_controle_item_valor";
            base.CampoIdentificador = "pk_id";
        }
        public override Retorno Criar(ProcessoControleValor objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("fk_controle_item, valor_inicial, valor_final");

            // Values follow the column order: fk_controle_item, valor_inicial (from Valor),
            // valor_final (from ValorFinal).
            sqlValores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // ToString uses the current culture, so a comma decimal separator is replaced with a
            // point to keep the SQL a plain number. Example: 12,5 becomes 12.5.
            sqlValores.Append(objeto.Valor.ToString().Replace(",",".") + ", ");
            sqlValores.Append(objeto.ValorFinal.ToString().Replace(",", "."));

            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                // A base failure gets a prefix. A thrown exception becomes Status false carrying
                // the exception's message.
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o Registro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro salvo!";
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

        public bool VerificarSeExisteVinculo(ProcessoControleValor objeto)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT * FROM tb_pcp_eng_controle_item_valor ");
            sql.Append(" WHERE fk_controle_item = " + objeto.CodigoVinculo.ToString());
            // True when at least one row exists for the link key. No columns are read.
            var teste = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (teste.ExisteProximo())
                return true;
            else return false;
        }
    }
}
