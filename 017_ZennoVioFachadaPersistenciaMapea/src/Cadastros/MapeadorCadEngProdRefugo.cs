/*
 * Stores scrap ("refugo") entries of a product engineering, each tied to a work-center link. Criar
 * and Editar write the fields as SQL literals: text codes are quoted with their apostrophes
 * doubled, and decimals use a dot. Both read queries join product, unit and work-center data, and
 * PreencherDominioProblema turns each row into a Refugo and works out its total cost. Deletions go
 * through DestruirRegistro by the row key kept in CodigoNoMovimento, one entry at a time or for a
 * whole list.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadEngProdRefugo : MapeadorCRUD<IRefugo>
    {
        public MapeadorCadEngProdRefugo()
        {
            // The table and key column are fixed once here and used by every operation this mapper
            // inherits.
            this.Tabela = "tb_pcp_eng_refugo";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(IRefugo objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder nomeCampos = new StringBuilder();
            StringBuilder valoresCampos = new StringBuilder();
            nomeCampos.Clear();
            valoresCampos.Clear();

            nomeCampos.Append("fk_refugo, fk_centrotrabalho, percentual, quantidade, tipo_refugo, tipo_tratamento ");

            // Codigo is written as a quoted text value into fk_refugo. A null becomes an empty
            // string, and each apostrophe is doubled, so O'x becomes 'O''x'.
            valoresCampos.Append("'" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            valoresCampos.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            // ToString follows the current culture, so 12,5 becomes 12.5 here. The comma is
            // swapped for the dot the SQL needs.
            valoresCampos.Append(objeto.Percentual.ToString().Replace(",", ".") + ", ");
            valoresCampos.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            valoresCampos.Append(((int)objeto.eTipoRefugo).ToString() + ", ");
            valoresCampos.Append(((int)objeto.eTipoTratamento).ToString() + " ");

            try
            {
                retorno = CriarRegistro(nomeCampos.ToString(), valoresCampos.ToString());

                if (!retorno.Status)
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
        /// The row is found by CodigoNoMovimento (this table's pk_id), not by Codigo, which holds
        /// the fk_refugo value.
        /// </summary>
        public override Retorno Editar(IRefugo objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder nomeCampos = new StringBuilder();
            StringBuilder valoresCampos = new StringBuilder();

            nomeCampos.Append("fk_refugo = '" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            nomeCampos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            nomeCampos.Append("percentual = " + objeto.Percentual.ToString().Replace(",",".") + ", ");
            nomeCampos.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            nomeCampos.Append("tipo_refugo = " + ((int)objeto.eTipoRefugo).ToString() + ", ");
            nomeCampos.Append("tipo_tratamento = " + ((int)objeto.eTipoTratamento).ToString() + " ");

            try
            {
                retorno = EditarRegistro(nomeCampos.ToString(), objeto.CodigoNoMovimento);

                if (!retorno.Status)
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
        /// If no row matches, it returns a new, unfilled Refugo rather than null. Proximo must be
        /// called after ExisteProximo before values can be read.
        /// </summary>
        public IRefugo ObterRefugoEngenhariaPorCodigo(Int64 codigoRefugo)
        {
            StringBuilder sb = new StringBuilder();
            IRefugo refugo = new Refugo();

            sb.Append("select er.pk_id, er.fk_refugo as codigo_refugo, ref.fk_produto, pd.descricao as nome, ref.codigo_personalizado, er.quantidade, ");
            sb.Append(" er.percentual, er.tipo_refugo, er.tipo_tratamento, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario, ");
            // coalesce gives a conversion factor of 1 when the product has no secondary unit,
            // because both LEFT JOINs then yield null.
            sb.Append(" ref.fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ct.pk_id as fk_centrotrabalho  ");
            sb.Append(" FROM tb_pcp_eng_refugo er");
            sb.Append(" INNER JOIN tb_pcp_refugo ref ON ref.pk_id = er.fk_refugo ");
            sb.Append(" INNER JOIN tb_pcp_eng_centro_trabalho ect ON ect.pk_id = er.fk_centrotrabalho ");
            sb.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
            // Here the product is reached through tb_pcp_refugo (ref.fk_produto), and the unit
            // comes from ref.fk_unidade.
            sb.Append(" INNER JOIN produto pd ON pd.codigo = ref.fk_produto ");
            sb.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = ref.fk_produto ");
            sb.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sb.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = ref.fk_unidade ");
            sb.Append(" WHERE er.pk_id = " + codigoRefugo.ToString());

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                refugo = PreencherDominioProblema(cursor);
            }

            return refugo;
        }


        /// <summary>
        /// Returns the work center's scrap rows in order of their key, or an empty list if there
        /// are none.
        /// </summary>
        public List<IRefugo> ObterListaRefugoEngenhariaPorCT(Int64 codigoCT)
        {
            StringBuilder sb = new StringBuilder();
            List<IRefugo> listaRefugos = new List<IRefugo>();

            sb.Append("select er.pk_id, er.fk_refugo as codigo_refugo, pd.descricao as nome, er.quantidade, ");
            sb.Append(" er.percentual, er.tipo_refugo, er.tipo_tratamento, pd.custo as custo_unitario, pd.custo_medio as custo_medio_unitario, ");
            sb.Append(" pd.codigo_unidade as fk_unidade, un.descricao as nome_unidade, un.unidade As sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ct.pk_id as fk_centrotrabalho  ");
            sb.Append(" FROM tb_pcp_eng_refugo er");
            // Unlike the lookup by code, this joins produto directly on er.fk_refugo and takes the
            // unit from produto.codigo_unidade. It does not pass through tb_pcp_refugo.
            sb.Append(" INNER JOIN produto pd ON pd.codigo = er.fk_refugo ");
            sb.Append(" INNER JOIN tb_pcp_eng_centro_trabalho ect ON ect.pk_id = er.fk_centrotrabalho ");
            sb.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
            sb.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = er.fk_refugo ");
            sb.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sb.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
            sb.Append(" WHERE er.fk_centrotrabalho = " + codigoCT.ToString());
            sb.Append(" ORDER BY er.pk_id ASC ");

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                listaRefugos.Add(PreencherDominioProblema(cursor));

            return listaRefugos;
        }


        /// <summary>
        /// Both read queries must supply every alias read here (codigo_refugo, pk_id,
        /// fk_centrotrabalho, nome, the unit columns, both costs and both types). Any alias missing
        /// from the SELECT would break this method.
        /// </summary>
        protected override IRefugo PreencherDominioProblema(ICursor cursor)
        {
            Refugo refugo = new Refugo();
            
            refugo.Codigo = cursor.ObtenhaString("codigo_refugo");
            refugo.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
            refugo.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
            refugo.Nome = cursor.ObtenhaString("nome");

            refugo.Unidade = new UnidadeMedida()
            {
                Codigo = cursor.ObtenhaLongo("fk_unidade"),
                Nome = cursor.ObtenhaString("nome_unidade"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };

            refugo.eTipoRefugo = (DominioProblema.Enumeradores.ETipoRefugo)cursor.ObtenhaInteiro("tipo_refugo");
            refugo.eTipoTratamento = (DominioProblema.Enumeradores.ETipoTratamento)cursor.ObtenhaInteiro("tipo_tratamento");
            refugo.Quantidade = cursor.ObtenhaDecimal("quantidade");
            refugo.Percentual = cursor.ObtenhaDecimal("percentual");
            refugo.CustoUnitario = cursor.ObtenhaDecimal("custo_unitario");
            refugo.CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio_unitario");
            // The total cost uses the standard unit cost, not the average one. For example,
            // quantity 3 at 2.50 gives 7.50.
            refugo.CustoTotal = refugo.Quantidade * refugo.CustoUnitario;

            // Rework entries get a negative total, so quantity 3 at 2.50 becomes -7.50.
            if(refugo.eTipoRefugo == DominioProblema.Enumeradores.ETipoRefugo.Retrabalho)
                refugo.CustoTotal = refugo.CustoTotal * -1;

            return refugo;
        }

        /// <summary>
        /// Wraps DestruirRegistro and only replaces its message, keeping the status it returned.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = DestruirRegistro(Codigo);

            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;
        }

        /// <summary>
        /// Status is set true only when a row with this CodigoNoMovimento exists and its id is
        /// above 0. A database exception gives false with the exception message.
        /// </summary>
        public Retorno VerificarExistencia(IRefugo refugo)
        {
            Retorno retorno = new Retorno();
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("select pk_id as id from tb_pcp_eng_refugo ");
            sb.AppendLine("where pk_id = " + refugo.CodigoNoMovimento.ToString() + " ");

            try
            {
                ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    retorno.Status = cursor.ObtenhaLongo("id") > 0;
                }
            }
            catch (Exception ex)
            {
                retorno = new Retorno(false, ex.Message);
            }

            return retorno;
        }

        public Retorno ExluirRefugosEng(List<IRefugo> refugos)
        {
            Retorno retorno = new Retorno(true);
            // An empty list counts as success, and no message is set.
            if(refugos.Count == 0)
                return retorno;

            try
            {
                // Every entry is still deleted after a failure. Only the status and message of the
                // first failed result are kept.
                foreach (IRefugo refugo in refugos)
                {
                    // The first failed delete decides the final status.
                    Retorno retornoExclusao = DestruirRegistro(refugo.CodigoNoMovimento);
                    if (retorno.Status)
                        retorno = retornoExclusao;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop. Entries deleted before it stay deleted, and the
                // result is false.
                retorno.Status = false;
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + ex.Message;
                return retorno;
            }

            // Adds the shared prefix to the message of the first failed delete, or sets the
            // success message when every delete succeeded.
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
            {
                retorno.Status = false;
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            }

            return retorno;
        }
    }
}
