/*
 * Concrete list screens built on FormListaCobranca. Each one fixes a title, a configuration kind,
 * an action label and its columns, maps its records to rows and maps its action to a single
 * controller call. FormListaBoletos is a shared middle layer for the three screens that list
 * generated boletos of the chosen boleto configuration; those three differ only in their action.
 * FormRelatorioRemessa passes null for both the configuration and the action, so it only lists.
 * Each ObterLinha returns values in the same order as the column names given to the base
 * constructor.
 */
using GalraRex.DominioProblema.Consultas;
using GalraRex.DominioProblema.Financeiro;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using System.Collections.Generic;
using System.Linq;

namespace MivoZa.CIH_WinForms.Movimentações
{
    /// <summary>
    /// Geração de boletos dos títulos a receber em aberto, ainda sem boleto, pela configuração.
    /// </summary>
    public class FormGeradorBoletos : FormListaCobranca
    {
        /// <summary>
        /// Five column names here line up with the five values returned by ObterLinha.
        /// </summary>
        public FormGeradorBoletos()
            : base("Geração de Boletos", ETipoCadastro.ConfiguracaoBoleto, "Gerar Boletos", "Documento", "Cliente", "Emissão", "Vencimento", "Valor")
        {
        }

        protected override IEnumerable<object> ObterRegistros()
        {
            // Titles are queried by period alone; the chosen configuration is used only when the
            // boletos are generated.
            return Controlador.ObterTitulosSemBoleto(DataInicial, DataFinal);
        }

        protected override object[] ObterLinha(object registro)
        {
            TituloFinanceiro titulo = (TituloFinanceiro)registro;
            // Dates use the current culture's short date pattern; the client shows as code and
            // name, and the value uses the grouped two-decimal format.
            return new object[] { titulo.NumeroDocumento, titulo.Cliente.Codigo + " - " + titulo.Cliente.Nome, titulo.DataEmissao.ToShortDateString(), titulo.DataVencimento.ToShortDateString(), string.Format("{0:0,0.00}", titulo.Valor) };
        }

        protected override Retorno Executar(List<object> selecionados)
        {
            // For this screen's configuration kind, ObterConfiguracao stores only a
            // ConfiguracaoBoleto or null, which is what the cast expects.
            return Controlador.GerarBoletos((ConfiguracaoBoleto)Configuracao, selecionados.Cast<TituloFinanceiro>().ToList());
        }
    }

    /// <summary>
    /// Lista dos boletos gerados de uma configuração, base das telas de remessa, reimpressão e
    /// registro online.
    /// </summary>
    public abstract class FormListaBoletos : FormListaCobranca
    {
        /// <summary>
        /// The configuration kind is fixed to boleto, so every screen derived from this one needs a
        /// chosen configuration before it can search.
        /// </summary>
        protected FormListaBoletos(string titulo, string acao)
            : base(titulo, ETipoCadastro.ConfiguracaoBoleto, acao, "Documento", "Nosso Número", "Cliente", "Vencimento", "Valor")
        {
        }

        protected override IEnumerable<object> ObterRegistros()
        {
            // The query filters by the chosen configuration's code as well as by the period;
            // Pesquisar calls this only after a configuration is set.
            return Controlador.ObterBoletosGerados(((ConfiguracaoBoleto)Configuracao).Codigo, DataInicial, DataFinal);
        }

        protected override object[] ObterLinha(object registro)
        {
            Boleto boleto = (Boleto)registro;
            // The payer shows as code and corporate name, and the value is the document amount.
            return new object[] { boleto.NumeroDocumento, boleto.NossoNumero, boleto.Pagador.Codigo + " - " + boleto.Pagador.RazaoSocial, boleto.DataVencimento.ToShortDateString(), string.Format("{0:0,0.00}", boleto.ValorDocumento) };
        }
    }

    /// <summary>
    /// Geração do arquivo de remessa dos boletos marcados.
    /// </summary>
    public class FormGeradorRemessa : FormListaBoletos
    {
        public FormGeradorRemessa()
            : base("Geração de Remessa", "Gerar Remessa")
        {
        }

