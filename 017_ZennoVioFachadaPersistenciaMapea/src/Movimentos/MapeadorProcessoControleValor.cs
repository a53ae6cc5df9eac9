/*
 * Stores value rows, a starting valor and a valor_final tied to a control process through
 * fk_controleprocesso, in tb_chf_controle_valor. Criar and Editar turn the two decimals into SQL
 * number text and pass it to the inherited CRUD helpers, then replace the message they return.
 * VerificarSeExisteVinculo checks for any row with a given link key, and Destruir wraps the base
 * delete. The only state kept is the table and key names set in the constructor.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoControleValor : MapeadorCRUD<ProcessoControleValor>
    {
        public MapeadorProcessoControleValor() : base()
        {
            // These names are what the inherited CriarRegistro, EditarRegistro and
            // DestruirRegistro work on.
            this.Tabela = "tb_chf_controle_valor";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProcessoControleValor objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();

            // The column order here must match the value order built below: link key, valor,
            // valor_final.
            campos.Append("fk_controleprocesso, valor, valor_final ");

            valores.Append($"{objeto.CodigoVinculo}, ");
            // Any comma in the decimal text is swapped for a dot. Under a comma-decimal culture,
            // 12,5 is written as 12.5, so the value list keeps exactly three comma-separated
            // items, and the number goes in unquoted.
            valores.Append($"{objeto.Valor.ToString().Replace(",", ".")}, ");
            valores.Append($"{objeto.ValorFinal.ToString().Replace(",", ".")}");

            try
            {
                // The return holds the result of CriarRegistro, and only its message is rewritten
                // here.
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = $"Não foi possível salvar o Registro! Motivo: {retorno.Mensagem}";
                else
                {
                    retorno.Mensagem = "Registro salvo!";
                }

                return retorno;
            }
            catch (Exception e)
            {
                // An exception from the insert replaces the message with the exception text and
                // forces Status to false.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }

        }

        /// <summary>
        /// Updates both the starting value and valor_final.
        /// </summary>
        public override Retorno Editar(ProcessoControleValor objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();

            // Both values get the same comma-to-dot swap as in Criar. The link key is not part of
            // the update.
            campos.Append($"valor = {objeto.Valor.ToString().Replace(",", ".")}, ");
            campos.Append($"valor_final = {objeto.ValorFinal.ToString().Replace(",", ".")}");


            try
            {
                // The row is picked by objeto.Codigo, not by the link key.
                retorno = this.EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o Registro! " +
                        retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro Alterado!";
                }

                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }
        public bool VerificarSeExisteVinculo(ProcessoControleValor objeto)
        {
            var query = new StringBuilder();

            query.Append(" SELECT * FROM tb_chf_controle_valor ");
            // Returns true when any value row carries this link key, whatever its values are.
            query.Append(" WHERE fk_controleprocesso = " + objeto.CodigoVinculo);

            var cursor = this.ObtenhaComando(query.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }
        public Retorno Destruir(long Codigo)
        {
            // The base delete result is kept, and on failure its message is appended directly
            // after the fixed text.
            var retorno = base.DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            return retorno;
        }
    }
}
