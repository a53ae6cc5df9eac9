/*
 * Persists Operador records in tb_pcp_operador together with their links to machines, work
 * stations and turns, each held in its own table keyed by fk_operador. Criar and Editar write the
 * operator row through the base CriarRegistro or EditarRegistro. On success they hand each
 * non-empty link list to a ManterVinculo method, which inserts only the links that
 * VerificarSeExisteVinculoComponente does not find. Reading goes the other way:
 * PreencherDominioProblema fills the operator and runs one query per link table. ExcluirCadastro
 * deletes the link rows before the operator row, and three smaller methods each remove one link.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;

using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using System.Collections.Generic;
using System.Text;
using System;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadOperador : MapeadorCRUD<Operador>
    {
        #region Construtores

        public MapeadorCadOperador()
        {
            Tabela = "tb_pcp_operador";
            CampoIdentificador = "pk_id";
        }

        #endregion

        #region Métodos Comuns Persistencia

        /// <summary>
        /// Inserts name and cost, then copies the new key from retorno.CodigoRegistro into
        /// objeto.Codigo; that order matters because every link insert needs the operator's key.
        /// </summary>
        public override Retorno Criar(Operador objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos;
            StringBuilder valores;

            campos = new StringBuilder();
            valores = new StringBuilder();

            campos.Append("nome, custo ");

            // A null name concatenates as an empty string, giving ''.
            valores.Append("'" + EscaparAspas(objeto.Nome) + "', ");
            // The cost is written with a dot as decimal separator: under a culture that prints
            // 12,5 the text becomes 12.5.
            valores.Append(objeto.CustoOperacional.ToString().Replace(",", "."));

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno.Mensagem = "Cadastro salvo!";
                    // The links are saved after the operator row exists; a link that fails to save
                    // turns the result into a failure.
                    if (objeto.Maquinas.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoMaquinas(objeto.Maquinas, objeto.Codigo));
                    if (objeto.EstacoesTrabalho.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoEstacoesTrabalho(objeto.EstacoesTrabalho, objeto.Codigo));
                    if (objeto.Turnos.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoTurnos(objeto.Turnos, objeto.Codigo));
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

        /// <summary>
        /// Walks the machines in list order. For each one not yet linked, it inserts a row with the
        /// operator key, the machine code and the PadraoOperador text; for one already linked, it
        /// only sets Status true. Status is overwritten on every item, so the returned Status
        /// reflects the last machine, while Mensagem keeps the text of the last exception seen.
        /// </summary>
        private Retorno ManterVinculoMaquinas(List<Maquina> maquinas, long codigoOperador)
        {
            Retorno retorno = new Retorno();
            StringBuilder builder = new StringBuilder();
            foreach (Maquina maq in maquinas)
            {
                // A failed existence query also yields Status false, so the insert is then
                // attempted.
                if (!VerificarSeExisteVinculoComponente("tb_pcp_operador_tb_pcp_maquina", codigoOperador, maq.Codigo).Status)
                {
                    builder.AppendLine("insert into tb_pcp_operador_tb_pcp_maquina (fk_operador, fk_maquina, padrao_operador) ");
                    // PadraoOperador goes in through ToString, without quotes.
                    builder.AppendLine(" values ("+codigoOperador.ToString()+", "+maq.Codigo.ToString()+" , "+ maq.PadraoOperador.ToString() + ") ");
                    try
                    {
                        int k = ObtenhaComando(builder.ToString()).Execute();
                        retorno.Status = k > 0;
                        // The builder is cleared after each execute, whether it succeeds or fails.
                        builder.Clear();
                    }
                    catch (Exception ex)
                    {
                        builder.Clear();
                        retorno.Status = false;
                        retorno.Mensagem = ex.Message;
                    }
                }
                else
                {
                    retorno.Status = true;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Same steps as ManterVinculoMaquinas, for tb_pcp_operador_tb_pcp_estacao_trabalho and
        /// fk_estacaotrabalho; the last station processed decides Status.
        /// </summary>
        private Retorno ManterVinculoEstacoesTrabalho(List<EstacaoTrabalho> estacoes, long codigoOperador)
        {
            Retorno retorno = new Retorno();
            StringBuilder builder = new StringBuilder();
            foreach (EstacaoTrabalho et in estacoes)
            {
                if (!VerificarSeExisteVinculoComponente("tb_pcp_operador_tb_pcp_estacao_trabalho", codigoOperador, et.Codigo).Status)
                {
                    builder.AppendLine("insert into tb_pcp_operador_tb_pcp_estacao_trabalho (fk_operador, fk_estacaotrabalho, padrao_operador) ");
                    builder.AppendLine(" values (" + codigoOperador.ToString() + ", " + et.Codigo.ToString() + ", " + et.PadraoOperador.ToString() + " ) ");
                    try
                    {
                        int k = ObtenhaComando(builder.ToString()).Execute();
                        retorno.Status = k > 0;
                        builder.Clear();
                    }
                    catch (Exception ex)
                    {
                        builder.Clear();
                        retorno.Status = false;
                        retorno.Mensagem = ex.Message;
                    }
                }
                else
                {
                    retorno.Status = true;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Same steps for turns, writing fk_turno into tb_pcp_operador_tb_pcp_turno; the last turn
        /// processed decides Status.
        /// </summary>
        private Retorno ManterVinculoTurnos(List<Turno> turnos, long codigoOperador)
        {
            Retorno retorno = new Retorno();
            StringBuilder builder = new StringBuilder();
            foreach (Turno t in turnos)
            {
                if (!VerificarSeExisteVinculoComponente("tb_pcp_operador_tb_pcp_turno", codigoOperador, t.Codigo).Status)
                {
                    builder.AppendLine("insert into tb_pcp_operador_tb_pcp_turno (fk_operador, fk_turno, padrao_operador) ");
                    builder.AppendLine(" values (" + codigoOperador.ToString() + ", " + t.Codigo.ToString() + " , " + t.PadraoOperador.ToString() + ") ");
                    try
                    {
                        int k = ObtenhaComando(builder.ToString()).Execute();
                        retorno.Status = k > 0;
                        builder.Clear();
                    }
                    catch (Exception ex)
                    {
                        builder.Clear();
                        retorno.Status = false;
                        retorno.Mensagem = ex.Message;
                    }
                }
                else
                {
                    retorno.Status = true;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Updates name and cost of the row keyed by objeto.Codigo, then adds any links from the
        /// three lists that are not stored yet. Stored links absent from the lists stay in place;
        /// they are removed only through ExcluirTurnoDoOperador, ExcluirMaquinaDoOperador or
        /// ExcluirEstacaoTrabalhoDoOperador.
        /// </summary>
        public override Retorno Editar(Operador objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql;

            sql = new StringBuilder();

            sql.Append("nome = '" + EscaparAspas(objeto.Nome) + "', ");
            // Same dot-separator conversion as in Criar, so 12,5 is written as 12.5.
            sql.Append("custo = " + objeto.CustoOperacional.ToString().Replace(",", "."));

            try
            {
                retorno = EditarRegistro(sql.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    // Sets the key on the result so callers read it after an edit just as they do
                    // after Criar.
                    retorno.CodigoRegistro = objeto.Codigo;
                    retorno.Mensagem = "Cadastro alterado!";
                    if (objeto.Maquinas.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoMaquinas(objeto.Maquinas, objeto.Codigo));
                    if (objeto.EstacoesTrabalho.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoEstacoesTrabalho(objeto.EstacoesTrabalho, objeto.Codigo));
                    if (objeto.Turnos.Count > 0)
                        RegistrarFalhaVinculo(retorno, ManterVinculoTurnos(objeto.Turnos, objeto.Codigo));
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

        /// <summary>A link that failed to save turns the operator's result into a failure with the link's message.</summary>
        private static void RegistrarFalhaVinculo(Retorno retorno, Retorno vinculo)
        {
            // A successful link leaves the operator's message untouched; when several lists fail,
            // the last failure's text is the one kept.
            if (!vinculo.Status)
            {
                retorno.Status = false;
                retorno.Mensagem = "Não foi possível salvar os vínculos do operador! Motivo: " + vinculo.Mensagem;
            }
        }

        /// <summary>
        /// Returns Status true only when a link row for this operator and component exists,
        /// comparing the pair as a row value (fk_operador, column) = (operator, component). The
        /// column is chosen from the table name; the three ManterVinculo methods pass only the
        /// three names listed.
        /// </summary>
        private Retorno VerificarSeExisteVinculoComponente(string tabela, long codigoOperador, long codigoComponente)
        {
            Retorno retorno = new Retorno();
            string campoVinculo;
            StringBuilder builder = new StringBuilder();
            switch (tabela)
            {
                case "tb_pcp_operador_tb_pcp_maquina":
                    campoVinculo = "fk_maquina";
                    break;
                case "tb_pcp_operador_tb_pcp_turno":
                    campoVinculo = "fk_turno";
                    break;
                case "tb_pcp_operador_tb_pcp_estacao_trabalho":
                    campoVinculo = "fk_estacaotrabalho";
                    break;
                default:
                    // Any other table name gets this placeholder as its column text.
                    campoVinculo = "campo inexistente!";
                    break;
            }

            builder.AppendLine(" select fk_operador, "+campoVinculo+" ");
            builder.AppendLine(" from "+ tabela + " ");
            builder.AppendLine(" where (fk_operador, "+campoVinculo+") = ( "+codigoOperador.ToString()+", "+ codigoComponente.ToString()+")");
            try
            {
                ICursor c = ObtenhaComando(builder.ToString()).ObtenhaCursor();
                // Status is true when the query returns a row. An exception is treated as no link,
                // with its text in Mensagem.
                retorno.Status = c.ExisteProximo();
            }
            catch (Exception ex)
            {
                retorno.Status = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Returns an empty Operador both when no row has the key and when the query throws, so a
        /// missing operator and a failed read look the same to the caller.
        /// </summary>
        public Operador ObterOperadorPorCodigo(long codigoOperador)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(" select o.pk_id, o.nome, o.custo ");
            builder.AppendLine(" from tb_pcp_operador o ");
            builder.AppendLine(" where o.pk_id = " + codigoOperador.ToString() );
            try
            {
                ICursor c = ObtenhaComando(builder.ToString()).ObtenhaCursor();
                if (c.Proximo())
                    return PreencherDominioProblema(c);
                else
                    return new Operador();
            }
            catch
            {
                return new Operador();
            }

        }

        #endregion

        #region Metodos Auxiliares Mapeador

        /// <summary>
        /// Each operator filled here costs three more queries, one per link table, all keyed by
        /// pk_id.
        /// </summary>
        protected override Operador PreencherDominioProblema(ICursor cursor)
        {
            Operador operador = new Operador();
            operador.Codigo = cursor.ObtenhaLongo("pk_id");
            operador.Nome = cursor.ObtenhaString("nome");
            operador.CustoOperacional = cursor.ObtenhaDecimal("custo");
            operador.Turnos = ObterTurnosOperador(cursor.ObtenhaLongo("pk_id"));
            operador.Maquinas = ObterMaquinasOperador(cursor.ObtenhaLongo("pk_id"));
            operador.EstacoesTrabalho = ObterEstacoesTrabalhoOperador(cursor.ObtenhaLongo("pk_id"));

            return operador;
        }

        /// <summary>
        /// Doubles single quotes so the name stays inside its SQL quotes; null passes through as
        /// null.
        /// </summary>
        private static string EscaparAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Lists the operator's turns with their names; the inner join skips link rows whose turn
        /// is missing from tb_pcp_turno. Any exception is swallowed and the turns read so far are
        /// returned, possibly none.
        /// </summary>
        public List<Turno> ObterTurnosOperador(long codigoOperador)
        {
            List<Turno> turnos = new List<Turno>();
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(" select opt.fk_operador, opt.fk_turno, t.nome, opt.padrao_operador ");
            builder.AppendLine(" from tb_pcp_operador_tb_pcp_turno opt ");
            builder.AppendLine(" inner join tb_pcp_turno t on t.pk_id = opt.fk_turno ");
            builder.AppendLine(" where fk_operador = " + codigoOperador.ToString());
            try
            {
                ICursor c = ObtenhaComando(builder.ToString()).ObtenhaCursor();
                while (c.Proximo())
                {
                    turnos.Add(new Turno()
                    {
                        Codigo = c.ObtenhaLongo("fk_turno"),
                        Nome = c.ObtenhaString("nome"),
                        PadraoOperador = c.ObtenhaBoleano("padrao_operador")
                    });
                }
            }
            catch { }

            return turnos;
        }

        /// <summary>
        /// Lists the linked machines with their names; link rows without a matching tb_pcp_maquina
        /// row are skipped, and an exception ends the read with what was gathered so far.
        /// </summary>
        public List<Maquina> ObterMaquinasOperador(long codigoOperador)
        {
            List<Maquina> maquinas = new List<Maquina>();
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(" select opm.fk_operador, opm.fk_maquina, m.nome, opm.padrao_operador ");
            builder.AppendLine(" from tb_pcp_operador_tb_pcp_maquina opm ");
            builder.AppendLine(" inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            builder.AppendLine(" where opm.fk_operador = " + codigoOperador.ToString());
            try
            {
                ICursor c = ObtenhaComando(builder.ToString()).ObtenhaCursor();
                while (c.Proximo())
                {
                    maquinas.Add(new Maquina()
                    {
                        Codigo = c.ObtenhaLongo("fk_maquina"),
                        Nome = c.ObtenhaString("nome"),
                        PadraoOperador = c.ObtenhaBoleano("padrao_operador")
                    });
                }
            }
            catch (Exception)
            {

            }

            return maquinas;
        }

        /// <summary>
        /// Lists the linked work stations with their names; link rows without a matching
        /// tb_pcp_estacao_trabalho row are skipped, and an exception ends the read with what was
        /// gathered so far.
        /// </summary>
        public List<EstacaoTrabalho> ObterEstacoesTrabalhoOperador(long codigoOperador)
        {
            List<EstacaoTrabalho> ets = new List<EstacaoTrabalho>();
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(" select opet.fk_operador, opet.fk_estacaotrabalho, e.nome, opet.padrao_operador ");
            builder.AppendLine(" from tb_pcp_operador_tb_pcp_estacao_trabalho opet ");
            builder.AppendLine(" inner join tb_pcp_estacao_trabalho e on e.pk_id = opet.fk_estacaotrabalho ");
            builder.AppendLine(" where opet.fk_operador = " + codigoOperador.ToString());
            try
            {
                ICursor c = ObtenhaComando(builder.ToString()).ObtenhaCursor();
                while (c.Proximo())
                {
                    ets.Add(new EstacaoTrabalho()
                    {
                        Codigo = c.ObtenhaLongo("fk_estacaotrabalho"),
                        Nome = c.ObtenhaString("nome"),
                        PadraoOperador = c.ObtenhaBoleano("padrao_operador")
                    });
                }
            }
            catch (Exception)
            {

            }

            return ets;
        }

        /// <summary>
        /// Deletes the turn, machine and work-station link rows first and the operator row last, so
        /// no link row is left pointing at a removed operator. The counts of deleted link rows are
        /// not checked; only DestruirRegistro's result or an exception decides Status. Either way
        /// Mensagem is then replaced by a fixed text, so the reason for a failure is not passed on.
        /// </summary>
        public Retorno ExcluirCadastro(long codigoOperador)
        {
            Retorno retorno = new Retorno();

            StringBuilder builder = new StringBuilder();
            try
            {
                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_turno WHERE fk_operador = " + codigoOperador.ToString());
                int k = ObtenhaComando(builder.ToString()).Execute();
                builder.Clear();

                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_maquina WHERE fk_operador = " + codigoOperador.ToString());
                k = ObtenhaComando(builder.ToString()).Execute();
                builder.Clear();

                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_estacao_trabalho WHERE fk_operador = " + codigoOperador.ToString());
                k = ObtenhaComando(builder.ToString()).Execute();
                builder.Clear();

                retorno = DestruirRegistro(codigoOperador);

            }
            catch (Exception ex)
            {
                retorno = new Retorno()
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }

            if (retorno.Status)
                retorno.Mensagem = "Cadastro Excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!";

            return retorno;
        }

        /// <summary>
        /// Deletes the one link between the operator and the turn; success does not depend on how
        /// many rows were removed, so a pair with no link also gets Vínculo excluído!.
        /// </summary>
        public Retorno ExcluirTurnoDoOperador(long codigoOperador, long codigoTurno)
        {
            
            StringBuilder builder = new StringBuilder();
            try
            {
                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_turno WHERE fk_operador = " + codigoOperador.ToString() + " AND fk_turno = " + codigoTurno.ToString());
                int k = ObtenhaComando(builder.ToString()).Execute();

                return new Retorno()
                {
                    Status = true,
                    Mensagem = "Vínculo excluído!"
                };
            }
            catch (Exception ex)
            {
                return new Retorno()
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }

        }

        /// <summary>
        /// Deletes the link between the operator and the work station; as with turns, the result is
        /// a success whenever no exception occurs.
        /// </summary>
        public Retorno ExcluirEstacaoTrabalhoDoOperador(long codigoOperador, long codigoET)
        {
            Retorno retorno = new Retorno();

            StringBuilder builder = new StringBuilder();
            try
            {
                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_estacao_trabalho WHERE fk_operador = " + codigoOperador.ToString() + " AND fk_estacaotrabalho = " + codigoET.ToString());
                int k = ObtenhaComando(builder.ToString()).Execute();

                return new Retorno()
                {
                    Status = true,
                    Mensagem = "Vínculo excluído!"
                };

            }
            catch (Exception ex)
            {
                return new Retorno()
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }

        }

        /// <summary>
        /// Deletes the link between the operator and the machine; the result is a success whenever
        /// no exception occurs, even if no row matched.
        /// </summary>
        public Retorno ExcluirMaquinaDoOperador(long codigoOperador, long codigoMaquina)
        {
            Retorno retorno = new Retorno();

            StringBuilder builder = new StringBuilder();
            try
            {
                builder.AppendLine("DELETE FROM tb_pcp_operador_tb_pcp_maquina WHERE fk_operador = " + codigoOperador.ToString() + " AND fk_maquina = " + codigoMaquina.ToString());
                int k = ObtenhaComando(builder.ToString()).Execute();

                return new Retorno()
                {
                    Status = true,
                    Mensagem = "Vínculo excluído!"
                };
            }
            catch (Exception ex)
            {
                return new Retorno()
                {
                    Status = false,
                    Mensagem = ex.Message
                };
            }
        }

        #endregion

    }
}
