/*
 * Saves and loads the checks attached to an engineering machine, mirroring the work-station check
 * mapper but using the tb_pcp_eng_maquina_tb_pcp_eng_controle link table. Criar inserts a
 * tb_pcp_eng_controle row stamped with the constructor's engineering code and swaps the object's
 * Codigo for the new key. It then inserts the machine link unless VerificarSeExisteVinculo already
 * finds it. MapeadorEngProdMaquina calls VerificarSeExisteVinculo and Criar when saving a machine,
 * and ObterListaDeControlesMaquina while loading one.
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
    public class MapeadorEngProdMaquinaControle : MapeadorCRUD<IControle>
    {
        /// <summary>
        /// Written to fk_engenharia on each inserted check. It is 0 when the mapper is built only
        /// for reading, as MapeadorEngProdMaquina does.
        /// </summary>
        private long CodigoEngenharia { get; set; }
        public MapeadorEngProdMaquinaControle(long codigoEng)
        {
            Tabela = "tb_pcp_eng_controle";
            this.CampoIdentificador = "pk_id";
            CodigoEngenharia = codigoEng;
        }

        /// <summary>
        /// Needs objeto.Codigo as the catalog check key and CodigoDeVinculo as the
        /// engineering-machine key. When the check row fails, no link is tried and the failure
        /// message is returned with a prefix. On success the link step's Retorno is returned with
        /// CodigoRegistro set to the new check key.
        /// </summary>
        public override Retorno Criar(IControle objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder camposAInserir = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            camposAInserir.AppendLine("tipo_checagem, exigido, validar_checagem, ponto_checagem, fk_controle, fk_engenharia ");

            // Uses the same encoding that PreencherDominioProblema reads back: enums as their
            // integers, flags as 1 or 0.
            valores.AppendLine((int)objeto.eTipoChecagem + ", ");
            valores.AppendLine((objeto.Exigido ? "1" : "0") + ", ");
            valores.AppendLine((objeto.ValidarChecagem ? "1" : "0") + ", ");
            valores.AppendLine((int)objeto.ePontoChecagem + ", ");
            valores.AppendLine(objeto.Codigo + ", ");
            valores.AppendLine(CodigoEngenharia + "");

            try
            {
                resultado = CriarRegistro(camposAInserir.ToString(), valores.ToString());
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível salvar o controle! Motivo: " + resultado.Mensagem;
                else
                {
                    resultado.Mensagem = "Controle Salvo!";
                    // Codigo now holds the engineering-check key rather than the catalog key, and
                    // that is what the link row stores in engcontrolepk_id.
                    objeto.Codigo = resultado.CodigoRegistro;
                    resultado = ManterVinculoEngenhariaMaquinaControle(objeto);
                    resultado.CodigoRegistro = objeto.Codigo;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }

        /// <summary>
        /// Writes the (engineering machine, engineering check) pair only if it is not already
        /// present; an existing pair returns success without writing. A positive affected-row count
        /// counts as success.
        /// </summary>
        private Retorno ManterVinculoEngenhariaMaquinaControle(IControle objeto)
        {
            if (!VerificarSeExisteVinculo(objeto))
            {
                StringBuilder query = new StringBuilder();
                Retorno resultado = new Retorno();
                query.Append("INSERT INTO tb_pcp_eng_maquina_tb_pcp_eng_controle (engmaquinapk_id, engcontrolepk_id) ");
                query.Append("VALUES (");
                query.Append(objeto.CodigoDeVinculo + ", ");
                query.Append(objeto.Codigo + ")");

                try
                {
                    int r = ObtenhaComando(query.ToString()).Execute();
                    resultado = new Retorno(r > 0);

                    if (!resultado.Status)
                        resultado.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resultado.Mensagem;
                    else
                    {
                        resultado.Mensagem = "Cadastro salvo!";
                        objeto.CodigoNoMovimento = resultado.CodigoRegistro; ;
                    }

                    return resultado;
                }
                catch (Exception ex)
                {
                    resultado.Mensagem = ex.Message;
                    resultado.Status = false;
                    return resultado;
                }
            }

            return new Retorno(true);
        }

        /// <summary>
        /// Compares both link columns together: CodigoNoMovimento against engcontrolepk_id and
        /// CodigoDeVinculo against engmaquinapk_id. Any row makes the result true.
        /// </summary>
        public bool VerificarSeExisteVinculo(IControle objeto)
        {
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT * FROM tb_pcp_eng_maquina_tb_pcp_eng_controle ");
            query.Append("WHERE (engcontrolepk_id, engmaquinapk_id) = (" + objeto.CodigoNoMovimento + "," + objeto.CodigoDeVinculo + ")");

            ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Filters on the engineering-machine key only, with no engineering filter, so the result
        /// is every check linked to that machine row. Inner joins drop checks lacking a type or
        /// technical owner, and no match gives an empty list.
        /// </summary>
        public List<IControle> ObterListaDeControlesMaquina(long codigoMaquina)
        {
            List<IControle> controles = new List<IControle>();
            StringBuilder query = new StringBuilder();

            query.Append(" SELECT (tpcet.engmaquinapk_id) AS codigo_vinculo, (tpc.pk_id) as codigo_controle, ");
            query.Append(" (tec.pk_id) as codigo_movimento, tpc.fk_tipocontrole,(tptc.nome) AS tipo_controle, ");
            query.Append(" tpc.fk_responsaveltecnico, tpc.nome, ");
            query.Append(" tpc.tipo_informacao, tpc.tipo_checagem, tpc.exigido, ");
            query.Append(" tpc.validar_checagem, tpc.ponto_checagem, ");
            query.Append(" (tprt.nome) AS nome_responsavel, (tprt.registro) AS registro_responsavel, ");
            query.Append(" (tprt.assinatura) AS assinatura_responsavel ");
            query.Append(" FROM tb_pcp_controle tpc ");
            query.Append(" INNER JOIN tb_pcp_eng_controle tec ON tpc.pk_id = tec.fk_controle ");
            query.Append(" INNER JOIN tb_pcp_eng_maquina_tb_pcp_eng_controle tpcet ON tpcet.engcontrolepk_id = tec.pk_id ");
            query.Append(" INNER JOIN tb_pcp_tipo_controle tptc ON tpc.fk_tipocontrole = tptc.pk_id ");
            query.Append(" INNER JOIN tb_pcp_responsavel_tecnico tprt ON tprt.pk_id = tpc.fk_responsaveltecnico");
            query.Append(" WHERE engmaquinapk_id = " + codigoMaquina);

            ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                controles.Add(PreencherDominioProblema(cursor));

            return controles;
        }

        protected override IControle PreencherDominioProblema(ICursor cursor)
        {
            // Only a stored 1 gives true for Exigido and ValidarChecagem. CodigoDeVinculo is the
            // engineering-machine key and CodigoNoMovimento the engineering-check key, matching
            // what VerificarSeExisteVinculo expects.
            return new Controle
            {
                Codigo = cursor.ObtenhaLongo("codigo_controle"),
                CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento"),
                Nome = cursor.ObtenhaString("nome"),
                Tipo = new TipoControle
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
        /// Always throws NotSupportedException, so this mapper only inserts and reads checks.
        /// </summary>
        public override Retorno Editar(IControle objeto)
        {
            throw new NotSupportedException();
        }
    }

}
