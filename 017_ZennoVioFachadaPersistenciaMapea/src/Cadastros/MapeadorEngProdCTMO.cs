/*
 * Stores the labour entries of an engineering work centre (an operator tied to a work-centre row)
 * in tb_pcp_eng_mao_obra, and can link each entry to a workstation or a machine through two side
 * tables. Criar and Editar first write the main row and then call
 * ManterVinculoMaoDeObraComponente, which needs the entry's Codigo to already hold the row key.
 * Reads use one joined query in which a workstation link wins over a machine link, and an entry
 * with no link falls back to the work centre itself. PreencherDominioProblema turns each row into
 * an entry and derives its cost. Deletions remove link rows before the main row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
  /// <summary>
  /// Throughout this class, an entry whose TipoComponente is neither CentroTrabalho nor
  /// EstacaoTrabalho is treated as a machine link.
  /// </summary>
  public class MapeadorEngProdCTMO : MapeadorCRUD<IMaoDeObra>
  {
    #region COLUNAS TABELA

    private long CodigoEngenharia { get; set; }

    #endregion
    /// <summary>
    /// Construtor da classe.
    /// </summary>
    public MapeadorEngProdCTMO(long codigoEng)
      : base()
    {
      // Tabela is also pasted straight into the DELETE and SELECT text built below, so changing
      // the table name here changes those statements too.
      Tabela = "tb_pcp_eng_mao_obra";
      CampoIdentificador = "pk_id";

      CodigoEngenharia = codigoEng;
    }

    /// <summary>
    /// Insere um novo cadastro de mão de obra.
    /// </summary>
    /// <param name="objeto">Mão de Obra que será inserida.</param>
    /// <returns>Retorna um objeto retorno.</returns>
    public override Retorno Criar(IMaoDeObra objeto)
    {
      Retorno vRetorno = new Retorno();
      StringBuilder vCampos = new StringBuilder();
      StringBuilder vValores = new StringBuilder();

      // The column list and the value list must stay in the same order: CodigoVinculoCT fills
      // fk_centrotrabalho and CodigoOperador fills fk_operador.
      vCampos.Append("fk_centrotrabalho,fk_operador ");
     
      vValores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
      vValores.Append(objeto.CodigoOperador);

      try
      {
        vRetorno = base.CriarRegistro(vCampos.ToString(), vValores.ToString());

        if (!vRetorno.Status)
          vRetorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + vRetorno.Mensagem;
        else
        {
          vRetorno.Mensagem = "Cadastro salvo!";
          // The new key must be stored before the link step, because
          // ManterVinculoMaoDeObraComponente builds its DELETE and INSERT from objeto.Codigo.
          objeto.Codigo = vRetorno.CodigoRegistro;
          // The link step's result replaces vRetorno, so the caller gets the link outcome and its
          // message rather than the text set just above.
          vRetorno = ManterVinculoMaoDeObraComponente(objeto);
        }

        return vRetorno;
      }
      catch (Exception e)
      {
        // Any exception, including one thrown from the link step, becomes a failed result that
        // carries the exception message instead of propagating.
        vRetorno.Mensagem = e.Message;
        vRetorno.Status = false;
        return vRetorno;
      }
    }
    /// <summary>
    /// Altera a mão de obra passada como parâmetro.
    /// </summary>
    /// <param name="objeto">Mão de Obra que será alterada.</param>
    /// <returns>Retorna um objeto retorno.</returns>
    public override Retorno Editar(IMaoDeObra objeto)
    {
      Retorno vRetorno = new Retorno();
      StringBuilder vCampos = new StringBuilder();

      vCampos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
      vCampos.Append("fk_operador = " + objeto.CodigoOperador.ToString() + " ");

      try
      {
        // The row is matched by objeto.Codigo, the pk_id that PreencherDominioProblema reads back.
        vRetorno = base.EditarRegistro(vCampos.ToString(), objeto.Codigo);
        if (!vRetorno.Status)
          vRetorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + vRetorno.Mensagem;
        else
        {
          // Status comes from the link step, but the message is then always set to the edit text,
          // so callers should go by Status.
          vRetorno = ManterVinculoMaoDeObraComponente(objeto);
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
    /// Deletes one labour entry. For workstation or machine entries, any rows in the matching link
    /// table are removed first, then the main row; work-centre entries go straight to the main
    /// delete. Only the link table for the current TipoComponente is cleared.
    /// </summary>
    public Retorno ExcluirMaoDeObraEng(IMaoDeObra objeto)
    {
      StringBuilder vComando = new StringBuilder();
      Retorno vRetorno = new Retorno();
      if (objeto.TipoComponente != ETipoComponente.CentroTrabalho)
      {
        // The existence check queries the same table the DELETE below targets, so the DELETE runs
        // only when a link row is present.
        if (VerificarSeExisteVinculoParaExclusao(objeto.Codigo, objeto.TipoComponente))
        {
          string vTabela = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_pcp_eng_mao_obra_estacao_trabalho" : "tb_pcp_eng_mao_obra_maquina";
          vComando.AppendLine("DELETE FROM " + vTabela + " WHERE fk_eng_mao_obra = " + objeto.Codigo.ToString() + ";");

          try
          {
            int i = ObtenhaComando(vComando.ToString()).Execute();
          }
          catch (Exception e)
          {
            vRetorno.Mensagem = e.Message;
            vRetorno.Status = false;
            return vRetorno;
          }
        }
      }
      // Clear discards the link DELETE already run, so the next Execute sends only the main-row
      // statement.
      vComando.Clear();
      vComando.AppendLine("DELETE FROM " + Tabela + " WHERE pk_id = " + objeto.Codigo.ToString() + ";");        

      try
      {
        int j = ObtenhaComando(vComando.ToString()).Execute();
        // Success means at least one row was removed; a Codigo that matches no row gives Status
        // false.
        vRetorno = new Retorno(j > 0);
        if (!vRetorno.Status)
          vRetorno.Mensagem = "Não foi possível excluir a mão de obra! Motivo: " + vRetorno.Mensagem;
        else
        {
          vRetorno.Mensagem = "Mão de Obra excluída!";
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
    /// Brings the side-table link in line with the entry. If a workstation or machine entry already
    /// has a row for the exact pair (Codigo, CodigoCompMov), nothing is written and success is
    /// returned. Otherwise both side tables are cleared for this entry, and one row is inserted
    /// unless it is a work-centre entry. Example: entry 7 that moves from a machine to workstation
    /// row 5 finds no (7, 5) row in the workstation table, so it loses its machine row and gets (7,
    /// 5) inserted.
    /// </summary>
    private Retorno ManterVinculoMaoDeObraComponente(IMaoDeObra objeto)
    {
      // Work-centre labour only has any earlier workstation or machine link removed, then returns
      // success without adding a link.
      if(objeto.TipoComponente == ETipoComponente.CentroTrabalho || !VerificarSeExisteVinculoComponente(objeto))
      {
        StringBuilder vComando = new StringBuilder();
        Retorno vRetorno = new Retorno();

        try
        {
          // Any earlier link is dropped so the labour stays tied to a single component.
          ObtenhaComando("DELETE FROM tb_pcp_eng_mao_obra_estacao_trabalho WHERE fk_eng_mao_obra = " + objeto.Codigo.ToString() + ";").Execute();
          ObtenhaComando("DELETE FROM tb_pcp_eng_mao_obra_maquina WHERE fk_eng_mao_obra = " + objeto.Codigo.ToString() + ";").Execute();
        }
        catch (Exception e)
        {
          vRetorno.Mensagem = e.Message;
          vRetorno.Status = false;
          return vRetorno;
        }

        if (objeto.TipoComponente == ETipoComponente.CentroTrabalho)
          return new Retorno(true);

        // Table and column are chosen from the same TipoComponente test, so the workstation table
        // is always paired with fk_eng_estacao_trabalho and the machine table with fk_eng_maquina.
        string vTabela = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_pcp_eng_mao_obra_estacao_trabalho" : "tb_pcp_eng_mao_obra_maquina";
        string vNomeColuna = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "fk_eng_estacao_trabalho" : "fk_eng_maquina";
        vComando.Append("INSERT INTO " + vTabela + " (fk_eng_mao_obra, " + vNomeColuna + " ) ");
        vComando.Append("VALUES (");
        vComando.Append(objeto.Codigo.ToString() + ", ");
        // CodigoCompMov is the engineering-side row key (ee.pk_id or em.pk_id in the read
        // queries), not the catalogue key held in CodigoComponente.
        vComando.Append(objeto.CodigoCompMov.ToString() + ")");

        try
        {
          int i = ObtenhaComando(vComando.ToString()).Execute();

          // Success requires at least one inserted row.
          vRetorno = new Retorno(i > 0);

          if (!vRetorno.Status)
            vRetorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + vRetorno.Mensagem;
          else
          {
            vRetorno.Mensagem = "Cadastro salvo!";
          }

          return vRetorno;
        }
        catch (Exception e)
        {
          vRetorno.Mensagem = e.Message;
          vRetorno.Status = false;
          return vRetorno;
        }
      }else
        return new Retorno(true);
    }

    /// <summary>
    /// Returns true for work-centre entries without running a query. For other entries it returns
    /// true only when one row holds both this entry's Codigo and its CodigoCompMov; the row-value
    /// comparison in the WHERE matches the two columns together. Database errors are not caught
    /// here.
    /// </summary>
    public bool VerificarSeExisteVinculoComponente(IMaoDeObra objeto)
    {
      if (objeto.TipoComponente == ETipoComponente.CentroTrabalho)
        return true;

      StringBuilder vComando = new StringBuilder();
      string vTabela = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_pcp_eng_mao_obra_estacao_trabalho" : "tb_pcp_eng_mao_obra_maquina";
      string vNomeColuna = objeto.TipoComponente == ETipoComponente.EstacaoTrabalho ? "fk_eng_estacao_trabalho" : "fk_eng_maquina";
      vComando.Append(" SELECT * FROM " + vTabela + " ");
      vComando.Append("WHERE (fk_eng_mao_obra, " + vNomeColuna + ") = (" + objeto.Codigo.ToString() + "," + objeto.CodigoCompMov.ToString() + ")");

      ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();
      if (vCursor.ExisteProximo())
        return true;
      else
        return false;
    }

    /// <summary>
    /// Checks only that pk_id = objeto.Codigo exists in the main table; no other field of the entry
    /// is compared, and errors are not caught.
    /// </summary>
    public bool VerificarSeExisteMaoDeObra(IMaoDeObra objeto)
    {
      StringBuilder vComando = new StringBuilder();
      vComando.Append(" SELECT * FROM " + Tabela + " ");
      vComando.Append("WHERE pk_id = " + objeto.Codigo.ToString());

      ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();
      if (vCursor.ExisteProximo())
        return true;
      else
        return false;
    }

    /// <summary>
    /// Unlike VerificarSeExisteVinculoComponente, this matches any link row of the entry in the
    /// type's table, whatever component that row points to. It returns false for work-centre
    /// entries, so callers skip the link delete.
    /// </summary>
    private bool VerificarSeExisteVinculoParaExclusao(long codigo, ZennoVio.DominioProblema.Enumeradores.ETipoComponente eTipo)
    {
      if (eTipo == ETipoComponente.CentroTrabalho)
        return false;

      StringBuilder vComando = new StringBuilder();
      string vTabela = eTipo == ETipoComponente.EstacaoTrabalho ? "tb_pcp_eng_mao_obra_estacao_trabalho" : "tb_pcp_eng_mao_obra_maquina";
      vComando.Append(" SELECT * FROM " + vTabela + " ");
      vComando.Append("WHERE fk_eng_mao_obra = " + codigo.ToString() );

      ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();
      if (vCursor.ExisteProximo())
        return true;
      else
        return false;
    }

    /// <summary>
    /// Lists the labour entries of one engineering work-centre row (ct.pk_id, not the catalogue
    /// work-centre key), ordered by entry key. Inner joins drop entries whose operator or
    /// work-centre rows are missing. A query or cursor error stops reading and returns whatever was
    /// collected so far, which may be an empty list.
    /// </summary>
    public List<IMaoDeObra> ObterMaoDeObrabPorCentroTrabalho(long codigoCT)
    {
      List<IMaoDeObra> vRetorno = new List<IMaoDeObra>();
      StringBuilder vComando = new StringBuilder();

      vComando.AppendLine("select mo.pk_id, o.pk_id as codigo_operador, o.nome as nome_operador, ");
      vComando.AppendLine(" o.custo as custo_operador, mo.fk_centrotrabalho, ");
      // Each CASE checks in the same order: workstation link first, then machine link, else the
      // work centre. An entry with rows in both side tables is therefore reported as a
      // workstation. The tipo_componente text is turned back into ETipoComponente by
      // UtlGeral.ObterTipoComponente.
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.tempo_producao ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.tempo_producao ");
      vComando.AppendLine(" ELSE  ct.tempo_producao END as tempo_producao, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.fk_estacaotrabalho");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.fk_maquina ");
      vComando.AppendLine(" ELSE  ct.fk_centrotrabalho END as codigo_componente, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.pk_id");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.pk_id ");
      vComando.AppendLine(" ELSE  ct.pk_id END as codigo_componente_mov, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN 'Estação Trabalho' ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN 'Máquina' ");
      vComando.AppendLine(" ELSE 'Centro Trabalho' END as tipo_componente, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN e.nome ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN m.nome ");
      vComando.AppendLine(" ELSE  c.nome END as nome_componente ");
      vComando.AppendLine(" FROM tb_pcp_eng_mao_obra mo ");
      vComando.AppendLine(" INNER JOIN tb_pcp_operador o ON o.pk_id = mo.fk_operador");
      vComando.AppendLine(" INNER JOIN tb_pcp_eng_centro_trabalho ct ON mo.fk_centrotrabalho = ct.pk_id ");
      vComando.AppendLine(" INNER JOIN tb_pcp_centro_trabalho c ON c.pk_id = ct.fk_centrotrabalho");
      // The LEFT JOINs keep entries that have no side-table link; their moet and mom columns are
      // null, so they fall to the ELSE branches. An entry with several link rows comes back once
      // per link row.
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_mao_obra_estacao_trabalho moet ON moet.fk_eng_mao_obra = mo.pk_id ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_mao_obra_maquina mom ON mom.fk_eng_mao_obra = mo.pk_id");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_estacao_trabalho ee ON ee.pk_id = moet.fk_eng_estacao_trabalho ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_estacao_trabalho e ON e.pk_id = ee.fk_estacaotrabalho");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_maquina em ON em.pk_id = mom.fk_eng_maquina ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_maquina m ON m.pk_id = em.fk_maquina");
      vComando.AppendLine(" WHERE ct.pk_id = " + codigoCT.ToString());
      vComando.AppendLine(" ORDER BY mo.pk_id ASC ");

      try
      {
        ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();

        while (vCursor.Proximo())
          vRetorno.Add(PreencherDominioProblema(vCursor));
      }
      catch { }

      return vRetorno;
    }

    /// <summary>
    /// Runs the same joined read as the work-centre list, filtered by entry key, with an extra
    /// tempo_componente column equal to tempo_producao. When no row matches or the read fails, a
    /// new empty MaoDeObra is returned rather than null.
    /// </summary>
    public IMaoDeObra ObterMaoDeObraPorCodigo(long codigoMO)
    {
      IMaoDeObra vRetorno = new MaoDeObra();
      StringBuilder vComando = new StringBuilder();

      vComando.AppendLine("select mo.pk_id, o.pk_id as codigo_operador, o.nome as nome_operador, ");
      vComando.AppendLine(" o.custo as custo_operador, mo.fk_centrotrabalho, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.tempo_producao ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.tempo_producao ");
      vComando.AppendLine(" ELSE  ct.tempo_producao END as tempo_producao, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.tempo_producao ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.tempo_producao ");
      vComando.AppendLine(" ELSE  ct.tempo_producao END as tempo_componente, ");

      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.fk_estacaotrabalho ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.fk_maquina ");
      vComando.AppendLine(" ELSE  ct.fk_centrotrabalho END as codigo_componente, ");
      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN ee.pk_id");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN em.pk_id ");
      vComando.AppendLine(" ELSE  ct.pk_id END as codigo_componente_mov, ");

      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN 'Estação Trabalho' ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN 'Máquina' ");
      vComando.AppendLine(" ELSE 'Centro Trabalho' END as tipo_componente, ");

      vComando.AppendLine(" CASE WHEN moet.fk_eng_mao_obra is not null THEN e.nome ");
      vComando.AppendLine(" WHEN mom.fk_eng_mao_obra is not null THEN m.nome ");
      vComando.AppendLine(" ELSE  c.nome END as nome_componente ");
      vComando.AppendLine(" FROM tb_pcp_eng_mao_obra mo ");
      vComando.AppendLine(" INNER JOIN tb_pcp_operador o ON o.pk_id = mo.fk_operador");
      vComando.AppendLine(" INNER JOIN tb_pcp_eng_centro_trabalho ct ON mo.fk_centrotrabalho = ct.pk_id ");
      vComando.AppendLine(" INNER JOIN tb_pcp_centro_trabalho c ON c.pk_id = ct.fk_centrotrabalho");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_mao_obra_estacao_trabalho moet ON moet.fk_eng_mao_obra = mo.pk_id ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_mao_obra_maquina mom ON mom.fk_eng_mao_obra = mo.pk_id");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_estacao_trabalho ee ON ee.pk_id = moet.fk_eng_estacao_trabalho ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_estacao_trabalho e ON e.pk_id = ee.fk_estacaotrabalho");
      vComando.AppendLine(" LEFT JOIN tb_pcp_eng_maquina em ON em.pk_id = mom.fk_eng_maquina ");
      vComando.AppendLine(" LEFT JOIN tb_pcp_maquina m ON m.pk_id = em.fk_maquina");
      vComando.AppendLine(" WHERE mo.pk_id = " + codigoMO.ToString());

      try
      {
        ICursor vCursor = ObtenhaComando(vComando.ToString()).ObtenhaCursor();
        // ExisteProximo is tested before Proximo moves onto the single row that
        // PreencherDominioProblema then reads.
        if(vCursor.ExisteProximo())
        {
          vCursor.Proximo();
          return PreencherDominioProblema(vCursor);
        }
        return vRetorno;
      }
      catch { return vRetorno; }
    }

    /// <summary>
    /// Fields are set in order, and any failure returns the object with only the fields set before
    /// it. A bad tempo_producao therefore leaves every field filled except CustoMaoDeObra.
    /// </summary>
    protected override IMaoDeObra PreencherDominioProblema(ICursor cursor)
    {
      IMaoDeObra vRetorno = new MaoDeObra();

      try
      {
        vRetorno.Codigo = cursor.ObtenhaLongo("pk_id");
        vRetorno.TipoComponente = UtlGeral.ObterTipoComponente(cursor.ObtenhaString("tipo_componente"));
        vRetorno.CodigoComponente = cursor.ObtenhaLongo("codigo_componente");
        vRetorno.CodigoCompMov = cursor.ObtenhaLongo("codigo_componente_mov");
        vRetorno.NomeComponente = cursor.ObtenhaString("nome_componente");
        vRetorno.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
        vRetorno.NomeOperador = cursor.ObtenhaString("nome_operador");
        vRetorno.CustoHora = cursor.ObtenhaDecimal("custo_operador");
        vRetorno.CodigoOperador = cursor.ObtenhaLongo("codigo_operador");
        vRetorno.HorasTrabalhadas = cursor.ObtenhaString("tempo_producao");
        // The cost is the hourly rate times the hours worked. The time text becomes a TimeSpan,
        // and its TotalHours is written out and parsed back as a decimal in the same current
        // culture. Example: custo_operador 20 with a time that converts to 1 h 30 min gives
        // TotalHours 1.5 and a cost of 30.
        vRetorno.CustoMaoDeObra = vRetorno.CustoHora * decimal.Parse(UtlFormatacao.ConverteParaTimeSapn(vRetorno.HorasTrabalhadas).TotalHours.ToString());
      }
      catch { return vRetorno; }

      return vRetorno;
    }

    /// <summary>
    /// Deletes a batch of entries one at a time, in the same two-step order as ExcluirMaoDeObraEng.
    /// An empty list returns success without touching the database. The first exception stops the
    /// loop and is returned, and deletions already executed stay in place. A main-row delete that
    /// removes nothing does not stop the loop, so the returned result reflects only the last entry
    /// processed.
    /// </summary>
    public Retorno ExcluirMaoDeObrasEng(List<IMaoDeObra> mos)
    {
      StringBuilder vComando = new StringBuilder();
      Retorno vRetorno = new Retorno(true);

      if (mos.Count == 0)
        return vRetorno;

      foreach (IMaoDeObra item in mos)
      {
        if (item.TipoComponente != ETipoComponente.CentroTrabalho)
        {
          if (VerificarSeExisteVinculoParaExclusao(item.Codigo, item.TipoComponente))
          {
            string vTabela = item.TipoComponente == ETipoComponente.EstacaoTrabalho ? "tb_pcp_eng_mao_obra_estacao_trabalho" : "tb_pcp_eng_mao_obra_maquina";
            vComando.AppendLine("DELETE FROM " + vTabela + " WHERE fk_eng_mao_obra = " + item.Codigo.ToString() + ";");

            try
            {
              int i = ObtenhaComando(vComando.ToString()).Execute();
            }
            catch (Exception e)
            {
              vRetorno.Mensagem = e.Message;
              vRetorno.Status = false;
              return vRetorno;
            }
          }
        }
        // Clear drops the link statement just run, so the main-row delete is sent on its own.
        vComando.Clear();
        vComando.AppendLine("DELETE FROM " + Tabela + " WHERE pk_id = " + item.Codigo.ToString() + ";");          

        try
        {
          int j = ObtenhaComando(vComando.ToString()).Execute();
          vRetorno = new Retorno(j > 0);
          if (!vRetorno.Status)
            vRetorno.Mensagem = "Não foi possível excluir a mão de obra! Motivo: " + vRetorno.Mensagem;
          else
          {
            vRetorno.Mensagem = "Mão de Obra excluída!";              
          }            
        }
        catch (Exception e)
        {
          vRetorno.Mensagem = e.Message;
          vRetorno.Status = false;
          return vRetorno;
        }          
      }
      return vRetorno;
    }
  }
}
