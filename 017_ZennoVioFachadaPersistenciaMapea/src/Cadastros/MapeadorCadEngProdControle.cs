/*
 * Stores engineering controls for products and reads them back. Criar inserts a row into
 * tb_pcp_eng_controle, puts the new key on the object, then adds a row to the link table
 * tb_pcp_engenharia_produto_tb_pcp_eng_controle unless one already exists.
 * ObterListaDeControlesEstacaoTrabalho joins each control with its type and responsible
 * technician, and turns every row into a Controle with PreencherDominioProblema.
 * ExcluirControlesEngenharia removes everything under one engineering code, children before
 * parents. All values go into the SQL text as literals: enums are cast to int and booleans are
 * written as 1 or 0.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    internal class MapeadorCadEngProdControle : MapeadorCRUD<IControle>
    {
        public MapeadorCadEngProdControle()
        {
            // The table and key column are fixed once here and used by every operation this mapper
            // inherits.
            this.Tabela = "tb_pcp_eng_controle";
            this.CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// Returns the link step's Retorno, not the insert's, so on success the message is the link
        /// message ("Cadastro salvo!"). CodigoRegistro is copied back so callers still get the key
        /// of the new row.
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno retorno = new Retorno();

            StringBuilder nomeCampos = new StringBuilder();
            StringBuilder valoresCampos = new StringBuilder();

            // The column order here must match the value order below. AppendLine only adds line
            // breaks between items, which the SQL ignores.
            nomeCampos.AppendLine("tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_controle ");
            
            valoresCampos.AppendLine(((int)objeto.eTipoChecagem).ToString() + ", ");
            valoresCampos.AppendLine((objeto.Exigido ? "1" : "0") + ", ");
            valoresCampos.AppendLine((objeto.ValidarChecagem ? "1" : "0") + ", ");
            valoresCampos.AppendLine(((int)objeto.ePontoChecagem).ToString() + ", ");
            // Codigo is read here as the source control's key. After the insert it is replaced
            // with the new row's key, so the same property means two different things before and
            // after Criar.
            valoresCampos.AppendLine(objeto.Codigo.ToString() + " ");

            try
            {
                retorno = CriarRegistro(nomeCampos.ToString(), valoresCampos.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o controle! Motivo: " + retorno.Mensagem;

                else
                {
                    retorno.Mensagem = "Controle Salvo!";
                    // This must happen before the link step, because the link row and the
                    // existence check use objeto.Codigo as the control key.
                    objeto.Codigo = retorno.CodigoRegistro;

                    retorno = ManterVinculoEngenhariaControle(objeto);

                    // ManterVinculoEngenhariaControle builds its own Retorno without a key, so the
                    // key is set again here.
                    retorno.CodigoRegistro = objeto.Codigo; 
                }
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// If the pair already exists it returns success without running any SQL, so calling it
        /// twice adds no duplicate. Otherwise success means the INSERT affected at least one row.
        /// </summary>
        private Retorno ManterVinculoEngenhariaControle(IControle objeto)
        {
            if(!VerificarSeExisteVinculo(objeto))
            {
                StringBuilder sb = new StringBuilder();
                Retorno retorno = new Retorno();

                sb.Append("INSERT INTO tb_pcp_engenharia_produto_tb_pcp_eng_controle (engenharia_produto_pkid, controle_pkid) ");
                sb.Append("VALUES (");
                // CodigoDeVinculo fills engenharia_produto_pkid and Codigo fills controle_pkid,
                // the same pairing the existence check uses.
                sb.Append(objeto.CodigoDeVinculo.ToString() + ", ");
                sb.Append(objeto.Codigo.ToString() + ")");

                try
                {
                    int linha_afetada = ObtenhaComando(sb.ToString()).Execute();
                    retorno = new Retorno(linha_afetada > 0);

                    if (!retorno.Status)
                        retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;

                    else
                        retorno.Mensagem = "Cadastro salvo!";

                    return retorno;
                }

                catch (Exception ex)
                {
                    // This retorno is the empty one created above, so the exception message is the
                    // only information returned.
                    retorno.Mensagem = ex.Message;
                    retorno.Status = false;
                    return retorno;
                }
            }

            return new Retorno(true);
        }

        /// <summary>
        /// Uses a row-value comparison. For example, Codigo 42 and CodigoDeVinculo 7 give WHERE
        /// (controle_pkid, engenharia_produto_pkid) = (42,7). Any row found returns true; the
        /// content of the row is never read.
        /// </summary>
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT * FROM tb_pcp_engenharia_produto_tb_pcp_eng_controle ");
            sb.Append("WHERE (controle_pkid, engenharia_produto_pkid) = (" + objeto.Codigo.ToString() + ","
                                                                        + objeto.CodigoDeVinculo.ToString() + ")");

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo()) 
                return true;
            
            else 
                return false;
        }

        /// <summary>
        /// Returns an empty list when nothing matches. Because every join is INNER, a control with
        /// no type or no technician row is left out.
        /// </summary>
        public List<IControle>ObterListaDeControlesEstacaoTrabalho(long codigoEstacao) 
        {
            List<IControle>lista = new List<IControle>();

            StringBuilder sb = new StringBuilder();

            // These aliases (codigo_vinculo, codigo_controle, codigo_movimento and the responsavel
            // names) are the exact column names PreencherDominioProblema reads. Renaming one here
            // means renaming it there too.
            sb.Append(" SELECT (tpcet.engenharia_produto_pkid) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            sb.Append(" (tec.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            sb.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            sb.Append(" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            sb.Append(" tpc.validar_checagem, tpc.ponto_checagem, ");
            sb.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            sb.Append(" (tprt.assinatura) AS assinatura_responsavel ");

            sb.Append(" FROM tb_pcp_controle tpc ");
            // Goes from the base control (tpc) to its engineering row (tec), then to the link row
            // whose controle_pkid holds tec.pk_id.
            sb.Append(" INNER JOIN tb_pcp_eng_controle tec ON tpc.pk_id = tec.fk_controle ");
            sb.Append(" INNER JOIN tb_pcp_engenharia_produto_tb_pcp_eng_controle tpcet ON tpcet.controle_pkid = tec.pk_id ");
            sb.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            sb.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");

            // The given code is compared with engenharia_produto_pkid in the link table.
            sb.Append(" WHERE engenharia_produto_pkid = " + codigoEstacao.ToString());

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();

            while (cursor.Proximo()) 
            {
                lista.Add(PreencherDominioProblema(cursor));
            }

            return lista;
        }

        /// <summary>
        /// Codigo comes from the base control's pk_id and CodigoNoMovimento from the engineering
        /// row's pk_id, so the entity carries both keys. Flag columns become true only when the
        /// value is exactly 1.
        /// </summary>
        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            return new DominioProblema.Entidades.Controle()
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle()
                {
                    Codigo = cursor.ObtenhaLongo("fk_tipocontrole"),
                    Nome = cursor.ObtenhaString("tipo_controle")
                },

                CodigoDeVinculo = cursor.ObtenhaLongo("codigo_vinculo"),

                ePontoChecagem = (DominioProblema.Enumeradores.EPontoChecagem)cursor.ObtenhaInteiro("ponto_checagem"),
                eTipoChecagem = (DominioProblema.Enumeradores.EtipoChecagem)cursor.ObtenhaInteiro("tipo_checagem"),
                Exigido = cursor.ObtenhaInteiro("exigido") == 1,
                TipoInformacao = (DominioProblema.Enumeradores.ETipoInformacao)cursor.ObtenhaInteiro("tipo_informacao"),
                ValidarChecagem = cursor.ObtenhaInteiro("validar_checagem") == 1,
                ResponsavelTecnico = new ResponsavelTecnico()
                {
                    Codigo = cursor.ObtenhaLongo("fk_responsaveltecnico"),
                    Nome = cursor.ObtenhaString("nome_responsavel"),
                    Registro = cursor.ObtenhaString("registro_responsavel"),
                    Assinatura = cursor.ObtenhaString("assinatura_responsavel")

                }
            };
        }

        /// <summary>
        /// Deletes run from the deepest tables up to tb_pcp_eng_controle, so rows that others point
        /// to are removed last.
        /// </summary>
        public Retorno ExcluirControlesEngenharia(long codigoEng)
        {
            // exclui registros na tabela TB_PCP_ENG_CONTROLE_ITEM_VALOR  ( Filhote)
            try
            {
                StringBuilder sb = new StringBuilder();
                // The nested subqueries find the item rows through the engineering control rows
                // whose fk_engenharia equals codigoEng.
                sb.Append("DELETE FROM public.tb_pcp_eng_controle_item_valor WHERE fk_controle_item IN (select pk_id from tb_pcp_eng_controle_item where fk_controle in (select pk_id from  tb_pcp_eng_controle where fk_engenharia = " + codigoEng.ToString() + "))");

                ObtenhaComando(sb.ToString()).Execute();
                sb.Clear();

                // exclui registros na tabela TB_PCP_ENG_CONTROLE_ITEM_PERIODO  ( Neto)
                sb.Append("DELETE FROM public.tb_pcp_eng_controle_item_periodo WHERE fk_controle_item IN (select pk_id from tb_pcp_eng_controle_item where fk_controle in (select pk_id from  tb_pcp_eng_controle where fk_engenharia = " + codigoEng.ToString() + "))");
                ObtenhaComando(sb.ToString()).Execute();
                sb.Clear();

                // exclui registros na tabela TB_PCP_ENG_CONTROLE_ITEM_BOLEANO  ( Filho)
                sb.Append("DELETE FROM public.tb_pcp_eng_controle_item_boleano WHERE fk_controle_item IN (select pk_id from tb_pcp_eng_controle_item where fk_controle in (select pk_id from  tb_pcp_eng_controle where fk_engenharia = " + codigoEng.ToString() + "))");
                ObtenhaComando(sb.ToString()).Execute();
                sb.Clear();

                // exclui registros na tabela TB_PCP_ENG_CONTROLE_ITEM  ( Pai)
                sb.Append("DELETE FROM public.tb_pcp_eng_controle_item WHERE fk_controle IN (select pk_id from  tb_pcp_eng_controle where fk_engenharia = " + codigoEng.ToString() + ")");
                ObtenhaComando(sb.ToString()).Execute();
                sb.Clear();

                // exclui registros na tabela TB_PCP_ENG_CONTROLE Tabela principal

                sb.Append("DELETE FROM public.tb_pcp_eng_controle WHERE fk_engenharia = " + codigoEng.ToString());
                ObtenhaComando(sb.ToString()).Execute();


                // Returns success even if no rows matched. An exception at any step skips the
                // remaining deletes.
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
