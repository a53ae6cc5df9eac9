/*
 * Quick search over the collection registrations: it answers the base automation consultation with
 * pairs of code and display text from FachadaConsultaCadastrosCobranca. ObterRegistros chooses the
 * facade query by TipoCadastro, sets the field the typed text is matched against, and hands any
 * other type back to the base class.
 */
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.FachadaPersistencia.Fachadas;
using System.Collections.Generic;
using System.Linq;

namespace MivoZa.CIH_WinForms.Consultas
{
    /// <summary>
    /// Consulta rápida dos cadastros da cobrança (bancos, beneficiários, contas correntes,
    /// configurações de boleto e de pagamento, notificações); lista todos ao abrir.
    /// </summary>
    public class FormConsultaCadastrosCobranca : FormConsultaCadastrosAutomacao
    {
        public FormConsultaCadastrosCobranca(ETipoCadastro tipoCadastro)
            : base(tipoCadastro, true)
        {
        }

        protected override List<KeyValuePair<long, string>> ObterRegistros(string texto)
        {
            // A new facade is created on each search.
            FachadaConsultaCadastrosCobranca fachada = new FachadaConsultaCadastrosCobranca();
            // The typed text is matched against the descricao field by default; banks and
            // beneficiaries switch to nome below.
            ConsultaCadastros consulta = new ConsultaCadastros { Campo = "descricao", Valor = texto };
            switch (TipoCadastro)
            {
                case ETipoCadastro.Banco:
                    consulta.Campo = "nome";
                    return fachada.ObterBancos(consulta).Registros.Select(r => Par(r.Codigo, r.Nome)).ToList();
                case ETipoCadastro.Beneficiario:
                    consulta.Campo = "nome";
                    return fachada.ObterBeneficiarios(consulta).Registros.Select(r => Par(r.Codigo, r.Nome)).ToList();
                case ETipoCadastro.ContaCorrente:
                    return fachada.ObterContasCorrente(consulta).Registros.Select(r => Par(r.Codigo, r.Descricao)).ToList();
                case ETipoCadastro.ConfiguracaoBoleto:
                    return fachada.ObterConfiguracoesBoleto(consulta).Registros.Select(r => Par(r.Codigo, r.Descricao)).ToList();
                case ETipoCadastro.ConfiguraçãoPagamento:
                    return fachada.ObterConfiguracaoPagamento(consulta).Registros.Select(r => Par(r.Codigo, r.Descricao)).ToList();
                case ETipoCadastro.NotificacaoCobranca:
                    return fachada.ObterNotificacaoCobranca(consulta).Registros.Select(r => Par(r.Codigo, r.Descricao)).ToList();
                // Types not listed here are answered by the base class.
                default:
                    return base.ObterRegistros(texto);
            }
        }

        /// <summary>
        /// Builds one result pair of a record's code and the text to show for it.
        /// </summary>
        private static KeyValuePair<long, string> Par(long codigo, string descricao)
        {
            return new KeyValuePair<long, string>(codigo, descricao);
        }
    }
}
