/*
 * Checks that prescriptions, patients with attributes, prescribers, clinics, laboratories and
 * technical managers round-trip through the database. Each test builds objects with the creators,
 * saves them through a mapper or facade, reads them back, and then changes or deletes them.
 * Deleting a row still referenced elsewhere is expected to return false, while a free row returns
 * true and is no longer found afterwards. The constructor runs Dados.Prepare before every test,
 * and the two private helpers save a fresh category and attribute with unique descriptions for the
 * attribute tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Criadores.Fachada;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using Xunit;

namespace JalreDex.Tests
{
    /// <summary>Prescriptions, patients and their attributes, prescribers, clinics, laboratories and
    /// technical managers: creators → facades → mappers → PostgreSQL.</summary>
    public class ReceituarioTests
    {
        /// <summary>
        /// xUnit creates the class anew for each test, so this preparation comes before every test;
        /// the class keeps no fields.
        /// </summary>
        public ReceituarioTests()
        {
            Dados.Prepare();
        }

        [Fact]
        public void PrescricaoComLongeEPertoDosDoisOlhosEhGravadaLidaEAlterada()
        {
            var mapeador = CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao();
            // The prescription is saved without a prescriber (null), which is why the copy read
            // back has a null Prescritor. SalvarPrescricao returns the saved object, whose Codigo
            // is used below.
            var receita = mapeador.SalvarPrescricao(Dados.Prescricao(Dados.Paciente(Dados.Unico("Paciente")), null));

            var lida = mapeador.ConsultaPrescricao(receita.Codigo);
            // The far ESF of both eyes is compared as strings, with sign and two decimals.
            Assert.Equal(new[] { "-1.25", "-1.50" }, new[] { lida.Longe.OlhoDireito.ESF, lida.Longe.OlhoEsquerdo.ESF });
            Assert.Equal(new[] { "+2.00", "+2.25" }, new[] { lida.Perto.OlhoDireito.Adicao, lida.Perto.OlhoEsquerdo.Adicao });
            // Near values carry the eye position, here Esquerdo for the left eye.
            Assert.Equal(EPosicaoOcular.Esquerdo, lida.Perto.OlhoEsquerdo.Posicao);
            Assert.Equal(ETipoLenteOculos.Multifocal, lida.TipoLenteOculos);
            Assert.Equal("20/20", lida.AcuidadeVisual.OculosOD);
            Assert.Null(lida.Prescritor);

            // Changes one near field and one acuity field; AlterarPrescricao then writes the whole
            // prescription.
            lida.Perto.OlhoEsquerdo.Adicao = "+2.50";
            lida.AcuidadeVisual.OculosOE = "20/25";
            mapeador.AlterarPrescricao(lida);

            // The patient's last prescription is this one. The unchanged far ESF is still -1.25
            // and both edits are present, so the update kept the fields it did not touch.
            var ultima = mapeador.ConsultaUltimaPrescricaoPaciente(receita.Paciente);
            Assert.Equal(receita.Codigo, ultima.Codigo);
            Assert.Equal("+2.50", ultima.Perto.OlhoEsquerdo.Adicao);
            Assert.Equal("-1.25", ultima.Longe.OlhoDireito.ESF);
            Assert.Equal("20/25", ultima.AcuidadeVisual.OculosOE);
        }

        [Fact]
        public void PacienteComValoresDeAtributoEhGravadoELidoENaoSeExcluiEmUso()
        {
            var atributo = NovoAtributo(NovaCategoria());
            var nome = Dados.Unico("Paciente");
            // The patient is not saved yet; Salvar writes it together with its attribute and the
            // two values.
            var paciente = CriadorPapeisPessoa.CriePaciente();
            paciente.Pessoa = Dados.Pessoa(nome);
            var ligado = CriadorAtributosPaciente.CrieAtributoPaciente();
            ligado.Atributo = atributo;
            ligado.Paciente = paciente;
            // Turns each text into a value object from the creator; the order matters, because the
            // values read back are compared in this same order.
            ligado.Valores = new[] { "Miopia", "Astigmatismo" }.Select(v => { var valor = CriadorAtributosPaciente.CrieValorAtributo(); valor.Valor = v; return valor; }).ToList();
            paciente.Atributos = new List<IAtributoPaciente> { ligado };
            var mapeador = CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente();
            mapeador.Salvar(paciente);

            // A search by the unique name finds just this patient.
            var lido = Assert.Single(mapeador.ObtenhaPacientes(nome, EFiltrosPesquisa.Nome));
            Assert.Equal(nome, lido.Pessoa.Nome);
            Assert.Equal(atributo.Descricao, Assert.Single(lido.Atributos).Atributo.Descricao);
            Assert.Equal(new[] { "Miopia", "Astigmatismo" }, lido.Atributos[0].Valores.Select(v => v.Valor));

            // The patient, the attribute it uses and that attribute's category are each expected
            // to refuse deletion, returning false.
            Assert.False(mapeador.Excluir(lido));
            Assert.False(CriadorMapeadoresReceituarioOptico.CrieMapeadorAtributo().ExcluirAtributo(atributo));
            Assert.False(CriadorMapeadoresReceituarioOptico.CrieMapeadorCategoriaAtributo().ExcluirCategoria(atributo.Categoria));
        }

        [Fact]
        public void AtributosECategoriasSaoListadosAlteradosEExcluidosQuandoLivres()
        {
            var categoria = NovaCategoria();
            // Both attributes belong to the same category, and only emUso is linked to a patient
            // below.
            var livre = NovoAtributo(categoria);
            var emUso = NovoAtributo(categoria);
            var paciente = Dados.Paciente(Dados.Unico("Paciente"));
            var ligado = CriadorAtributosPaciente.CrieAtributoPaciente();
            ligado.Atributo = emUso;
            ligado.Paciente = paciente;
            paciente.Atributos = new List<IAtributoPaciente> { ligado };
            // Calling Alterar on the already saved patient is what stores the new link to emUso.
            CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente().Alterar(paciente);

            var mapeador = CriadorMapeadoresReceituarioOptico.CrieMapeadorAtributo();
            // Appends to the description and switches the type from Lista to Texto, on the free
            // attribute only.
            livre.Descricao += " (alterado)";
            livre.TipoAtributo = ETipoAtributo.Texto;
            mapeador.AlterarAtributo(livre);
            // The category's attribute list holds exactly the two attributes created here, each
            // with its category loaded.
            var lidos = mapeador.ObtemListaAtributos(categoria);
            Assert.Equal(2, lidos.Count);
            Assert.Equal(ETipoAtributo.Texto, lidos.Single(a => a.Codigo == livre.Codigo).TipoAtributo);
            Assert.Equal(categoria.Descricao, lidos[0].Categoria.Descricao);
            Assert.Contains(CriadorMapeadoresReceituarioOptico.CrieMapeadorCategoriaAtributo().ObtemListaCategoriaAtributos(), c => c.Codigo == categoria.Codigo);

            // Deleting both in one call fails because one is in use, and the free one is still
            // there afterwards, so the batch removes nothing when any attribute is refused.
            Assert.False(mapeador.ExcluirAtributos(new List<IAtributo> { livre, emUso }));
            Assert.NotNull(mapeador.ConsultaAtributo(livre.Codigo));
            // On its own, the free attribute is deleted and can no longer be found.
            Assert.True(mapeador.ExcluirAtributo(livre));
            Assert.Null(mapeador.ConsultaAtributo(livre.Codigo));

            // A category with no attributes can be deleted.
            var vazia = NovaCategoria();
            Assert.True(CriadorMapeadoresReceituarioOptico.CrieMapeadorCategoriaAtributo().ExcluirCategoria(vazia));
        }

        [Fact]
        public void PrescritorComClinicasPelaFachada()
        {
            var mapeadorClinica = CriadorMapeadorAtributosPessoa.CrieMapeadorClinica();
            var clinica = CriadorPapeisPessoa.CrieClinica();
            clinica.Nome = Dados.Unico("Clínica");
            // The clinic is saved first so that the prescriber can be linked to it.
            mapeadorClinica.Salvar(clinica);
            var nome = Dados.Unico("Dra");
            var medico = Dados.Prescritor(nome, clinica);

            var fachada = CriadorFachadasReceituarioOptico.CrieFachadaPrescritor();
            // ObtenhaPrescritor takes the prescriber object, not a code, and returns the
            // prescriber's clinics with it.
            var lido = fachada.ObtenhaPrescritor(medico);
            Assert.Equal(nome, lido.Pessoa.Nome);
            Assert.Equal(clinica.Nome, Assert.Single(lido.Clinicas).Nome);
            Assert.Equal(medico.Codigo, Assert.Single(fachada.ObtenhaPrescritors(nome, EFiltrosPesquisa.Nome)).Codigo);

            lido.Especialidade = "Retina";
            // Saving with an empty Clinicas list removes the link, and the specialty change is
            // written in the same call.
            lido.Clinicas = new List<IClinica>();
            fachada.AlterarPrescritor(lido);
            Assert.Empty(fachada.ObtenhaPrescritor(medico).Clinicas);
            Assert.Equal("Retina", fachada.ObtenhaPrescritor(medico).Especialidade);

            // The clinic is linked again, so deleting it is refused while the link exists; once
            // the prescriber is deleted, the clinic can be removed.
            lido.Clinicas = new List<IClinica> { clinica };
            fachada.AlterarPrescritor(lido);
            Assert.False(mapeadorClinica.Excluir(clinica));
            Assert.True(fachada.ExcluirPrescritor(lido));
            Assert.Null(fachada.ObtenhaPrescritor(medico));
            Assert.True(mapeadorClinica.Excluir(clinica));
            Assert.Null(mapeadorClinica.Consultar(clinica.Codigo));
        }

        [Fact]
        public void PrescritorUsadoNumaPrescricaoNaoSeExclui()
        {
            var medico = Dados.Prescritor(Dados.Unico("Dr"));
            // The prescription saved here references the prescriber, which is what the deletion
            // below runs into.
            CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao().SalvarPrescricao(Dados.Prescricao(Dados.Paciente(Dados.Unico("Paciente")), medico));

            // A prescriber referenced by a prescription is expected to refuse deletion.
            Assert.False(CriadorFachadasReceituarioOptico.CrieFachadaPrescritor().ExcluirPrescritor(medico));
        }

        [Fact]
        public void PesquisaComValorVazioTrazTodosPeloNomeENenhumPeloCodigo()
        {
            var medico = Dados.Prescritor(Dados.Unico("Dr"));
            var laboratorio = Dados.Laboratorio(Dados.Unico("Lab"));
            var fachada = CriadorFachadasReceituarioOptico.CrieFachadaPrescritor();

            // Empty text with the name filter matches every row, so the new prescriber is among
            // the results; with the code filter, empty text matches nothing.
            Assert.Contains(fachada.ObtenhaPrescritors("", EFiltrosPesquisa.Nome), m => m.Codigo == medico.Codigo);
            Assert.Empty(fachada.ObtenhaPrescritors("", EFiltrosPesquisa.Codigo));
            Assert.Contains(CriadorMapeadorAtributosPessoa.CrieMapeadorLaboratorio().ObtenhaTodos("", EFiltrosPesquisa.Nome), l => l.Codigo == laboratorio.Codigo);
            // Patients follow the same rule: an empty code finds none.
            Assert.Empty(CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente().ObtenhaPacientes("", EFiltrosPesquisa.Codigo));
        }

        [Fact]
        public void LaboratorioEhGravadoPesquisadoAlteradoEExcluido()
        {
            var nome = Dados.Unico("Lab");
            var laboratorio = Dados.Laboratorio(nome);
            var mapeador = CriadorMapeadorAtributosPessoa.CrieMapeadorLaboratorio();

            // The code filter takes the laboratory's code and yields exactly this laboratory.
            var lido = Assert.Single(mapeador.ObtenhaTodos(laboratorio.Codigo, EFiltrosPesquisa.Codigo));
            Assert.Equal(nome, lido.Pessoa.Nome);
            // The responsible person's name is expected to be "Responsável " followed by the
            // laboratory's name.
            Assert.Equal("Responsável " + nome, lido.Responsavel.Nome);
            Assert.Single(mapeador.ObtenhaTodos(nome, EFiltrosPesquisa.Nome));

            lido.RamoAtividade = "Montagem";
            // Alterar writes RamoAtividade, as a fresh Consultar by code shows.
            mapeador.Alterar(lido);
            Assert.Equal("Montagem", mapeador.Consultar(laboratorio.Codigo).RamoAtividade);

            // A laboratory that no order references can be deleted.
            Assert.True(mapeador.Excluir(lido));
            Assert.Null(mapeador.Consultar(laboratorio.Codigo));
        }

        [Fact]
        public void ResponsavelTecnicoPelaFachada()
        {
            var nome = Dados.Unico("Responsável");
            var responsavel = Dados.ResponsavelTecnico(nome);
            var fachada = CriadorFachadasReceituarioOptico.CrieFachadaResponsavelTecnico();

            var lido = fachada.ObtenhaResponsavelTecnico(responsavel);
            Assert.Equal(nome, lido.Pessoa.Nome);
            Assert.Equal(responsavel.Credencial.Codigo, lido.Credencial.Codigo);
            Assert.Equal(EVinculoResponsavelTecnico.Contratado, lido.VinculoEmpresa);
            Assert.Equal(ENivelFormacaoResponsavelTecnico.Superior, lido.NivelFormacao);
            // The validity end date is expected to be one year from today.
            Assert.Equal(DateTime.Today.AddYears(1), lido.DataFinalVigencia);
            // At least one technical manager is in force, since this one's validity runs into next
            // year.
            Assert.NotNull(fachada.ObtenhaResponsavelTecnicoVigente());
            Assert.Equal(responsavel.Codigo, Assert.Single(fachada.ObtenhaResponsaveisTecnicos(nome, EFiltrosPesquisa.Nome)).Codigo);

            // DateTime.MinValue is written and read back unchanged, together with the new
            // registration text.
            lido.DataFinalVigencia = DateTime.MinValue;
            lido.RegOrgao = "CRO 78";
            fachada.AlterarResponsavelTecnico(lido);
            lido = fachada.ObtenhaResponsavelTecnico(responsavel);
            Assert.Equal(DateTime.MinValue, lido.DataFinalVigencia);
            Assert.Equal("CRO 78", lido.RegOrgao);

            // With no conferences recorded, this manager can be deleted, unlike the one in the
            // conference test.
            Assert.True(fachada.ExcluirResponsavelTecnico(lido));
            Assert.Null(fachada.ObtenhaResponsavelTecnico(responsavel));
        }

        /// <summary>
        /// Saves a category with a unique description and returns what SalvarCategoria gives back,
        /// whose code the tests use.
        /// </summary>
        private static ICategoriaAtributos NovaCategoria()
        {
            var categoria = CriadorAtributosPaciente.CrieCategoriaAtributo();
            categoria.Descricao = Dados.Unico("Histórico");
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorCategoriaAtributo().SalvarCategoria(categoria);
        }

        /// <summary>
        /// Saves a list-type attribute with a unique description in the given category and returns
        /// the saved attribute.
        /// </summary>
        private static IAtributo NovoAtributo(ICategoriaAtributos categoria)
        {
            var atributo = CriadorAtributosPaciente.CrieAtributo();
            atributo.Descricao = Dados.Unico("Diagnóstico");
            atributo.TipoAtributo = ETipoAtributo.Lista;
            atributo.Categoria = categoria;
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorAtributo().SalvarAtributo(atributo);
        }
    }
}
