/*
 * Reads and writes the table that pairs work centres with controls, one row per centre–control
 * pair. MapeadorCadCentroTrabalho calls VerificarSeExisteVinculo before Criar, so each pair is
 * inserted once. It calls ObterListaDeControlesCentroTrabalho while filling a work centre and
 * calls Excluir before deleting one. Reads rebuild each control, with its type and technical
 * manager, through PreencherDominioProblema.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Maps the link table between work centres and controls; CodigoDeVinculo carries the work centre
    /// code (the same pattern as MapeadorCadEstTrabControle and MapeadorCadMaquinaControle).
    /// </summary>
    public class MapeadorCadCentroTrabControle : MapeadorCRUD<IControle>
    {
        public MapeadorCadCentroTrabControle()
        {
            // Tabela is set for the base class, but Criar, Excluir and the queries here name the
            // table in their own SQL.
            base.Tabela = "tb_pcp_centro_trabalho_tb_pcp_controle";
        }

        public override Retorno Criar(IControle objeto)
        {
            try
            {
                // objeto.CodigoDeVinculo must already hold the work centre code; the control's own
                // Codigo fills controlepk_id.
                var comando = ObtenhaComando("INSERT INTO tb_pcp_centro_trabalho_tb_pcp_controle (centro_trabalhopk_id, controlepk_id) VALUES (@centro, @controle)");
                // Status is true when at least one row was inserted.
                var retorno = new Retorno(comando.AdicioneParametro("centro", objeto.CodigoDeVinculo).AdicioneParametro("controle", objeto.Codigo).Execute() > 0);
                retorno.Mensagem = retorno.Status ? "Cadastro salvo!" : "Não foi possível salvar o cadastro!";
                return retorno;
            }
            catch (Exception ex)
            {
                // Errors come back as a failed Retorno carrying the exception message, not as an
                // exception.
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>Removes every control link of the work centre; succeeds also when there was none.</summary>
        public Retorno Excluir(long codigoCentro)
        {
            try
            {
                ObtenhaComando("DELETE FROM tb_pcp_centro_trabalho_tb_pcp_controle WHERE centro_trabalhopk_id = @centro").AdicioneParametro("centro", codigoCentro).Execute();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                // Only a thrown exception produces a failed Retorno here.
                return new Retorno(false, "Erro ao Excluir Vínculo Controle! Erro: " + ex.Message);
            }
        }

        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            // True when the query for this exact centre–control pair returns a row.
            return ObtenhaComando("SELECT * FROM tb_pcp_centro_trabalho_tb_pcp_controle WHERE centro_trabalhopk_id = @centro AND controlepk_id = @controle")
                .AdicioneParametro("centro", objeto.CodigoDeVinculo).AdicioneParametro("controle", objeto.Codigo).ObtenhaCursor().ExisteProximo();
        }

        /// <summary>
        /// Returns an empty list when the centre has no linked controls.
        /// </summary>
        public List<IControle> ObterListaDeControlesCentroTrabalho(long codigoCentro)
        {
            var lista = new List<IControle>();
            // The inner joins leave out any linked control whose type or technical manager row is
            // missing. codigo_vinculo repeats the centre code, so each control carries it back.
            var cursor = ObtenhaComando(
                " SELECT (tpcct.centro_trabalhopk_id) AS codigo_vinculo, tpc.pk_id, tpc.fk_tipocontrole, (tptc.nome) AS tipo_controle, " +
                " tpc.fk_responsaveltecnico, tpc.nome, tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, tpc.validar_checagem, tpc.ponto_checagem, " +
                " (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, (tprt.assinatura) AS assinatura_responsavel " +
                " FROM tb_pcp_controle tpc " +
                " INNER JOIN tb_pcp_centro_trabalho_tb_pcp_controle tpcct ON tpcct.controlepk_id = tpc.pk_id " +
                " INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id " +
                " INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico " +
                " WHERE tpcct.centro_trabalhopk_id = @centro").AdicioneParametro("centro", codigoCentro).ObtenhaCursor();
            while (cursor.Proximo())
                lista.Add(PreencherDominioProblema(cursor));
            return lista;
        }

        /// <summary>
        /// Integer flags read as true only when they equal 1, so both 0 and 2 read as false. The
        /// three enums are cast from their integers with no range check.
        /// </summary>
        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            return new Controle
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle { Codigo = cursor.ObtenhaLongo("fk_tipocontrole"), Nome = cursor.ObtenhaString("tipo_controle") },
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