        protected override Retorno Executar(List<object> selecionados)
        {
            // Only the ticked boletos go into the remessa, together with the chosen configuration.
            return Controlador.GerarRemessa((ConfiguracaoBoleto)Configuracao, selecionados.Cast<Boleto>().ToList());
        }
    }

    /// <summary>
    /// Reimpressão dos boletos marcados.
    /// </summary>
    public class FormReimpressaoBoletos : FormListaBoletos
    {
        public FormReimpressaoBoletos()
            : base("Reimpressão de Boletos", "Reimprimir")
        {
        }

        protected override Retorno Executar(List<object> selecionados)
        {
            // The ticked boletos and the chosen configuration are passed to the controller for
            // reprinting.
            return Controlador.ReimprimirBoletos((ConfiguracaoBoleto)Configuracao, selecionados.Cast<Boleto>().ToList());
        }
    }

    /// <summary>
    /// Registro online, no banco, dos boletos marcados.
    /// </summary>
    public class FormGeradorBoletosOnline : FormListaBoletos
    {
        public FormGeradorBoletosOnline()
            : base("Geração de Boletos Online", "Registrar Boletos")
        {
        }

        protected override Retorno Executar(List<object> selecionados)
        {
            // The ticked boletos are sent for online registration under the chosen configuration.
            return Controlador.RegistrarBoletosOnline((ConfiguracaoBoleto)Configuracao, selecionados.Cast<Boleto>().ToList());
        }
    }

    /// <summary>
    /// Relatório das remessas de cobrança geradas no período.
    /// </summary>
    public class FormRelatorioRemessa : FormListaCobranca
    {
        /// <summary>
        /// The null configuration hides the code field and skips its check; the null action hides
        /// the check column and the F2 button.
        /// </summary>
        public FormRelatorioRemessa()
            : base("Relatório de Remessa", null, null, "Data", "Arquivo", "Configuração")
        {
        }

        protected override IEnumerable<object> ObterRegistros()
        {
            // This query uses only the period.
            return Controlador.ObterRemessas(DataInicial, DataFinal);
        }

        protected override object[] ObterLinha(object registro)
        {
            Remessa remessa = (Remessa)registro;
            // The generation time shows to the minute; a remessa with no configuration shows an
            // empty cell.
            return new object[] { remessa.DataGeracao.ToString("dd/MM/yyyy HH:mm"), remessa.NomeArquivo, remessa.ConfiguracaoBoleto == null ? "" : remessa.ConfiguracaoBoleto.Descricao };
        }
    }

    /// <summary>
    /// Geração da remessa de pagamento dos títulos a pagar marcados, sem remessa, que vencem no período.
    /// </summary>
    public class FormGeradorRemessaPagamento : FormListaCobranca
    {
        /// <summary>
        /// ConfiguraçãoPagamento makes ObterConfiguracao take its payment branch, so Configuracao
        /// holds a ConfiguracaoPagamento.
        /// </summary>
        public FormGeradorRemessaPagamento()
            : base("Geração de Remessa Pagamento", ETipoCadastro.ConfiguraçãoPagamento, "Gerar Remessa", "Documento", "Favorecido", "Vencimento", "Valor")
        {
        }

        protected override IEnumerable<object> ObterRegistros()
        {
            // Payments are filtered by due date within the period and limited to those without a
            // remessa, using the text arguments the controller takes.
            return Controlador.ObterPagamentos("Vencimento", DataInicial, DataFinal, "Pagamentos sem Remessa");
        }

        protected override object[] ObterLinha(object registro)
        {
            Pagamento pagamento = (Pagamento)registro;
            // The payee shows as beneficiary code and name; the value is the title amount.
            return new object[] { pagamento.NumeroDocumento, pagamento.CodigoBeneficiario + " - " + pagamento.NomeBeneficiario, pagamento.DataVencimento.ToShortDateString(), string.Format("{0:0,0.00}", pagamento.ValorTitulo) };
        }

        protected override Retorno Executar(List<object> selecionados)
        {
            // The ticked payments become the payment remessa under the chosen payment
            // configuration.
            return Controlador.GerarRemessaPagamento((ConfiguracaoPagamento)Configuracao, selecionados.Cast<Pagamento>().ToList());
        }
    }
}
