/*
 * Stores and reads the rows that pair machines with controls in the machine–control join table.
 * Criar inserts the pair from an IControle, with CodigoDeVinculo as the machine code and Codigo as
 * the control code. MapeadorCadMaquina uses VerificarSeExisteVinculo before Criar when saving
 * links, calls the single-argument Excluir before deleting a machine, and calls
 * ObterListaDeControlesMaquina when reading one. The list query joins control, control type and
 * technical responsible data, and PreencherDominioProblema reads its aliases. Pairs are only added
 * or removed, never edited.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Uses IControle both for writing a pair and for reading a full control.
    /// </summary>
    public class MapeadorCadMaquinaControle : MapeadorCRUD<IControle>
    {

        public MapeadorCadMaquinaControle()
        {
            base.Tabela = "tb_pcp_maquina_tb_pcp_controle";
        }

        /// <summary>
        /// The codes are written as plain numbers, for example CodigoDeVinculo 5 and Codigo 2 give
        /// VALUES (5, 2).
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder str = new StringBuilder();
            str.Append(@"INSERT INTO tb_pcp_maquina_tb_pcp_controle (tb_pcp_maquinapk_id, tb_pcp_controlepk_id) ");
            str.Append("VALUES (");
            str.Append(objeto.CodigoDeVinculo.ToString() + ", ");
            str.Append(objeto.Codigo.ToString()+")");

            try {
                int result = base.ObtenhaComando(str.ToString()).Execute();
                // Status true only when at least one row was inserted.
                retorno = new Retorno(result > 0);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";

                return retorno;
            }
            catch (Exception ex)
            {
                // An exception from the insert is returned as a failed Retorno, not thrown.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Removes every control link of the machine.
        /// </summary>
        public Retorno Excluir(long codigoMaquina)
        {
            string str = " DELETE FROM tb_pcp_maquina_tb_pcp_controle ";
            string where = "WHERE tb_pcp_maquinapk_id = " + codigoMaquina.ToString();

            try
            {
                int result = base.ObtenhaComando(str + where).Execute();
                // Success does not depend on the row count, so a machine with no links also
                // succeeds.
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                // The message is prefixed so the caller can tell that the link removal failed, not
                // the machine delete.
                return new Retorno(false, "Erro ao Excluir Vínculo Controle! Erro: " + ex.Message);
            }

        }

        /// <summary>
        /// Removes one machine–control pair only.
        /// </summary>
        public Retorno Excluir(long codigoMaquina, long codigoControle)
        {
            string str = " DELETE FROM tb_pcp_maquina_tb_pcp_controle ";
            string where = $"WHERE (tb_pcp_maquinapk_id, tb_pcp_controlepk_id) = ({codigoMaquina.ToString()}, {codigoControle.ToString()})";

            // No try block here, so a database error is thrown to the caller.
            int result = base.ObtenhaComando(str + where).Execute();
            // Zero affected rows means the pair did not exist and gives Status false.
            if (result > 0)
                return new Retorno(true);

            return new Retorno(false);

        }


        /// <summary>
        /// Any call to Editar throws; a link is changed by removing it and inserting the new pair.
        /// </summary>
        public override Retorno Editar(IControle objeto)
        {
            throw new NotSupportedException();
        }

        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder str = new StringBuilder();
            str.Append(@" SELECT * FROM tb_pcp_maquina_tb_pcp_controle ");
            str.Append($"WHERE (tb_pcp_maquinapk_id, tb_pcp_controlepk_id) = ({objeto.CodigoDeVinculo.ToString()},{objeto.Codigo.ToString()})");

            var cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            // True as soon as the query returns a row; errors are not caught here.
            if (cursor.ExisteProximo())
                return true;
            return false;
        }

        /// <summary>
        /// The codigoEstacao parameter is matched against the machine key of the link table; a
        /// machine with no links gives an empty list.
        /// </summary>
        public List<IControle> ObterListaDeControlesMaquina(long codigoEstacao)
        {
            List<IControle> lst = new List<IControle>();
            StringBuilder str = new StringBuilder();
            str.Append(@" SELECT (tpcet.tb_pcp_maquinapk_id) AS codigo_vinculo, tpc.pk_id, ");
            str.Append(@" tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            str.Append(@" tpc.fk_responsaveltecnico, tpc.nome, ");
            str.Append(@" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            str.Append(@" tpc.validar_checagem, tpc.ponto_checagem, ");
            str.Append(@" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            str.Append(@" (tprt.assinatura) AS assinatura_responsavel ");
            str.Append(@" FROM tb_pcp_controle tpc ");
            // The inner joins leave out any linked control lacking a matching control type or
            // technical responsible.
            str.Append(@" INNER JOIN tb_pcp_maquina_tb_pcp_controle tpcet ON tpcet.tb_pcp_controlepk_id = tpc.pk_id ");
            str.Append(@" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            str.Append(@" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            // The machine code is also returned in the codigo_vinculo alias, so each control read
            // carries the machine it belongs to.
            str.Append(" WHERE tb_pcp_maquinapk_id = " + codigoEstacao.ToString());

            ICursor cursor = base.ObtenhaComando(str.ToString()).ObtenhaCursor();
            // Each row becomes one control until Proximo reports no further row.
            while (cursor.Proximo())
            {
                lst.Add(PreencherDominioProblema(cursor));
            }

            return lst;

        }

        /// <summary>
        /// Reads the aliases of ObterListaDeControlesMaquina; exigido and validar_checagem are true
        /// only for the value 1, and the enum casts accept any integer.
        /// </summary>
        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            return new Controle
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },
                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),
                ePontoChecagem = (EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                TipoInformacao = (ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ResponsavelTecnico = new ResponsavelTecnico
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")
                }
            };
        }
    }
}
