/*
 * Stores period rows for a control item in tb_pcp_eng_controle_item_periodo. Criar writes the link
 * key and the two dates as quoted literals through the inherited CriarRegistro.
 * VerificarSeExisteVinculo tells a caller whether a row already exists for that link key, so it
 * can choose between Criar and Editar.
 */
using System;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoEngControlePeriodo : MapeadorCRUD<ProcessoControlePeriodo>
    {
        public MapeadorProcessoEngControlePeriodo()
        {
            base.Tabela = "tb_pcp_eng_controle_item_periodo";
            base.CampoIdentificador = "pk_id";
        }
        public override Retorno Criar(ProcessoControlePeriodo objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("fk_controle_item, periodo_inicial, periodo_final");

            // Values follow the column order: fk_controle_item, periodo_inicial, periodo_final.
            sqlValores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // The custom yyyy-MM-dd pattern drops the time of day and gives the same
            // year-month-day order under any culture. Both dates are wrapped in single quotes.
            sqlValores.Append("'" + objeto.PeriodoInicial.ToString("yyyy-MM-dd") + "', ");
            sqlValores.Append("'" + objeto.PeriodoFinal.ToString("yyyy-MM-dd") + "'");

            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                // A base failure keeps its message behind a prefix. An exception becomes Status
                // false with only the exception's message.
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

        public bool VerificarSeExisteVinculo(ProcessoControlePeriodo objeto)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT * FROM tb_pcp_eng_controle_item_periodo ");
            sql.Append(" WHERE fk_controle_item = " + objeto.CodigoVinculo.ToString());
            // True when any row exists for the link key; the row itself is not read.
            var teste = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (teste.ExisteProximo())
                return true;
            else return false;
        }
    }
}
