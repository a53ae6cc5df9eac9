/*
 * Tests SabreSeletorCodigo, a code picker that wraps a ComboTreeBox of groups and codes. New
 * selectors are placed on a form before TipoTabela is set, and the tests then check its tree, the
 * Codigo and Descricao round trip, and the focus events. The last test calls the control's COM
 * register and unregister functions directly and checks the keys they leave in the registry. Test
 * parallelization is disabled for the assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BRIREVAN.Utilidades.Componentes;
using Microsoft.Win32;
using SabreComponentesInterop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SabreComponentesInterop.Tests
{
    public class SabreSeletorCodigoTests
    {
        private static SabreSeletorCodigo NovoSeletor(SabreSeletorCodigo.Tabelas tabela)
        {
            var seletor = new SabreSeletorCodigo();
            // The selector is put on a new form before TipoTabela is set.
            new Form().Controls.Add(seletor);
            seletor.TipoTabela = tabela;
            return seletor;
        }

        private static ComboTreeBox Caixa(SabreSeletorCodigo seletor)
        {
            return seletor.Controls.OfType<ComboTreeBox>().Single();
        }

        [Fact]
        public void ListaOsGruposEOsCodigosDaTabela()
        {
            var caixa = Caixa(NovoSeletor(SabreSeletorCodigo.Tabelas.UFMunicipios));

            // Each of the 27 top nodes is a group such as "35-São Paulo". Codes sit beneath them
            // in "code-description" form.
            Assert.Equal(27, caixa.Nodes.Count);
            var saoPaulo = caixa.Nodes.Single(n => n.Text == "35-São Paulo");
            Assert.Equal("3550308-São Paulo", saoPaulo.Nodes.Single().Text);
        }

        [Fact]
        public void CodigoEscolhidoVoltaPeloCodigoEPelaDescricao()
        {
            var seletor = NovoSeletor(SabreSeletorCodigo.Tabelas.UFMunicipios);

            // Setting a code selects its node, expands the parent group and sets Descricao to the
            // text after the dash.
            seletor.Codigo = "3550308";
            Assert.Equal("3550308-São Paulo", Caixa(seletor).SelectedNode.Text);
            Assert.True(Caixa(seletor).SelectedNode.Parent.Expanded);
            Assert.Equal("São Paulo", seletor.Descricao);

            // Selecting a group node also works: Codigo and Descricao then come from the group's
            // own text.
            Caixa(seletor).SelectedNode = Caixa(seletor).Nodes.Single(n => n.Text == "33-Rio de Janeiro");
            Assert.Equal("33", seletor.Codigo);
            Assert.Equal("Rio de Janeiro", seletor.Descricao);

            // Focus leaving the box raises the control's own Validated, where the VB6 host reads the code.
            string lido = null;
            seletor.Validated += (s, e) => lido = seletor.Codigo;
            // OnLostFocus is protected, so it is invoked by reflection on the inner box. The
            // selector's Validated must then see the code already set.
            typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Caixa(seletor), new object[] { EventArgs.Empty });
            Assert.Equal("33", lido);

            seletor.Limpar();
            Assert.Equal("", seletor.Codigo);
        }

        [Fact]
        public void CodigoForaDaTabelaNaoEhAceito()
        {
            var seletor = NovoSeletor(SabreSeletorCodigo.Tabelas.CSTPIS);
            Assert.Equal(33, Caixa(seletor).Nodes.Count);

            // "10" is not in the CSTPIS table, so no node is selected.
            seletor.Codigo = "10";
            Assert.Null(Caixa(seletor).SelectedNode);

            // Leaving the box with nothing picked clears what the host had set.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Caixa(seletor), new object[] { EventArgs.Empty });
            Assert.Equal("", seletor.Codigo);
            Assert.Equal("", seletor.Descricao);
        }

        [Fact]
        public void RegistroEscreveERemoveAsChavesDoControle()
        {
            var tipo = typeof(SabreSeletorCodigo);
            // Format "B" gives the GUID in braces, the form used under CLSID.
            var chave = "CLSID\\" + tipo.GUID.ToString("B");
            // Picks the single static non-public method marked with the given attribute. Single
            // fails if there is none or more than one.
            Func<Type, MethodInfo> funcao = atributo => tipo.GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.IsDefined(atributo, false));

            // As regasm does: the class's key first, then the control's register function.
            Registry.ClassesRoot.CreateSubKey(chave + "\\InprocServer32").Close();
            // Mono gives the assembly no type library: the registration reports that, after the
            // control's own keys are written.
            var falha = Assert.Throws<TargetInvocationException>(() => funcao(typeof(ComRegisterFunctionAttribute)).Invoke(null, new object[] { tipo }));
            Assert.IsType<ComRegistrationException>(falha.InnerException);
            using (var clsid = Registry.ClassesRoot.OpenSubKey(chave))
            {
                Assert.NotNull(clsid.OpenSubKey("Control"));
                Assert.Equal("131473", clsid.OpenSubKey("MiscStatus").GetValue(""));
                Assert.EndsWith("SabreComponentesInterop.dll, 101", (string)clsid.OpenSubKey("ToolBoxBitmap32").GetValue(""));
            }

            funcao(typeof(ComUnregisterFunctionAttribute)).Invoke(null, new object[] { tipo });
            // Unregistering removes the whole CLSID key, including the InprocServer32 subkey
            // created above.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(chave));
        }
    }
}
