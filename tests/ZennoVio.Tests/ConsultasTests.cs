/*
 * Checks two lookups of the query controllers. The register lookup finds a machine by a "contains"
 * match on its name, and the movement lookup finds a production order by its exact code. Each side
 * first creates its own data: the machine through its register controller, and the order through
 * ProducaoTests.NovaOrdem over a finished product and a raw-material product.
 */
using System.Collections.Generic;
using System.Linq;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The lookups of registers and movements, and the bulk engineering change.</summary>
    public class ConsultasTests
    {
        public ConsultasTests()
        {
            Ambiente.Prepare();
        }

        [Fact]
        public void ConsultasAchamAMaquinaPeloNomeEAOrdemDeProducaoPeloCodigo()
        {
            // A unique name keeps Single() valid even when earlier runs left other machines
            // behind.
            var nome = Ambiente.Nome("Fresadora");
            var maquina = new Maquina { Nome = nome };
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);

            var achados = new CtrlConsultaCadastros().Consultar(new FiltrosConsulta
            {
                eConsulta = EConsultaIndustria.Maquina, Campo = "Nome", Criterio = ECriterioConsulta.Contem, Condicao = nome,
                TipoDeDado = ETipoDeDado.Texto, FiltroAdicional = ""
            });
            // Result codes are strings, so the machine's numeric code is compared as text.
            Assert.Equal(maquina.Codigo.ToString(), achados.Single().Codigo);
            Assert.Equal(nome, achados.Single().Nome);

            var acabado = Ambiente.Produto("I", 0);
            var ordem = ProducaoTests.NovaOrdem(acabado, Ambiente.Produto("R", 10), 1);
            var ordens = new CtrlConsultaMovimentos().Consultar(new FiltrosConsulta
            {
                eConsulta = EConsultaIndustria.OrdemProducao, Campo = "Código", Criterio = ECriterioConsulta.IgualA, Condicao = ordem.Codigo.ToString(),
                TipoDeDado = ETipoDeDado.Numerico, FiltroAdicional = ""
            });
            // For an order row, Adicional_2 carries the code of the finished product.
            Assert.Equal(acabado, ordens.Single().Adicional_2);
        }
    }
}
