/*
 * Builds, from the one Linhas row for each component type, both the SQL that finds the engineering
 * lines holding a component and the UPDATE that replaces it. ObterItensParaAlteracao returns one
 * DtoAlteracaoEngenharia per line. A caller edits CodigoComponene and the quantity, or the time
 * and cost, then hands the list to AlterarItensEngenharia, which writes every line in one
 * transaction. Both methods index Linhas by component type, so the SELECT and the UPDATE share the
 * column positions of each array.
 */
using System;
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using ZennoVio.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Bulk engineering change: lists the engineering lines that use one component (work centre,
    /// workstation, machine, raw material, intermediate product or scrap) and swaps that component,
    /// with the line's quantity, time and cost, on the lines given.
    /// </summary>
    public class MapeadorAlteracaoEngProd : MapeadorAbstrato
    {
        /// <summary>Per component type: line table, component column, join to the engineering, component name/unit and the quantity, time and cost columns.</summary>
        private static readonly Dictionary<ETipoComponente, string[]> Linhas = new Dictionary<ETipoComponente, string[]>
        {
            { ETipoComponente.CentroTrabalho, new[] { "tb_pcp_eng_centro_trabalho", "fk_centrotrabalho", "l.fk_engenharia",
                "INNER JOIN tb_pcp_centro_trabalho c ON c.pk_id = l.fk_centrotrabalho", "c.nome", "''", null, "tempo_producao", "custo_operacao" } },
            { ETipoComponente.EstacaoTrabalho, new[] { "tb_pcp_eng_estacao_trabalho", "fk_estacaotrabalho", "ect.fk_engenharia",
                "INNER JOIN tb_pcp_estacao_trabalho c ON c.pk_id = l.fk_estacaotrabalho", "c.nome", "''", null, "tempo_producao", "custo" } },
            { ETipoComponente.Maquina, new[] { "tb_pcp_eng_maquina", "fk_maquina", "ect.fk_engenharia",
                "INNER JOIN tb_pcp_maquina c ON c.pk_id = l.fk_maquina", "c.nome", "''", null, "tempo_producao", "custo_producao" } },
            { ETipoComponente.MateriaPrima, new[] { "tb_pcp_eng_materia_prima", "fk_materiaprima", "ect.fk_engenharia",
                "INNER JOIN produto c ON c.codigo = l.fk_materiaprima LEFT JOIN cadastro_unidades u ON u.codigo = l.fk_unidade", "c.descricao", "u.unidade", "quantidade", null, null } },
            { ETipoComponente.ProdutoIntermediario, new[] { "tb_pcp_eng_produto_intermediario", "fk_produtoacabado", "ect.fk_engenharia",
                "INNER JOIN produto c ON c.codigo = l.fk_produtoacabado LEFT JOIN cadastro_unidades u ON u.codigo = l.fk_unidade", "c.descricao", "u.unidade", "quantidade", null, null } },
            { ETipoComponente.Refugo, new[] { "tb_pcp_eng_refugo", "fk_refugo", "ect.fk_engenharia",
                "INNER JOIN produto c ON c.codigo = l.fk_refugo LEFT JOIN cadastro_unidades u ON u.codigo = c.codigo_unidade", "c.descricao", "u.unidade", "quantidade", null, null } },
        };

        /// <summary>
        /// Lists the lines of type eTipo whose component column, cast to text, equals
        /// codigoComponente, sorted by engineering and then by line; a code that matches nothing
        /// gives an empty list.
        /// </summary>
        public List<DtoAlteracaoEngenharia> ObterItensParaAlteracao(ETipoComponente eTipo, string codigoComponente)
        {
            var lista = new List<DtoAlteracaoEngenharia>();
            // If a component type is missing from Linhas, the indexer throws KeyNotFoundException,
            // and nothing here catches it.
            var l = Linhas[eTipo];
            // A null slot becomes a constant column, so every type yields the same columns. For
            // MateriaPrima, quantidade comes from l.quantidade, tempo is '' and custo is 0. For
            // CentroTrabalho, quantidade is 0 and tempo and custo come from tempo_producao and
            // custo_operacao. When l[2] starts with ect., the line reaches its engineering through
            // tb_pcp_eng_centro_trabalho, joined on l.fk_centrotrabalho.
            var sql = "SELECT l.pk_id, e.pk_id AS codigo_engenharia, p.descricao AS nome_pa, CAST(l." + l[1] + " AS varchar) AS codigo_componente, " +
                      l[4] + " AS nome_componente, " + l[5] + " AS unidade, " + (l[6] == null ? "0" : "l." + l[6]) + " AS quantidade, " +
                      (l[7] == null ? "''" : "l." + l[7]) + " AS tempo, " + (l[8] == null ? "0" : "l." + l[8]) + " AS custo " +
                      "FROM " + l[0] + " l " +
                      (l[2].StartsWith("ect.") ? "INNER JOIN tb_pcp_eng_centro_trabalho ect ON ect.pk_id = l.fk_centrotrabalho " : "") +
                      "INNER JOIN tb_pcp_engenharia_produto e ON e.pk_id = " + l[2] + " INNER JOIN produto p ON p.codigo = e.fk_produtoacabado " +
                      l[3] + " WHERE CAST(l." + l[1] + " AS varchar) = @componente ORDER BY e.pk_id, l.pk_id";
            // The column is cast to varchar so that the same text parameter matches both numeric
            // keys and product codes.
            var cursor = ObtenhaComando(sql).AdicioneParametro("componente", codigoComponente).ObtenhaCursor();
            // CodigoComponene and CodigoCompCad both get the code as read; AlterarItensEngenharia
            // reads only CodigoComponene.
            while (cursor.Proximo())
                lista.Add(new DtoAlteracaoEngenharia
                {
                    TipoComponente = eTipo,
                    CodigoComponene = cursor.ObtenhaString("codigo_componente"),
                    CodigoCompCad = cursor.ObtenhaString("codigo_componente"),
                    NomePA = cursor.ObtenhaString("nome_pa"),
                    CodigoDaEngenharia = cursor.ObtenhaLongo("codigo_engenharia"),
                    CodigoCompNaEng = cursor.ObtenhaLongo("pk_id"),
                    NomeComponente = cursor.ObtenhaString("nome_componente"),
                    Unidade = cursor.ObtenhaString("unidade"),
                    Quantidade = cursor.ObtenhaDecimal("quantidade"),
                    Tempo = cursor.ObtenhaString("tempo"),
                    Custo = cursor.ObtenhaDecimal("custo")
                });
            return lista;
        }

        /// <summary>Writes each line's new component (CodigoComponene) and its quantity or time and cost; all lines or none.</summary>
        public Retorno AlterarItensEngenharia(List<DtoAlteracaoEngenharia> dtos)
        {
            try
            {
                // Every UPDATE runs inside the transaction opened here, so a failure at any line
                // undoes the lines already written.
                InicieTransacao();
                // An empty list commits nothing and still returns success.
                foreach (var dto in dtos)
                {
                    var l = Linhas[dto.TipoComponente];
                    // Work centre, workstation and machine keys are sent as long, while product
                    // keys stay text. For the first three, a code that isn't numeric makes
                    // long.Parse throw, and the catch turns that into a rollback.
                    var numerico = l[1] != "fk_materiaprima" && l[1] != "fk_produtoacabado" && l[1] != "fk_refugo";
                    // Product types set the quantity and the other types set time and cost. For
                    // Maquina the command is UPDATE tb_pcp_eng_maquina SET fk_maquina =
                    // @componente, tempo_producao = @tempo, custo_producao = @custo WHERE pk_id =
                    // @linha.
                    var comando = ObtenhaComando("UPDATE " + l[0] + " SET " + l[1] + " = @componente" +
                                                 (l[6] != null ? ", " + l[6] + " = @quantidade" : ", " + l[7] + " = @tempo, " + l[8] + " = @custo") +
                                                 " WHERE pk_id = @linha");
                    comando.AdicioneParametro("componente", numerico ? (object)long.Parse(dto.CodigoComponene) : dto.CodigoComponene)
                           .AdicioneParametro("linha", dto.CodigoCompNaEng);
                    if (l[6] != null)
                        comando.AdicioneParametro("quantidade", dto.Quantidade);
                    else
                        comando.AdicioneParametro("tempo", dto.Tempo).AdicioneParametro("custo", dto.Custo);
                    // Zero affected rows means no line has that id; the whole batch is rolled
                    // back, and the message names the line and its engineering.
                    if (comando.Execute() == 0)
                    {
                        RejeiteTransacao();
                        return new Retorno(false, "Item " + dto.CodigoCompNaEng + " da engenharia " + dto.CodigoDaEngenharia + " não encontrado!");
                    }
                }
                AceiteTransacao();
                return new Retorno(true, "Engenharias alteradas!");
            }
            catch (Exception ex)
            {
                RejeiteTransacao();
                // The exception's message is returned in a failed Retorno instead of being thrown.
                return new Retorno(false, ex.Message);
            }
        }
    }
}
