/*
 * Stores and reads the rows of tb_chf_op_produto_similar, each linking a finished product code and
 * a unit to a production order. SQL text is built by concatenation and run through the inherited
 * CriarRegistro, EditarRegistro, DestruirRegistro and ObtenhaComando calls. Outcomes come back as
 * a Retorno whose Mensagem is rewritten into a user-facing text. Inserts take the order key given
 * to the constructor. Edits take it from each object's CodigoVinculoEng, which
 * PreencherDominioProblema fills from fk_ordemproducao, so an object read back and edited keeps
 * its order.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
  public class MapeadorOPProdutoSimilar : MapeadorCRUD<IProdutoAcabado>
  {
    /// <summary>
    /// Order key written to fk_ordemproducao by Criar; the lookup methods below take their own
    /// order parameter and do not read this.
    /// </summary>
    private long CodigoOP { get; set; }

    private bool CustosAtualizados { get; set; }

    public MapeadorOPProdutoSimilar(long codigoOP)
    {
      Tabela = "tb_chf_op_produto_similar";
      CampoIdentificador = "pk_id";
      CodigoOP = codigoOP;
    }

    public override Retorno Criar(IProdutoAcabado objeto)
    {
      Retorno retorno = new Retorno();
      StringBuilder campos = new StringBuilder();
      StringBuilder valores = new StringBuilder();

      campos.Append("fk_produtoacabado, fk_unidade, fk_ordemproducao  ");
      // The product code is quoted with embedded single quotes doubled, so O'B becomes 'O''B'; a
      // null Codigo yields an empty quoted value.
      valores.Append("'" + objeto.Codigo?.Replace("'", "''") + "', ");
      valores.Append("'" + objeto.UnidadeProducao.Codigo.ToString() + "', ");
      valores.Append(CodigoOP);

      try
      {
        // Exceptions thrown while inserting are caught below and turned into a failed Retorno with
        // the exception message, so callers only check Status.
        retorno = CriarRegistro(campos.ToString(), valores.ToString());
        if(!retorno.Status)
          retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
        else
          retorno.Mensagem = "Cadastro salvo!";

        return retorno;
      }
      catch (Exception ex)
      {
        retorno.Mensagem = ex.Message;
        retorno.Status = false;

        return retorno;
      }
    }

    public override Retorno Editar(IProdutoAcabado objeto)
    {
      Retorno retorno = new Retorno();
      StringBuilder campos = new StringBuilder();
      StringBuilder valores = new StringBuilder();

      campos.Append(" fk_produtoacabado = '" + objeto.Codigo?.Replace("'", "''") + "', ");
      campos.Append(" fk_unidade = " + objeto.UnidadeProducao.Codigo + ", ");
      // The order key comes from the object rather than CodigoOP, and the row is located by
      // CodigoNoMovimento, which must hold the pk_id read earlier.
      campos.Append(" fk_ordemproducao = " + objeto.CodigoVinculoEng + "");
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
    /// True only when a row matches both the given pk_id and the given order and its id is above
    /// zero; with no matching row the result is false.
    /// </summary>
    public bool VerificarExistenciaPDSimilar(long codigoSimilar, long codigoOP)
    {
      StringBuilder sql = new StringBuilder();
      sql.Append("select coalesce(pk_id, 0) as id ");
      sql.Append("FROM tb_chf_op_produto_similar ");
      sql.Append("WHERE pk_id = " + codigoSimilar);
      sql.Append(" and fk_ordemproducao = " + codigoOP);

      ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
      if(cursor.ExisteProximo())
      {
        cursor.Proximo();
        long id = cursor.ObtenhaLongo("id");

        return id > 0 ? true : false;
      }

      return false;
    }

    /// <summary>
    /// Inner joins drop any link whose order, product or unit row is missing. If the query or a row
    /// read throws, the list built so far is returned, possibly empty, with no error reported.
    /// </summary>
    public List<IProdutoAcabado> ObterProdutoSimilarPorOrdemProducao(long codigoOP)
    {
      List<IProdutoAcabado> lista = new List<IProdutoAcabado>();
      StringBuilder sql = new StringBuilder();

      sql.Append(" select psi.pk_id, psi.fk_produtoacabado, psi.fk_unidade, psi.fk_ordemproducao, pd.descricao as nome, u.descricao as unidade, u.unidade as sigla ");
      sql.Append(" FROM tb_chf_op_produto_similar psi ");
      sql.Append(" INNER JOIN tb_chf_ordem_producao op ON op.pk_id = psi.fk_ordemproducao ");
      sql.Append(" INNER JOIN  produto pd ON pd.codigo = psi.fk_produtoacabado ");
      sql.Append(" inner join cadastro_unidades u on u.codigo = psi.fk_unidade");
      sql.Append(" WHERE fk_ordemproducao = " + codigoOP);

      try
      {
        ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

        while(cursor.Proximo())
        {
          lista.Add(PreencherDominioProblema(cursor));
        }
      }
      catch
      {
        return lista;
      }

      return lista;
    }

    protected override IProdutoAcabado PreencherDominioProblema(ICursor cursor)
    {
      IProdutoAcabado objeto = new ProdutoAcabado();

      objeto.Codigo = cursor.ObtenhaString("fk_produtoacabado");
      objeto.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
      objeto.Nome = cursor.ObtenhaString("nome");
      objeto.CodigoVinculoEng = cursor.ObtenhaLongo("fk_ordemproducao");
      // sigla fills both UnidadeSigla and UnidadeProducao.Sigla; the cursor must carry the nome,
      // unidade and sigla aliases that ObterProdutoSimilarPorOrdemProducao selects.
      objeto.UnidadeSigla = cursor.ObtenhaString("sigla");

      objeto.UnidadeProducao = new UnidadeMedida()
      {
        Codigo = cursor.ObtenhaLongo("fk_unidade"),
        Nome = cursor.ObtenhaString("unidade"),
        Sigla = cursor.ObtenhaString("sigla")
      };

      return objeto;
    }

    public Retorno ExcluirOPPS(long Codigo)
    {
      // On failure the base message is appended directly after the fixed text.
      Retorno retorno = DestruirRegistro(Codigo);
      if(retorno.Status)
        retorno.Mensagem = "Cadastro excluido!";
      else
        retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

      return retorno;
    }

    public Retorno AtualizarStatusOperacao(EStatus status, long codigoPS)
    {
      // A status whose integer value is 1 is stored as 1; every other value, such as 0 or 3, is
      // stored as 2.
      var estado = (int)status == 1 ? 1 : 2;
      StringBuilder sql = new StringBuilder();
      sql.AppendLine("UPDATE tb_chf_op_produto_similar SET status = " + estado + " ");
      sql.AppendLine(" WHERE pk_id = " + codigoPS);

      try
      {
        var resposta = ObtenhaComando(sql.ToString()).Execute();

        // Status is true when at least one row changed, so an unknown codigoPS gives false with no
        // message.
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
