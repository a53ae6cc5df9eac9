/*
 * Persists links between a production report and one kind of component (work center, work station
 * or machine), in a table chosen by the constructor, so one class serves three tables with the
 * same column layout. The constructor sets Tabela, CampoIdentificador and the private
 * NomeCampoComponente, and every insert, update, cancel and query then builds its SQL text from
 * those values. Criar and Editar pass column lists to the inherited CriarRegistro and
 * EditarRegistro. The cancel and lookup methods run their own statements through ObtenhaComando.
 * ObterComponenteApontamento selects columns under aliases that PreencherDominioProblema reads
 * back, so the two must change together.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Movimentos;
using System.Text;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using SabreFramework.Persistencia.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    internal class MapeadorApontamentoComponente : MapeadorCRUD<ApontamentoComponente>
    {
        public MapeadorApontamentoComponente(ETipoApontamento eTipoApontamento)
        {
            // Each supported type maps to its own table and foreign-key column, and all three use
            // pk_id as the key. Any other value leaves Tabela and CampoIdentificador empty and
            // NomeCampoComponente null.
            switch (eTipoApontamento)
            {
                case ETipoApontamento.CentroTrabalho:
                    Tabela = "tb_chf_apontamento_centrotrabalho";
                    CampoIdentificador = "pk_id";
                    NomeCampoComponente = "fk_centrotrabalho";
                    break;
                case ETipoApontamento.EstacaoTrabalho:
                    Tabela = "tb_chf_apontamento_estacaotrabalho";
                    CampoIdentificador = "pk_id";
                    NomeCampoComponente = "fk_estacaotrabalho";
                    break;
                case ETipoApontamento.Maquina:
                    Tabela = "tb_chf_apontamento_maquina";
                    CampoIdentificador = "pk_id";
                    NomeCampoComponente = "fk_maquina";
                    break;
                default:
                    Tabela = "";
                    CampoIdentificador = "";
                    break;
            }
        }

        public override Retorno Criar(ApontamentoComponente objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            // Columns and values are appended in the same order, so the third value pairs with
            // status_operacao. The status is cast to int so that its number, not its enum name,
            // goes into the SQL text.
            campos.Append("fk_apontamento, " + NomeCampoComponente + ", status_operacao");
            valores.Append(objeto.CodigoVinculoApontamento.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoComponente.ToString() + ", ");
            valores.Append((int)objeto.Status);
            try
            {
                ret = CriarRegistro(campos.ToString(), valores.ToString());
                // On failure the message from CriarRegistro is kept behind a prefix; on success it
                // is replaced with a fixed message. An exception thrown while saving becomes a
                // failed Retorno carrying the exception text and does not propagate.
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + ret.Mensagem;
                else
                {
                    ret.Mensagem = "Cadastro salvo!";
                }
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public override Retorno Editar(ApontamentoComponente objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            // Only the component link and status are rewritten. fk_apontamento stays as it was
            // inserted, and the row is located by objeto.Codigo.
            campos.Append(NomeCampoComponente + " = " + objeto.CodigoVinculoComponente.ToString() + ", ");
            campos.Append("status_operacao = " + ((int)objeto.Status).ToString());
            try
            {
                ret = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível o registro! " + ret.Mensagem;
                else
                    ret.Mensagem = "Registro Alterado!";
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public Retorno CancelarApontamentoComponente(ApontamentoComponente objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder sql = new StringBuilder();
            // Cancels by report key rather than by row key, so every row in the selected table
            // with that fk_apontamento gets the cancelled status.
            sql.Append("update " + Tabela + " set ");
            sql.Append("status_operacao = " + ((int)EStatus.Cancelado).ToString());
            sql.Append(" where fk_apontamento = " + objeto.CodigoVinculoApontamento.ToString());
            try
            {
                // Success means at least one row changed, so a report with no component row yields
                // a failed Retorno rather than an exception.
                ret.Status = ObtenhaComando(sql.ToString()).Execute() > 0;
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível cancelar o apontamento de componente! " + ret.Mensagem;
                else
                    ret.Mensagem = "Apontamento de componente canecelado!";
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public ApontamentoComponente ObterComponenteApontamento(long codigoApontamento)
        {
            StringBuilder sql = new StringBuilder();
            // The aliases codigo, codigo_apontamento and codigo_componente are the names
            // PreencherDominioProblema reads, which lets one reader serve all three tables.
            sql.Append("select " + CampoIdentificador + " as codigo, fk_apontamento as codigo_apontamento, ");
            sql.Append(NomeCampoComponente + " as codigo_componente, status_operacao");
            sql.Append(" from " + Tabela + " where fk_apontamento = " + codigoApontamento.ToString());
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                // Only the first matching row is read. When no row matches, or the query throws,
                // an empty ApontamentoComponente is returned instead of null, so callers must
                // inspect its fields rather than test for null.
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return PreencherDominioProblema(cursor);
                }
            }
            catch
            {
                return new ApontamentoComponente();
            }
            return new ApontamentoComponente();
        }

        protected override ApontamentoComponente PreencherDominioProblema(ICursor cursor)
        {
            var protoApontamentoComponente = new ApontamentoComponente();
            protoApontamentoComponente.Codigo = cursor.ObtenhaLongo("codigo");
            protoApontamentoComponente.CodigoVinculoApontamento = cursor.ObtenhaLongo("codigo_apontamento");
            protoApontamentoComponente.CodigoVinculoComponente = cursor.ObtenhaLongo("codigo_componente");
            // status_operacao is read as an integer and cast back to EStatus, mirroring the int
            // cast used when writing.
            protoApontamentoComponente.Status = (EStatus)cursor.ObtenhaInteiro("status_operacao");
            return protoApontamentoComponente;
        }

        /// <summary>
        /// Holds the table-specific foreign-key column chosen in the constructor; it is spliced
        /// into the insert, update and select text.
        /// </summary>
        private string NomeCampoComponente { get; set; }
    }
}
