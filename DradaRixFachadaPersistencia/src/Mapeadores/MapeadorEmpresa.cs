/*
 * Reads companies from empresas joined with their city, state and country, builds each company
 * column by column, and reads the legacy parameters row or falls back to defaults. The city
 * columns and joins come from MapeadorEndereco's public constants. MapeadorEndereco.ObtenhaCidade
 * reads the company's city from the same cursor.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using LandaTo.Adapter.Enumeradores;
using SabreFramework.Enumeradores;
using SabreFramework.Persistencia.Interfaces;

namespace DradaRix.FachadaPersistencia.Mapeadores
{
    /// <summary>Companies (empresas, with their city) and their legacy parameters (parametros).</summary>
    public class MapeadorEmpresa : MapeadorBase
    {
        /// <summary>
        /// The LEFT JOIN keeps a company whose city code matches no city, and the company's code is
        /// read through the codigoempresa alias.
        /// </summary>
        private const string Selecao = "SELECT em.*, em.codigo AS codigoempresa, " + MapeadorEndereco.ColunasCidade +
                                       " FROM empresas em LEFT JOIN cadastro_cidades c ON c.codigo = em.codigocidade" + MapeadorEndereco.JuncaoCidade;

        public IEmpresa Consultar(long codigo)
        {
            // Null when no company has the code.
            return Liste(Selecao + " WHERE em.codigo = @codigo", c => c.AdicioneParametro("codigo", codigo), ObtenhaEmpresa).FirstOrDefault();
        }

        public IList<IEmpresa> ObtenhaEmpresas()
        {
            // parametros is null because the query has no parameters; every company is returned in
            // code order.
            return Liste(Selecao + " ORDER BY em.codigo", null, ObtenhaEmpresa);
        }

        public void DiminuaUmNumeroNaSequenciaNfse(long codigoEmpresa)
        {
            // The subtraction runs inside the database in one statement, so the current value is
            // never read here.
            Execute("UPDATE empresas SET numero_nfse = numero_nfse - 1 WHERE codigo = @codigo", c => c.AdicioneParametro("codigo", codigoEmpresa));
        }

        /// <summary>The company's legacy parameters; the defaults (2 decimal places, no negative stock) where it has none.</summary>
        public IParametroLegado ObtenhaParametroLegado(long codigoEmpresa)
        {
            // Only the first row for the company is used. With none, each of the three decimal
            // counts becomes 2 and BaixaEstoqueNegativo keeps its default of false.
            return Liste("SELECT * FROM parametros WHERE codigo_empresa = @codigo", c => c.AdicioneParametro("codigo", codigoEmpresa), cursor => new ParametroLegado
            {
                CasasDecimaisEstoque = cursor.ObtenhaInteiro("casas_decimais_estoque"),
                CasasDecimaisCusto = cursor.ObtenhaInteiro("casas_decimais_custo"),
                CasasDecimaisVenda = cursor.ObtenhaInteiro("casas_decimais_venda"),
                BaixaEstoqueNegativo = cursor.ObtenhaBoleano("baixa_estoque_negativo")
            }).FirstOrDefault() ?? new ParametroLegado { CasasDecimaisEstoque = 2, CasasDecimaisCusto = 2, CasasDecimaisVenda = 2 };
        }

        private static IEmpresa ObtenhaEmpresa(ICursor cursor)
        {
            // Each property is read from one column of empresas; e.g. the CNPJ comes from the cgc
            // column.
            var empresa = CriadorConceitosEmpresa.CrieEmpresa();
            empresa.Codigo = cursor.ObtenhaLongo("codigoempresa");
            empresa.Nome = cursor.ObtenhaString("nome");
            empresa.NomeFantasia = cursor.ObtenhaString("fantasia");
            empresa.Endereco = cursor.ObtenhaString("endereco");
            empresa.NumeroEndereco = cursor.ObtenhaString("numero");
            empresa.Complemento = cursor.ObtenhaString("complemento");
            empresa.Bairro = cursor.ObtenhaString("bairro");
            // The city, with its state and country, is built from the joined columns of the same
            // row.
            empresa.Cidade = MapeadorEndereco.ObtenhaCidade(cursor);
            empresa.UF = cursor.ObtenhaString("uf");
            empresa.Cep = cursor.ObtenhaString("cep");
            empresa.Telefone = cursor.ObtenhaString("telefone");
            empresa.Fax = cursor.ObtenhaString("fax");
            empresa.Email = cursor.ObtenhaString("email");
            empresa.Contato = cursor.ObtenhaString("contato");
            empresa.Cnpj = cursor.ObtenhaString("cgc");
            empresa.InscricaoEstadual = cursor.ObtenhaString("inscricao_estadual");
            empresa.InscricaoMunicipal = cursor.ObtenhaString("inscricao_municipal");
            empresa.CodigoCnae = cursor.ObtenhaString("cnae");
            // Both values are stored as small integers and turned back into enumeration items by
            // ObtenhaItem.
            empresa.IncidenciaTributaria = EnumeradorAbstrato<EIncidenciaTributaria>.ObtenhaItem(cursor.ObtenhaShort("incidencia_tributaria"));
            empresa.RegimeEspecialTributacao = EnumeradorAbstrato<ERegimeEspecialTributacao>.ObtenhaItem(cursor.ObtenhaShort("regime_especial_tributacao"));
            empresa.NumeroNotaFiscalServico = cursor.ObtenhaLongo("numero_nfse");
            empresa.SerieNotaFiscalServico = cursor.ObtenhaString("serie_nfse");
            empresa.Logomarca = cursor.ObtenhaString("logomarca");
            empresa.Versao = cursor.ObtenhaString("versao");
            return empresa;
        }
    }
}
