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
        public void ConsultaDeCadastrosAchaAMaquinaPeloNome()
        {
            var nome = Ambiente.Nome("Fresadora");
            var maquina = new Maquina { Nome = nome };
            Assert.True(new ControladorCadMaquina().Salvar(maquina, ETipoCRUD.Criar).Status);

            var achados = new CtrlConsultaCadastros().Consultar(new FiltrosConsulta
            {
                eConsulta = EConsultaIndustria.Maquina, Campo = "Nome", Criterio = ECriterioConsulta.Contem, Condicao = nome,
                TipoDeDado = ETipoDeDado.Texto, FiltroAdicional = ""
            });
            Assert.Equal(maquina.Codigo.ToString(), achados.Single().Codigo);
            Assert.Equal(nome, achados.Single().Nome);
        }
    }
}
