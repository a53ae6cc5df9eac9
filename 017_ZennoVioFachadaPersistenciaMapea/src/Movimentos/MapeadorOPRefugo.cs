/*
 * Persists and reads scrap entries in tb_chf_op_refugo, each tied through fk_centrotrabalho to a
 * row of tb_chf_op_centro_trabalho. Writes build SQL text from the object, turning decimals into
 * dot-separated literals and enums into their integer values, and pass it to the inherited
 * CriarRegistro or EditarRegistro. Reads join the scrap product, its main unit and an optional
 * secondary-unit conversion factor, then map each row through PreencherDominioProblema. A flag set
 * at construction decides whether the list query reports stored costs or costs recomputed from the
 * product's current price.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
  internal class MapeadorOPRefugo : MapeadorCRUD<IRefugo>
  {
    /// <summary>
    /// When true, ObterListaRefugoOrdemProducaoPorCT takes costs from produto.custo instead of the
    /// stored columns; the single-entry lookup always reads stored costs.
    /// </summary>
    private bool CustosAtualizados { get; set; }

    public MapeadorOPRefugo(bool custosAtualizados = false)
    {
      Tabela = "tb_chf_op_refugo";
      CampoIdentificador = "pk_id";
      CustosAtualizados = custosAtualizados;
    }

    public override Retorno Criar(IRefugo objeto)
    {
      Retorno retorno = new Retorno();
      StringBuilder campos = new StringBuilder();
      StringBuilder valores = new StringBuilder();

      campos.Clear();
      valores.Clear();

      // The column list and the values appended below must stay in the same order and count, nine
      // each.
      campos.Append("fk_refugo, fk_centrotrabalho, percentual, quantidade, status, custo_unitario, custo_total, tipo_refugo, tipo_tratamento ");

      valores.Append("'" + objeto.Codigo?.Replace("'", "''") + "', ");
      valores.Append(objeto.CodigoVinculoCT + ", ");
      // ToString follows the current culture, so a value shown as 12,5 is rewritten to 12.5 for
      // the SQL literal; text already using a dot is left unchanged.
      valores.Append(objeto.Percentual.ToString().Replace(",", ".") + ", ");
      valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
      // Status, tipo_refugo and tipo_tratamento are stored as the enum's integer value and cast
      // back in PreencherDominioProblema.
      valores.Append((int)objeto.Status + ", ");
      valores.Append(objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
      valores.Append(objeto.CustoTotal.ToString().Replace(",", ".") + ", ");
      valores.Append((int)objeto.eTipoRefugo + ", ");
      valores.Append((int)objeto.eTipoTratamento);

      try
      {
        retorno = CriarRegistro(campos.ToString(), valores.ToString());
        if(!retorno.Status)
          retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
        else
        {
          retorno.Mensagem = "Cadastro salvo!";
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
    /// Rewrites every column, status included, of the row whose pk_id equals CodigoNoMovimento, so
    /// the object must be fully filled before the call.
    /// </summary>
    public override Retorno Editar(IRefugo objeto)
    {
      Retorno retorno = new Retorno();
      StringBuilder campos = new StringBuilder();
      StringBuilder valores = new StringBuilder();

      campos.Append("fk_refugo = '" + objeto.Codigo?.Replace("'", "''") + "', ");
      // The value written here is whatever CodigoVinculoCT holds. Reads fill that field from the
      // stored er.fk_centrotrabalho.
      campos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT + ", ");
      campos.Append("percentual = " + objeto.Percentual.ToString().Replace(",", ".") + ", ");
      campos.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
      campos.Append("custo_unitario = " + objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
      campos.Append("custo_total = " + objeto.CustoTotal.ToString().Replace(",", ".") + ", ");
      campos.Append("status = " + (int)objeto.Status + ", ");
      campos.Append("tipo_refugo = " + (int)objeto.eTipoRefugo + ", ");
      campos.Append("tipo_tratamento = " + (int)objeto.eTipoTratamento + " ");

      try
      {
        retorno = EditarRegistro(campos.ToString(), objeto.CodigoNoMovimento);
        if(!retorno.Status)
          retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
        else
          retorno.Mensagem = "Cadastro Alterado!";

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
    /// Returns a new empty Refugo when no row matches; a miss shows only through that object's
    /// default fields.
    /// </summary>
    public IRefugo ObterRefugoOrdemProducaoPorCodigo(long codigoRefugo)
    {
      StringBuilder sql = new StringBuilder();
      IRefugo refugo = new Refugo();

      sql.Append("select er.pk_id, er.fk_refugo as codigo_refugo, pd.descricao as nome, er.quantidade, ");
      sql.Append(" er.percentual, er.tipo_refugo, er.tipo_tratamento, er.status, er.custo_unitario, er.custo_total, ");
      // fk_centrotrabalho is selected as er.fk_centrotrabalho itself, the key into
      // tb_chf_op_centro_trabalho.
      sql.Append(" pd.codigo_unidade as fk_unidade, un.descricao as nome_unidade, coalesce(US.fator_conversao, 1) as fator_conversao, er.fk_centrotrabalho as fk_centrotrabalho  ");
      sql.Append(" FROM tb_chf_op_refugo er");
      sql.Append(" INNER JOIN produto pd ON pd.codigo = er.fk_refugo ");
      sql.Append(" INNER JOIN tb_chf_op_centro_trabalho ect ON ect.pk_id = er.fk_centrotrabalho ");
      sql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");      
      // This join is not grouped, so a product with several secondary units yields several rows,
      // and only the first one read is mapped. With no secondary unit, fator_conversao falls back
      // to 1.
      sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pd.codigo ");
      sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
      sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
      sql.Append(" WHERE er.pk_id = " + codigoRefugo + "");

      ICursor dbCursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

      if(dbCursor.ExisteProximo())
      {
        dbCursor.Proximo();
        refugo = PreencherDominioProblema(dbCursor);
      }

      return refugo;
    }

    /// <summary>
    /// Exceptions from the query are not caught here and reach the caller; rows come back ordered
    /// by pk_id.
    /// </summary>
    public List<IRefugo> ObterListaRefugoOrdemProducaoPorCT(long codigoCT)
    {
      StringBuilder sql = new StringBuilder();
      List<IRefugo> lista = new List<IRefugo>();

      sql.Append("select er.pk_id, er.fk_refugo as codigo_refugo, pd.descricao as nome, er.quantidade, ");
      sql.Append(" er.percentual, er.tipo_refugo, er.tipo_tratamento, er.status, ");
      // With CustosAtualizados, custo_total is computed per row: quantidade 2.5 at custo 4 gives
      // 10. Both branches end in a comma so the next fragment stays valid.
      sql.Append(CustosAtualizados ? "pd.custo as custo_unitario, (er.quantidade * pd.custo) as custo_total," : "er.custo_unitario, er.custo_total, ");
      sql.Append(" pd.codigo_unidade as fk_unidade, un.descricao as nome_unidade, coalesce(US.fator_conversao, 1) as fator_conversao, er.fk_centrotrabalho as fk_centrotrabalho  ");
      sql.Append(" FROM tb_chf_op_refugo er");
      sql.Append(" INNER JOIN produto pd ON pd.codigo = er.fk_refugo ");
      sql.Append(" INNER JOIN tb_chf_op_centro_trabalho ect ON ect.pk_id = er.fk_centrotrabalho ");
      sql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
      // Secondary units are reduced to one row per product, so each scrap entry appears once in
      // this list.
      sql.Append(" LEFT JOIN (SELECT RUC.fk_produto, MIN(US2.fator_conversao) AS fator_conversao FROM tb_unidadesecundaria_codigobarras RUC ");
      // When a product has several secondary units, MIN keeps the smallest factor, for example 6
      // over 12; products with none get 1 from the coalesce.
      sql.Append(" INNER JOIN tb_unidade_secundaria US2 ON US2.pk_codigo = RUC.fk_unidade_secundaria GROUP BY RUC.fk_produto) US ON US.fk_produto = pd.codigo ");
      sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
      sql.Append(" WHERE er.fk_centrotrabalho = " + codigoCT + "");
      sql.Append(" ORDER BY er.pk_id ASC ");

      ICursor dbCursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

      while(dbCursor.Proximo())
        lista.Add(PreencherDominioProblema(dbCursor));

      return lista;
    }

    protected override IRefugo PreencherDominioProblema(ICursor cursor)
    {
      IRefugo refugo = new Refugo();

      // Fields are read in order, and any exception returns the object as filled so far, so a
      // failure at status leaves status and both costs at their defaults with no error raised.
      try
      {
        refugo.Codigo = cursor.ObtenhaString("codigo_refugo");
        refugo.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
        refugo.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
        refugo.Nome = cursor.ObtenhaString("nome");
        refugo.Unidade = new UnidadeMedida()
        {
          Codigo = cursor.ObtenhaLongo("fk_unidade"),
          Nome = cursor.ObtenhaString("nome_unidade"),
          FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
        };

        refugo.eTipoRefugo = (ETipoRefugo)cursor.ObtenhaInteiro("tipo_refugo");
        refugo.eTipoTratamento = (ETipoTratamento)cursor.ObtenhaInteiro("tipo_tratamento");
        refugo.Quantidade = cursor.ObtenhaDecimal("quantidade");
        refugo.Percentual = cursor.ObtenhaDecimal("percentual");
        refugo.Status = (EStatus)cursor.ObtenhaInteiro("status");
        refugo.CustoUnitario = cursor.ObtenhaDecimal("custo_unitario");
        refugo.CustoTotal = cursor.ObtenhaDecimal("custo_total");

        return refugo;
      }
      catch
      {
        return refugo;
      }
    }

    public Retorno Destruir(long Codigo)
    {
      // Deletes the row with the given pk_id; on failure the fixed text is followed directly by
      // the base message.
      Retorno retorno = DestruirRegistro(Codigo);
      if(retorno.Status)
        retorno.Mensagem = "Cadastro excluido!";
      else
        retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

      return retorno;
    }

    /// <summary>
    /// Status becomes true only when a row with CodigoNoMovimento exists and its id is above zero;
    /// with no row it keeps whatever a new Retorno holds.
    /// </summary>
    public Retorno VerificarExistencia(IRefugo refugo)
    {
      var retorno = new Retorno();
      var sql = new StringBuilder();
      sql.AppendLine("select pk_id as id from tb_chf_op_refugo ");
      sql.AppendLine("where pk_id = " + refugo.CodigoNoMovimento + " ");

      try
      {
        ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

        if(cursor.ExisteProximo())
        {
          cursor.Proximo();

          var codigo = cursor.ObtenhaLongo("id");
          retorno.Status = codigo > 0;
        }
      }
      catch(Exception ex)
      {
        // A query failure replaces the result with a failed Retorno holding the exception message.
        retorno = new Retorno(false, ex.Message);
      }
      return retorno;
    }

    public Retorno AtualizarStatusOperacao(EStatus status, long codigoRefugo)
    {
      // Status 1 is written as 1 and any other value as 2.
      var estado = (int)status == 1 ? 1 : 2;
      StringBuilder sql = new StringBuilder();
      sql.AppendLine("UPDATE tb_chf_op_refugo SET status = " + estado + " ");
      sql.AppendLine(" WHERE pk_id = " + codigoRefugo);

      try
      {
        var resposta = ObtenhaComando(sql.ToString()).Execute();

        // Status reports whether any row changed; no message is set, whether the update succeeds
        // or the pk_id is missing.
        return new Retorno()
        {
          Status = resposta > 0
        };
      }
      catch(Exception ex)
      {
        return new Retorno
        {
          Status = false,
          Mensagem = ex.Message
        };
      }
    }
  }
}
