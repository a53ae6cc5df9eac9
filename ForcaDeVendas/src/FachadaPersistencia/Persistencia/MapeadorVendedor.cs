/*
 * Reads sellers by joining ERP employees to their middleware definition, so an active employee
 * flagged as seller but without an mbl_definicao_vendedor row is never returned. Each query
 * appends its own conditions to Colunas and maps rows with Monte.
 */
using System.Collections.Generic;
using System.Linq;
using ForcaDeVendas.DominioProblema.Entidades;
using SabreFramework.Persistencia.Interfaces;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    /// <summary>Sellers: ERP employees marked as sellers, with their definition (login) in the middleware.</summary>
    public class MapeadorVendedor : MapeadorForcaDeVendas
    {
        /// <summary>
        /// The trailing space lets each caller append "AND ..." directly.
        /// </summary>
        private const string Colunas = "SELECT f.codigo, f.nome, f.codigo_supervisor, d.codigo_empresa, d.login, d.senha FROM funcionario f " +
                                       "JOIN mbl_definicao_vendedor d ON d.codigo_vendedor = f.codigo WHERE f.vendedor = 1 AND f.inativo = 0 ";

        public Vendedor Localize(long codigo)
        {
            // FirstOrDefault gives null when no active seller has this code.
            return Liste(Colunas + "AND f.codigo = @codigo", Monte, "codigo", codigo).FirstOrDefault();
        }

        /// <summary>The sellers under the same supervisor as this one.</summary>
        public List<Vendedor> ObtenhaEquipe(long codigo)
        {
            // The subquery reads funcionario without the seller and active filters. If the
            // seller's codigo_supervisor is NULL, the comparison matches no row and the list is
            // empty. The seller itself is included when it passes the filters.
            return Liste(Colunas + "AND f.codigo_supervisor = (SELECT codigo_supervisor FROM funcionario WHERE codigo = @codigo) ORDER BY f.codigo", Monte, "codigo", codigo);
        }

        /// <summary>The company's sellers that this seller may see: itself and those it supervises.</summary>
        public List<Vendedor> ObtenhaVendedores(long codigoEmpresa, long codigo)
        {
            // Only direct subordinates are returned, one level down.
            return Liste(Colunas + "AND d.codigo_empresa = @empresa AND (f.codigo = @codigo OR f.codigo_supervisor = @codigo) ORDER BY f.codigo",
                Monte, "empresa", codigoEmpresa, "codigo", codigo);
        }

        private static Vendedor Monte(ICursor c)
        {
            return new Vendedor
            {
                Codigo = c.ObtenhaLongo("codigo"), Nome = c.ObtenhaString("nome"), CodigoSupervisor = c.ObtenhaLongo("codigo_supervisor"),
                CodigoEmpresa = c.ObtenhaLongo("codigo_empresa"), Login = c.ObtenhaString("login"), Senha = c.ObtenhaString("senha")
            };
        }
    }
}
