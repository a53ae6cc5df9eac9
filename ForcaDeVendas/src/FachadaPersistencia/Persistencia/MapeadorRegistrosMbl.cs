/*
 * Writes device-sent clients, no-sale reasons, visit schedules and movement lines into the mbl_
 * middleware tables, and reads a seller's visit schedule back. Each Insira builds one
 * parameterized INSERT through the base Execute. Each stores the entity's Codigo in codigo_mobile
 * and its integration situation through Situacao. The Insira overloads take a single item and open
 * no transaction of their own. One can therefore be given to InsiraTodos as the per-item action,
 * so a whole batch commits or rolls back together.
 */
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Enumeradores;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    /// <summary>What the devices send, kept in the middleware tables until the ERP takes it.</summary>
    public class MapeadorRegistrosMbl : MapeadorForcaDeVendas
    {
        /// <summary>
        /// Turns the integration situation into its Id for the situacao_integracao column; an
        /// entity without a situation passes null instead of failing on .Id.
        /// </summary>
        private static object Situacao(ESituacaoIntegracao situacao)
        {
            return situacao == null ? null : situacao.Id;
        }

        public void Insira(ClienteMbl c)
        {
            // Parameter names are written without the @ used in the SQL, and the list must stay in
            // name, value pairs because the base reads them two at a time.
            Execute("INSERT INTO mbl_cliente (codigo_mobile, codigo_vendedor, razao_social, cpf_cnpj, telefone, email, endereco, cidade, uf, situacao_integracao) " +
                    "VALUES (@mobile, @vendedor, @razao, @cpf, @telefone, @email, @endereco, @cidade, @uf, @situacao)",
                "mobile", c.Codigo, "vendedor", c.CodigoVendedor, "razao", c.RazaoSocial, "cpf", c.CpfCnpj, "telefone", c.Telefone, "email", c.Email,
                "endereco", c.Endereco, "cidade", c.Cidade, "uf", c.Uf, "situacao", Situacao(c.SituacaoIntegracao));
        }

        public void Insira(MotivoNaoVendaCliente m)
        {
            Execute("INSERT INTO mbl_motivo_nao_venda_cliente (codigo_mobile, codigo_cliente, codigo_vendedor, codigo_motivo, data, observacao, situacao_integracao) " +
                    "VALUES (@mobile, @cliente, @vendedor, @motivo, @data, @observacao, @situacao)",
                "mobile", m.Codigo, "cliente", m.CodigoCliente, "vendedor", m.CodigoVendedor, "motivo", m.CodigoMotivo, "data", m.Data,
                "observacao", m.Observacao, "situacao", Situacao(m.SituacaoIntegracao));
        }

        public void Insira(AgendaVisita a)
        {
            Execute("INSERT INTO mbl_agenda_visita (codigo_mobile, codigo_cliente, codigo_vendedor, data_visita, observacao, situacao_integracao) " +
                    "VALUES (@mobile, @cliente, @vendedor, @data, @observacao, @situacao)",
                "mobile", a.Codigo, "cliente", a.CodigoCliente, "vendedor", a.CodigoVendedor, "data", a.DataVisita, "observacao", a.Observacao,
                "situacao", Situacao(a.SituacaoIntegracao));
        }

        public void Insira(MovimentacaoMbl m)
        {
            Execute("INSERT INTO mbl_movimentacao (codigo_mobile, numero_pedido, codigo_cliente, codigo_vendedor, data, codigo_produto, quantidade, valor_unitario, situacao_integracao) " +
                    "VALUES (@mobile, @pedido, @cliente, @vendedor, @data, @produto, @quantidade, @valor, @situacao)",
                "mobile", m.Codigo, "pedido", m.NumeroPedido, "cliente", m.CodigoCliente, "vendedor", m.CodigoVendedor, "data", m.Data,
                "produto", m.CodigoProduto, "quantidade", m.Quantidade, "valor", m.ValorUnitario, "situacao", Situacao(m.SituacaoIntegracao));
        }

        public List<AgendaVisita> ObtenhaAgendaVisitasPorVendedor(long codigoVendedor)
        {
            // Codigo of each result comes from the table's codigo column, while Insira writes the
            // entity's Codigo into codigo_mobile, so a listed visit carries the middleware key,
            // not the device one. Rows come in whatever order the database returns.
            return Liste("SELECT codigo, codigo_cliente, codigo_vendedor, data_visita, observacao FROM mbl_agenda_visita WHERE codigo_vendedor = @vendedor",
                c => new AgendaVisita
                {
                    Codigo = c.ObtenhaLongo("codigo"), CodigoCliente = c.ObtenhaLongo("codigo_cliente"), CodigoVendedor = c.ObtenhaLongo("codigo_vendedor"),
                    DataVisita = c.ObtenhaData("data_visita"), Observacao = c.ObtenhaString("observacao")
                }, "vendedor", codigoVendedor);
        }
    }
}
