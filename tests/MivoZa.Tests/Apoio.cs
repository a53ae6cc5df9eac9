using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Movimentações;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using MivoZa.FachadaPersistencia.Fachadas;
using SabreFramework.Persistencia.ConexaoBancoDados;

namespace MivoZa.Tests
{
    /// <summary>
    /// What the MivoZa tests share: the registers a test needs (made through their controllers),
    /// plain SQL on the test database, and driving a screen (its fields, buttons and keys, answering
    /// the boxes it opens).
    /// </summary>
    public static class Apoio
    {
        private class MapeadorAuxiliar : MapeadorAbstrato
        {
        }

        private static ConsultaCadastros Filtro(string campo, string valor)
        {
            return new ConsultaCadastros { Campo = campo, Valor = valor };
        }

        /// <summary>The single value of the SQL (parameters @p0, @p1… in order).</summary>
        public static object Valor(string sql, params object[] parametros)
        {
            using (var comando = new MapeadorAuxiliar().ObtenhaComando(sql))
            {
                for (int i = 0; i < parametros.Length; i++)
                    comando.AdicioneParametro("p" + i, parametros[i]);
                return comando.ObtenhaValorUnico();
            }
        }

        public static Banco CriarBanco(string sufixo, int codigoBanco)
        {
            Assert(new ControladorCadBanco().Criar(new Banco { CodigoBanco = codigoBanco, Nome = "BANCO " + sufixo }).Status);
            return new FachadaConsultaCadastrosCobranca().ObterBancos(Filtro("nome", "BANCO " + sufixo)).Registros.Single();
        }

        public static ContaCorrente CriarConta(string sufixo, int codigoBanco)
        {
            var conta = new ContaCorrente { Descricao = "CONTA " + sufixo, NumeroAgencia = "3069", DvAgencia = "1", NumeroContaCorrente = "84725", DvContaCorrente = "0" };
            conta.Banco = CriarBanco(sufixo, codigoBanco);
            Assert(new ControladorCadContaCorrente().Criar(conta).Status);
            return new FachadaConsultaCadastrosCobranca().ObterContasCorrente(Filtro("descricao", "CONTA " + sufixo)).Registros.Single();
        }

        public static Beneficiario CriarBeneficiario(string sufixo, int codigoBanco = 756)
        {
            long cidade = Convert.ToInt64(Valor("INSERT INTO cadastro_cidades (cidade, estado) VALUES ('SÃO PAULO', 'SP') RETURNING codigo"));
            var beneficiario = new Beneficiario { Nome = "BENEFICIARIO " + sufixo, CpfCnpj = "11222333000181", TipoPessoa = 2, CodigoBeneficiario = "225631", DvBeneficiario = "4" };
            beneficiario.ContaCorrente = CriarConta(sufixo, codigoBanco);
            beneficiario.Endereco.Logradouro = "PRAÇA DA SÉ";
            beneficiario.Endereco.Cep = "01001000";
            beneficiario.Endereco.Cidade.Codigo = cidade;
            Assert(new ControladorCadBeneficiario().Criar(beneficiario).Status);
            return new FachadaConsultaCadastrosCobranca().ObterBeneficiarios(Filtro("nome", "BENEFICIARIO " + sufixo)).Registros.Single();
        }

        private static void Assert(bool condicao)
        {
            Xunit.Assert.True(condicao);
        }

        /// <summary>A line of the bank's file: blanks with the given fields at their 1-based positions.</summary>
        public static string Linha(int tamanho, params object[] posicaoValor)
        {
            var linha = new StringBuilder(new string(' ', tamanho));
            for (int i = 0; i < posicaoValor.Length; i += 2)
            {
                string valor = (string)posicaoValor[i + 1];
                linha.Remove((int)posicaoValor[i] - 1, valor.Length).Insert((int)posicaoValor[i] - 1, valor);
            }
            return linha.ToString();
        }

        public static T Campo<T>(Form tela, string nome) where T : Control
        {
            return (T)tela.Controls.Find(nome, true).First();
        }

        public static void Chamar(Form tela, string metodo)
        {
            tela.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tela, null);
        }

        /// <summary>Clicks the button (see <see cref="Acionar"/>).</summary>
        public static List<string> Clicar(Form tela, string botao, string pesquisa = null)
        {
            return Acionar(() => Campo<Button>(tela, botao).PerformClick(), pesquisa);
        }

        /// <summary>Presses the key on the control as the user would (its KeyDown event).</summary>
        public static List<string> Teclar(Control controle, Keys tecla)
        {
            return Acionar(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controle, new object[] { new KeyEventArgs(tecla) }));
        }

        /// <summary>
        /// Runs the action and answers each message box it opens (Yes to a question), giving back
        /// the texts of those boxes; a lookup it opens is searched for the text and its first row
        /// chosen; a closing of a settlement or discount is confirmed as it comes.
        /// </summary>
        public static List<string> Acionar(Action acao, string pesquisa = null)
        {
            var mensagens = new List<string>();
            var relogio = new Timer { Interval = 50 };
            relogio.Tick += (s, e) =>
            {
                foreach (Form caixa in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    mensagens.Add((string)caixa.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caixa));
                    caixa.DialogResult = DialogResult.Yes;
                }
                foreach (FormConsultaCadastrosAutomacao consulta in Application.OpenForms.OfType<FormConsultaCadastrosAutomacao>().ToList())
                {
                    Campo<TextBox>(consulta, "txtPesquisa").Text = pesquisa;
                    consulta.Pesquisar();
                    Campo<Button>(consulta, "bSelecionar").PerformClick();
                }
                foreach (FormFechamentoBaixaDesconto fechamento in Application.OpenForms.OfType<FormFechamentoBaixaDesconto>().ToList())
                    Campo<Button>(fechamento, "bConfirmar").PerformClick();
            };
            relogio.Start();
            Application.DoEvents();
            acao();
            relogio.Dispose();
            return mensagens;
        }
    }
}
