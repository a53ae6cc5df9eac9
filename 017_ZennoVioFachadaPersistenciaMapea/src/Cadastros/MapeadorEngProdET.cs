/*
 * Stores the workstations placed in an engineering work centre in tb_pcp_eng_estacao_trabalho.
 * Each row ties a catalogue workstation (Codigo) to a work-centre row with its own time, cost and
 * sequence, and the row key is kept in CodigoNoMovimento. Criar and Editar write that row and then
 * attach the station's controls through MapeadorEngProdETControle, which needs CodigoNoMovimento
 * already set. Reads join the catalogue station for its name and cost, and load each station's
 * controls with one further query per row. Removal by work centre clears dependent link rows
 * before the stations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.DominioProblema;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
  public class MapeadorEngProdET : MapeadorCRUD<IEstacaoTrabalho>
  {
    #region COLUNAS TABELA
    private long CodigoEngenharia { get; set; }

    #endregion
    /// <summary>
    /// Construtor da classe.
    /// </summary>
    public MapeadorEngProdET(long codigoEng)
      : base()
    {
      Tabela = "tb_pcp_eng_estacao_trabalho";
      CampoIdentificador = "pk_id";

      CodigoEngenharia = codigoEng;
    }

    /// <summary>
    /// Insere uma Estação de Trabalho de um Centro de Trabalho na Engenharia Ativa.
    /// </summary>
    /// <param name="objeto">Estação de Trabalho que será inserida.</param>
    /// <returns>Retorna um objeto retorno.</returns>
    public override Retorno Criar(IEstacaoTrabalho objeto)
    {
      Retorno vRetorno = new Retorno();
      StringBuilder vCampos = new StringBuilder();
      StringBuilder vValores = new StringBuilder();

      vCampos.Append("tempo_producao, custo, fk_centrotrabalho, fk_estacaotrabalho, sequencia_ct ");

      // The time is written as a quoted text literal: null becomes an empty string and each single
      // quote is doubled, so 1'30 is written as '1''30'.
      vValores.Append("'" + (objeto.TempoProducao ?? string.Empty).Replace("'", "''") + "', ");
      // The decimal is printed in the current culture and any comma is swapped for a dot, so 12,50
      // becomes the SQL number 12.50.
      vValores.Append(objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
      vValores.Append(objeto.CodigoVinculoCTrabalho.ToString() + ", ");
      // Codigo is the catalogue workstation key and goes into fk_estacaotrabalho; the new row's
      // own key comes back as CodigoRegistro.
      vValores.Append(objeto.Codigo.ToString() + ", ");
      vValores.Append(objeto.SequenciaCTrabalho);

      try
      {
        vRetorno = base.CriarRegistro(vCampos.ToString(), vValores.ToString());

        if (!vRetorno.Status)
          vRetorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + vRetorno.Mensagem;
        else
        {
          vRetorno.Mensagem = "Cadastro salvo!";
          // The row key must be set before ManterVinculoControles, which copies it into each
          // control. The outcome of attaching controls does not affect the returned result.
          objeto.CodigoNoMovimento = vRetorno.CodigoRegistro;
          ManterVinculoControles(objeto);
        }

        return vRetorno;
      }
      catch (Exception e)
      {
        vRetorno.Mensagem = e.Message;
        vRetorno.Status = false;
        return vRetorno;
      }
    }
    /// <summary>
    /// Altera a Estação de Trabalho de um Centro de Trabalho passada como parâmetro.
    /// </summary>
    /// <param name="objeto">Estação de Trabalho que será alterada.</param>
    /// <returns>Retorna um objeto retorno.</returns>
    public override Retorno Editar(IEstacaoTrabalho objeto)
    {
      Retorno vRetorno = new Retorno();
      StringBuilder vCampos = new StringBuilder();

      vCampos.Append("tempo_producao = '" + (objeto.TempoProducao ?? string.Empty).Replace("'", "''") + "',");      
      vCampos.Append("custo = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
      vCampos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCTrabalho.ToString() + ", ");
      vCampos.Append("fk_estacaotrabalho = " + objeto.Codigo.ToString() + ", ");
      vCampos.Append("sequencia_ct = " + objeto.SequenciaCTrabalho.ToString());

      try
      {
        // The row is located by CodigoNoMovimento, not by Codigo, which is rewritten here as
        // fk_estacaotrabalho.
        vRetorno = base.EditarRegistro(vCampos.ToString(), objeto.CodigoNoMovimento);
        if (!vRetorno.Status)
          vRetorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + vRetorno.Mensagem;
        else
        {
          ManterVinculoControles(objeto);
          vRetorno.Mensagem = "Cadastro alterado!";
        }

        return vRetorno;
      }
      catch (Exception e)
      {
        vRetorno.Mensagem = e.Message;
        vRetorno.Status = false;
        return vRetorno;
      }
    }

    /// <summary>
    /// Creates a link for each control that has none yet. Controls already linked are left alone,
    /// and no link is removed, so dropping a control from the list does not delete its link here. A
    /// new control mapper with the same engineering code is built for each item.
    /// </summary>
    private void ManterVinculoControles(IEstacaoTrabalho estacao)
    {
      if (estacao.Controles.Count > 0)
      {
        foreach (var vCont in estacao.Controles)
        {
          MapeadorEngProdETControle vMapControle = new MapeadorEngProdETControle(CodigoEngenharia);
          vCont.CodigoDeVinculo = estacao.CodigoNoMovimento;

          if (!vMapControle.VerificarSeExisteVinculo(vCont))
            vMapControle.Criar(vCont);
        }
      }
    }

    /// <summary>
    /// Returns the stations of one work-centre row ordered by sequencia_ct. An error stops the read
    /// and returns the stations gathered so far. The custo column comes from the catalogue
    /// station's custo_operacao, not from the custo value that Criar writes.
    /// </summary>
    public List<IEstacaoTrabalho> ObterEstTrabPorCentroTrabalho(long codigoCT)
    {
      List<IEstacaoTrabalho> vRetorno = new List<IEstacaoTrabalho>();
      StringBuilder vComando = new StringBuilder();

      vComando.AppendLine("select ee.pk_id, et.nome, et.custo_operacao as custo, ee.fk_centrotrabalho, ");
      vComando.AppendLine(" ee.fk_estacaotrabalho, ee.sequencia_ct, ee.tempo_producao ");
      vComando.AppendLine(" FROM tb_pcp_eng_estacao_trabalho ee ");
      vComando.AppendLine(" INNER JOIN tb_pcp_estacao_trabalho et ON ee.fk_estacaotrabalho = et.pk_id ");
      vComando.AppendLine(" WHERE ee.fk_centrotrabalho = " + codigoCT.ToString() );
      vComando.AppendLine(" ORDER BY ee.sequencia_ct ASC ");

      try
      {
        ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();

        while (vCursor.Proximo())
          vRetorno.Add(PreencherDominioProblema(vCursor));
      }
      catch { }      

      return vRetorno;
    }

    public IEstacaoTrabalho ObterEstacaoTrabalhoPorCodigo(long codigoET)
    {
      IEstacaoTrabalho vRetorno = new EstacaoTrabalho();
      StringBuilder vComando = new StringBuilder();

      vComando.AppendLine("select ee.pk_id, et.nome, et.custo_operacao as custo, ee.fk_centrotrabalho, ");
      vComando.AppendLine(" ee.fk_estacaotrabalho, ee.sequencia_ct, ee.tempo_producao ");
      vComando.AppendLine(" FROM tb_pcp_eng_estacao_trabalho ee ");
      vComando.AppendLine(" INNER JOIN tb_pcp_estacao_trabalho et ON ee.fk_estacaotrabalho = et.pk_id ");
      vComando.AppendLine(" WHERE ee.pk_id = " + codigoET.ToString() );

      try
      {
        ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();
        // A new empty EstacaoTrabalho is returned when the key matches no row or the read fails.
        if(vCursor.ExisteProximo())
        {
          vCursor.Proximo();
          return PreencherDominioProblema(vCursor);
        }
        return vRetorno;
      }
      catch { return vRetorno; }
    }

    protected override IEstacaoTrabalho PreencherDominioProblema(ICursor cursor)
    {
      IEstacaoTrabalho vRetorno = new EstacaoTrabalho();

      try
      {
        vRetorno.Codigo = cursor.ObtenhaLongo("fk_estacaotrabalho");
        vRetorno.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
        vRetorno.CodigoVinculoCTrabalho = cursor.ObtenhaLongo("fk_centrotrabalho");
        vRetorno.Nome = cursor.ObtenhaString("nome");
        vRetorno.CustoOperacao = cursor.ObtenhaDecimal("custo");
        vRetorno.SequenciaCTrabalho = cursor.ObtenhaInteiro("sequencia_ct");
        vRetorno.TempoProducao = cursor.ObtenhaString("tempo_producao");
        // Controls are loaded by the row key pk_id, so each mapped row issues one more query. A
        // failure at any step returns the object with only the fields set before it.
        vRetorno.Controles = new MapeadorEngProdETControle(CodigoEngenharia).ObterListaDeControlesEstacaoTrabalho(cursor.ObtenhaLongo("pk_id"), CodigoEngenharia);
      }
      catch { return vRetorno; }

      return vRetorno;
    }
    /// <summary>
    /// Deletes everything that hangs off the stations of one work-centre row: labour links first,
    /// then control links, then the station rows, so no link still refers to a station when the
    /// stations are removed. Each statement runs on its own; the first error returns a failed
    /// result with its message, and earlier deletes stay done.
    /// </summary>
    public Retorno ExcluirETPorCodigoEngCentro(long CodigoCentro)
    {
      StringBuilder vComando = new StringBuilder();

      try
      {
        vComando.Append("DELETE FROM public.tb_pcp_eng_mao_obra_estacao_trabalho WHERE fk_eng_estacao_trabalho IN (SELECT pk_id FROM tb_pcp_eng_estacao_trabalho WHERE fk_centrotrabalho = " + CodigoCentro.ToString() + ")");
        ObtenhaComando(vComando.ToString()).Execute();
        vComando.Clear();

        vComando.Append("DELETE FROM tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle WHERE engestacaotrabalhopk_id IN (SELECT pk_id FROM tb_pcp_eng_estacao_trabalho WHERE fk_centrotrabalho = " + CodigoCentro.ToString() + ")");
        ObtenhaComando(vComando.ToString()).Execute();
        vComando.Clear();

        vComando.Append("DELETE FROM tb_pcp_eng_estacao_trabalho WHERE fk_centrotrabalho = " + CodigoCentro.ToString());
        ObtenhaComando(vComando.ToString()).Execute();

        return new Retorno(true);
      }
      catch (Exception e)
      {  
        return new Retorno(false, e.Message);
      }
    }
  }
}
