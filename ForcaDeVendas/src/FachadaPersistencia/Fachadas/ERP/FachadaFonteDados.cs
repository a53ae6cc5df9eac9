/*
 * Hands the devices the ERP's data by delegating to one MapeadorFonteDados per facade instance;
 * the seller lists instead use a new MapeadorVendedor on each call. Most methods pass straight
 * through and return the mapper's list as it comes. Date strings go on as they are, and the mapper
 * reads them as "since" bounds. Beyond passing through, the only work done here is unpacking the
 * query objects, turning a null stock query into a request for every product, and clearing the
 * credentials in ObtenhaVendedores.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.DTO;
using ForcaDeVendas.DominioProblema.DTO.TituloReceber;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.FachadaPersistencia.Persistencia;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas.ERP
{
    /// <summary>The ERP's data for the devices: what the seller works with and its clients' history.</summary>
    public class FachadaFonteDados
    {
        /// <summary>
        /// One mapper per facade instance, used by every method except the two seller lists.
        /// </summary>
        private readonly MapeadorFonteDados mapeador = new MapeadorFonteDados();

        public List<DTOCodigoDescricao> ObtenhaCidades() { return mapeador.ObtenhaCidades(); }
        public List<DTOCodigoDescricao> ObtenhaUnidades() { return mapeador.ObtenhaUnidades(); }
        public List<DTOCodigoDescricao> ObtenhaTransportadoras() { return mapeador.ObtenhaTransportadoras(); }
        public List<DTOCodigoDescricao> ObtenhaCondicaoPagamentoPorVendedor(long codigoVendedor) { return mapeador.ObtenhaCondicoesPagamento(); }
        public List<DTOCodigoDescricao> ObtenhaEnderecosEstoque(long codigoVendedor) { return mapeador.ObtenhaEnderecosEstoque(); }
        /// <summary>
        /// dataSincronismo is the device's last synchronisation as text; the mapper parses it, and
        /// an unreadable value brings every group.
        /// </summary>
        public List<DTOCodigoDescricao> ObtenhaGruposCliente(string dataSincronismo) { return mapeador.ObtenhaGruposCliente(dataSincronismo); }
        public List<DTOCodigoDescricao> ObtenhaListasPrecoPorVendedor(long codigoVendedor) { return mapeador.ObtenhaListasPrecoPorVendedor(codigoVendedor); }
        public List<DTOValorProduto> ObtenhaPrecoDasListasPorVendedor(long codigoVendedor) { return mapeador.ObtenhaPrecoDasListasPorVendedor(codigoVendedor); }
        public List<DTOValorProduto> ObtenhaPrecosCliente(long codigoVendedor) { return mapeador.ObtenhaPrecosCliente(codigoVendedor); }
        public List<DTOValorProduto> ObtenhaLotes(long codigoVendedor) { return mapeador.ObtenhaLotes(); }
        public List<DTOValorProduto> ObtenhaSaldoEnderecosEstoque(long codigoVendedor) { return mapeador.ObtenhaSaldoEnderecosEstoque(); }
        public List<DTOValorProduto> ObtenhaCodigoBarrasProdutoPorVendedor(long codigoVendedor) { return mapeador.ObtenhaCodigoBarras(); }
        public List<DTOValorProduto> ObtenhaUnidadeSecundaria(long codigoVendedor) { return mapeador.ObtenhaUnidadesSecundarias(); }
        public List<DTOProduto> ObtenhaProdutosPorVendedor(long codigoVendedor) { return mapeador.ObtenhaProdutos(); }
        public List<DTOLigacaoListaPreco> ObtenhaLigacaoListaPreco(long codigoVendedor) { return mapeador.ObtenhaLigacaoListaPreco(codigoVendedor); }
        public List<DTOTituloReceber> ObtenhaTitulosReceber(long codigoVendedor) { return mapeador.ObtenhaTitulosReceber(codigoVendedor); }

        /// <summary>
        /// Only active clients of this seller changed at or after dataSincronismo come back; an
        /// unreadable date returns all of them.
        /// </summary>
        public List<DTOCliente> ObtenhaTodosClientesPorVendedor(long codigoVendedor, string dataSincronismo)
        {
            return mapeador.ObtenhaClientesPorVendedor(codigoVendedor, dataSincronismo);
        }

        /// <summary>
        /// The seller's invoices issued at or after dataSincronismo, oldest first; an unreadable
        /// date brings the whole history.
        /// </summary>
        public List<DTOMovimentacao> ObtenhaHistoricoMovimentacoes(long codigoVendedor, string dataSincronismo)
        {
            return mapeador.ObtenhaHistoricoMovimentacoes(codigoVendedor, dataSincronismo);
        }

        /// <summary>The company's sellers this seller sees, without their login.</summary>
        public List<Vendedor> ObtenhaVendedores(long codigoEmpresa, long codigoVendedor)
        {
            var vendedores = new MapeadorVendedor().ObtenhaVendedores(codigoEmpresa, codigoVendedor);
            // Login and Senha are cleared only on the returned objects, in memory; ObtenhaUsuarios
            // runs the same query and keeps both fields.
            vendedores.ForEach(v => { v.Login = null; v.Senha = null; });
            return vendedores;
        }

        /// <summary>The same sellers with their login, so the device can check who signs in.</summary>
        public List<Vendedor> ObtenhaUsuarios(long codigoEmpresa, long codigoVendedor)
        {
            return new MapeadorVendedor().ObtenhaVendedores(codigoEmpresa, codigoVendedor);
        }

        public List<DTOProdutoEstoque> ObtenhaProdutoComEstoqueAtualizado(DTOProdutoEstoque consulta)
        {
            // A null query object is bound as an empty product code, which the mapper reads as
            // every active product.
            return mapeador.ObtenhaProdutoComEstoque(consulta == null ? null : consulta.CodigoProduto);
        }

        public DTODadosUltimaCompra ObtenhaDadosUltimaCompra(DTOConsultaDadosUltimaCompra consulta)
        {
            // Only the client and product codes of the query are used.
            return mapeador.ObtenhaDadosUltimaCompra(consulta.CodigoCliente, consulta.CodigoProduto);
        }
    }
}
