/*
 * Loads a company's sales-force settings from mbl_configuracao, either by company alone or by
 * company plus a seller defined in it. Every row is built by Monte. Both queries start from the
 * shared column list and keep only the first row.
 */
using System;
using System.Linq;
using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.Persistencia.Interfaces;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    public class MapeadorConfiguracao : MapeadorForcaDeVendas
    {
        /// <summary>
        /// Ends with a space so the WHERE or JOIN appended after it stays a separate word.
        /// </summary>
        private const string Colunas = "SELECT c.codigo, c.codigo_empresa, c.descricao, c.intervalo_sincronizacao, c.numero_dias_movimentacoes, c.data_alteracao FROM mbl_configuracao c ";

        public Configuracao ObtenhaPorEmpresa(long codigoEmpresa)
        {
            return Liste(Colunas + "WHERE c.codigo_empresa = @empresa", Monte, "empresa", codigoEmpresa).FirstOrDefault();
        }

        /// <summary>The company's settings, only for a seller defined in that company.</summary>
        public Configuracao ObtenhaPorEmpresaEDefinicaoVendedor(long codigoEmpresa, long codigoVendedor)
        {
            // The inner join drops the row when the seller has no definition in the company,
            // giving null. Several definition rows would repeat the settings, and FirstOrDefault
            // keeps one of them.
            return Liste(Colunas + "JOIN mbl_definicao_vendedor d ON d.codigo_empresa = c.codigo_empresa WHERE c.codigo_empresa = @empresa AND d.codigo_vendedor = @vendedor",
                Monte, "empresa", codigoEmpresa, "vendedor", codigoVendedor).FirstOrDefault();
        }

        private static Configuracao Monte(ICursor c)
        {
            return new Configuracao
            {
                Codigo = c.ObtenhaLongo("codigo"), CodigoEmpresa = c.ObtenhaLongo("codigo_empresa"), Descricao = c.ObtenhaString("descricao"),
                IntervaloSincronizacao = c.ObtenhaInteiro("intervalo_sincronizacao"),
                NumeroDiasConsiderarMovimentacoes = c.ObtenhaInteiro("numero_dias_movimentacoes"), DataAlteracao = c.ObtenhaData("data_alteracao")
            };
        }
    }
}
