using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using System;
using System.Text;

namespace MivoZa.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Mapper for bank-slip messages. Unlike the other registration mappers, it writes no audit
    /// log.
    /// </summary>
    public class MapeadorMensagemBoleto : MapeadorCRUD<MensagemBoleto>
    {
        #region Metodos

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public MapeadorMensagemBoleto()
        {
            this.Tabela = "tb_mensagem_boleto";
            this.CampoIdentificador = "pk_mensagem_boleto";
        }

      
        /// <summary>
        /// Cria o registro informado.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public override Retorno Criar(MensagemBoleto objeto)
        {
            // The value order must match this column order: boleto, message, reference, amount.
            string campos = "fk_boleto,mensagem,referencia,valor";

            StringBuilder valores = new StringBuilder();
            valores.Append(objeto.CodigoBoleto.ToString() + ",");
            valores.Append("'" + TextoSQL(objeto.Mensagem) + "',");
            valores.Append("'" + TextoSQL(objeto.Referencia) + "',");
            // Replacing the comma with a dot gives SQL a decimal point under cultures that format
            // 12.5 as "12,5".
            valores.Append(objeto.Valor.ToString().Replace(",","."));

            return this.CriarRegistro(campos, valores.ToString());
        }


        /// <summary>
        /// Edita o registro informado.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public override Retorno Editar(MensagemBoleto objeto)
        {
            StringBuilder campos = new StringBuilder();
            campos.Append("fk_boleto = " + objeto.CodigoBoleto.ToString() + ", ");
            campos.Append("mensagem = '" + TextoSQL(objeto.Mensagem) + "', ");
            campos.Append("referencia = '" + TextoSQL(objeto.Referencia) + "', ");
            // The same decimal-separator conversion as in Criar applies to the amount.
            campos.Append("valor = " + objeto.Valor.ToString().Replace(",","."));

            return this.EditarRegistro(campos.ToString(), objeto.Codigo);
        }

        /// <summary>
        /// Preenche o objeto de um registro.
        /// </summary>
        /// <param name="cursor">Instância do cursor.</param>
        /// <returns>Instância do objeto preenchida.</returns>
        protected override MensagemBoleto PreencherDominioProblema(ICursor cursor)
        {
            MensagemBoleto objeto = new MensagemBoleto();
            objeto.Codigo = cursor.ObtenhaLongo("pk_mensagem_boleto");
            objeto.CodigoBoleto = cursor.ObtenhaLongo("fk_boleto");
            objeto.Mensagem = cursor.ObtenhaString("mensagem");
            // The reference column is read into ReferenciaLivre.
            objeto.ReferenciaLivre = cursor.ObtenhaString("referencia");
            objeto.Valor = cursor.ObtenhaDouble("valor");
            return objeto;
        }

        /// <summary>
        /// Prepara um texto para uso entre aspas em comando SQL.
        /// </summary>
        /// <param name="valor">Valor do texto.</param>
        /// <returns>Texto com aspas duplicadas.</returns>
        private static string TextoSQL(object valor)
        {
            // Doubles single quotes for use inside a quoted SQL literal; null becomes an empty
            // string.
            return Convert.ToString(valor).Replace("'", "''");
        }
        #endregion Metodos
    }
}
