/*
 * Prepares the test database and login, and builds the saved domain objects the JalreDex tests
 * need. Prepare must run first: it ensures company 80 exists, loads it through the company facade
 * and places it in the session. The builders chain together: OrdemServico builds a prescription
 * from a new patient and prescriber, adds a laboratory, an open budget, a product and one history
 * entry, and saves the whole order through its mapper. Rows from other programs go in by SQL
 * through Sql, which always binds @codigo to company 80. Unique names from Unico keep repeated
 * runs from colliding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.PrototipoCriador.Criadores.Fachada;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Criadores.Fachada;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using Testes.Comum;

namespace JalreDex.Tests
{
    /// <summary>What the tests need saved beforehand, made through the creators as a caller makes it
    /// (rows of other programs — company, movement header, product, user — go in by SQL).</summary>
    public static class Dados
    {
        public const long CodigoEmpresa = 80;

        public static IEmpresa Empresa { get; private set; }

        /// <summary>Points at the test database and logs company 80 in.</summary>
        public static void Prepare()
        {
            // The creators find classes in the loaded assemblies: load those the tests name nowhere else.
            new[] { typeof(DradaRix.FachadaPersistencia.Fachadas.FachadaPessoa), typeof(DradaRix.DominioProblema.PessoaFisica), typeof(GalraRex.FachadaPersistencia.Fachadas.Logistica.FachadaProduto) }.ToList();
            BancoDeTeste.Prepare();
            // ON CONFLICT DO NOTHING keeps this insert harmless when the company already exists.
            Sql("INSERT INTO empresas (codigo, nome) VALUES (@codigo, 'Ótica de teste') ON CONFLICT (codigo) DO NOTHING");
            Empresa = CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(CodigoEmpresa);
            // A principal with credential "teste" is set, and the loaded company is added to its
            // session under the key "EmpresaLogada".
            ContextoPrincipal.Principal = new Principal(new Credencial("teste", "teste"));
            ContextoPrincipal.Principal.Sessao.AdicioneItem("EmpresaLogada", Empresa);
        }

        public static string Unico(string prefixo)
        {
            // The prefix, a space, then the first 10 hex characters of a new GUID; for example
            // "Dr" gives something like "Dr 3f2a9c0b1d".
            return prefixo + " " + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static object Sql(string sql, string valor = null)
        {
            // Both parameters are always bound, with @valor set to an empty string when no value
            // is given, whether or not the SQL uses them. The result is the command's single
            // value, such as a RETURNING column.
            return new Comando(sql).AdicioneParametro("codigo", CodigoEmpresa).AdicioneParametro("valor", valor ?? string.Empty).ObtenhaValorUnico();
        }

        public static IPessoa Pessoa(string nome)
        {
            // Only the name and the person type are set, and nothing is saved here. The role that
            // holds the person is saved by its own facade or mapper.
            IPessoa pessoa = CriadorConceitosPessoa.CriePessoaFisica();
            pessoa.Nome = nome;
            pessoa.TipoPessoa = ETipoPessoa.Fisica;
            return pessoa;
        }

        public static IPaciente Paciente(string nome)
        {
            var paciente = CriadorPapeisPessoa.CriePaciente();
            paciente.Pessoa = Pessoa(nome);
            // Saved through the patient mapper, and the mapper's result is returned.
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente().Salvar(paciente);
        }

        public static IPrescritor Prescritor(string nome, params IClinica[] clinicas)
        {
            var medico = CriadorPapeisPessoa.CriePrescritor();
            medico.Pessoa = Pessoa(nome);
            // The registry number uses the name's last six characters, so the name needs at least
            // six. For example, "Dr 3f2a9c0b1d" gives "CRM 9c0b1d".
            medico.RegOrgao = "CRM " + nome.Substring(nome.Length - 6);
            medico.Especialidade = "Oftalmologia";
            medico.Estabeleciemnto = "Centro";
            medico.Clinicas = new List<IClinica>(clinicas);
            // Saved through the facade, and the same object is returned.
            CriadorFachadasReceituarioOptico.CrieFachadaPrescritor().SalvarPrescritor(medico);
            return medico;
        }

        public static ILaboratorio Laboratorio(string nome)
        {
            var laboratorio = CriadorPapeisPessoa.CrieLaboratorio();
            laboratorio.Pessoa = Pessoa(nome);
            // The responsible person is saved first through the person facade, and the facade's
            // result is what the laboratory refers to.
            laboratorio.Responsavel = CriadorFachadaPessoa.CrieFachadaPessoa().SalvarPessoa(Pessoa("Responsável " + nome));
            laboratorio.RamoAtividade = "Surfaçagem";
            return CriadorMapeadorAtributosPessoa.CrieMapeadorLaboratorio().Salvar(laboratorio);
        }

        public static IResponsavelTecnico ResponsavelTecnico(string nome)
        {
            var credencial = new Credencial(nome, "senha");
            // The user's name is the last 10 characters of nome, which is the GUID part when nome
            // comes from Unico, so nome needs at least ten characters. The code from RETURNING
            // becomes the credential's Codigo.
            credencial.Codigo = Convert.ToInt64(Sql("INSERT INTO usuario (nome, senha, tipo_de_acesso) VALUES (@valor, 'senha', 1) RETURNING codigo", nome.Substring(nome.Length - 10)));

            var responsavel = CriadorPapeisPessoa.CrieResponsavelTecnico();
            responsavel.Pessoa = Pessoa(nome);
            responsavel.RegOrgao = "CRO 77";
            responsavel.Credencial = credencial;
            responsavel.VinculoEmpresa = EVinculoResponsavelTecnico.Contratado;
            responsavel.NivelFormacao = ENivelFormacaoResponsavelTecnico.Superior;
            responsavel.DataInicialVigencia = DateTime.Today.AddYears(-1);
            responsavel.DataFinalVigencia = DateTime.Today.AddYears(1);
            CriadorFachadasReceituarioOptico.CrieFachadaResponsavelTecnico().SalvarResponsavelTecnico(responsavel);
            return responsavel;
        }

        /// <summary>A prescription (not yet saved) with far and near for both eyes.</summary>
        public static IPrescricao Prescricao(IPaciente paciente, IPrescritor prescritor)
        {
            // Only far sight for both eyes with a right-eye axis, near-sight addition for both
            // eyes and right-eye glasses acuity are filled in.
            var receita = CriadorPrescricao.CriePrescricao();
            receita.DataPrescricao = DateTime.Today;
            receita.Tipo = ETipoPrescricao.Oculos;
            receita.FonteArmacao = EFonteArmacao.Loja;
            receita.TipoLenteOculos = ETipoLenteOculos.Multifocal;
            receita.Paciente = paciente;
            receita.Prescritor = prescritor;
            receita.Longe.OlhoDireito.ESF = "-1.25";
            receita.Longe.OlhoDireito.Eixo = "90";
            receita.Longe.OlhoEsquerdo.ESF = "-1.50";
            receita.Perto.OlhoDireito.Adicao = "+2.00";
            receita.Perto.OlhoEsquerdo.Adicao = "+2.25";
            receita.AcuidadeVisual = CriadorPrescricao.CrieAcuidadeVisual();
            receita.AcuidadeVisual.OculosOD = "20/20";
            return receita;
        }

        public static IProduto Produto()
        {
            // Unico("L") gives "L " plus 10 hex characters, and Substring(2, 10) drops the "L ",
            // so "L 3f2a9c0b1d" becomes the code "3f2a9c0b1d".
            var codigo = Unico("L").Substring(2, 10);
            Sql("INSERT INTO produto (codigo, descricao, marca) VALUES (@valor, 'Lente multifocal', 'Visão Clara')", codigo);
            return CriadorFachadaProduto.CrieFachadaProduto().Consultar(codigo);
        }

        /// <summary>An open budget (orçamento) of company 80.</summary>
        public static IMovimentacao Movimentacao()
        {
            // The next sequence is MAX + 1 within company 80, or 1 when it has no budgets, all in
            // the same INSERT … SELECT. The budget is saved with status 1 and customer name
            // "Cliente", and the returned sequence is used to load it through the facade.
            var sequencia = Convert.ToInt64(Sql("INSERT INTO movimento_cabecalho_orcamento (empresa, sequencia, status, nome_do_cliente) " +
                "SELECT @codigo, COALESCE(MAX(sequencia), 0) + 1, 1, @valor FROM movimento_cabecalho_orcamento WHERE empresa = @codigo RETURNING sequencia", "Cliente"));
            return CriadorFachadaMovimentacao.CrieFachadaMovimentacao().ObtenhaMovimentacao(CodigoEmpresa, sequencia);
        }

        /// <summary>A saved service order of today: new patient (named as given), prescriber,
        /// laboratory, budget, one product and one history entry.</summary>
        public static IOrdemServico OrdemServico(string nomePaciente)
        {
            var os = CriadorConceitosRastreabilidade.CrieOrdemServico();
            os.Descricao = "Óculos multifocal";
            os.Data = DateTime.Today;
            os.DataEnvio = DateTime.Today;
            os.DataPrevisao = DateTime.Today.AddDays(7);
            // The expected time is 15:30 today.
            os.HoraPrevisao = DateTime.Today.AddHours(15).AddMinutes(30);
            // The patient and prescriber are saved now. The prescription itself is left unsaved
            // and goes in with the order.
            os.Prescricao = Prescricao(Paciente(nomePaciente), Prescritor(Unico("Dr")));
            os.Laboratorio = Laboratorio(Unico("Lab"));
            os.Movimentacao = Movimentacao();
            os.Status = EStatusOrdemServico.Aberta;
            os.Observacao = "Entregar com estojo";

            var rastro = CriadorConceitosRastreabilidade.CrieRastreabilidade();
            rastro.Produto = Produto();
            rastro.QuantidadeProduto = 2;
            os.Rastreabilidades = new List<IRastreabilidade> { rastro };

            var historico = CriadorConceitosRastreabilidade.CrieHistorico();
            historico.DataOcorrencia = DateTime.Today;
            historico.Descricao = "Enviada ao laboratório";
            os.Historico = new List<IHistorico> { historico };

            // The order is saved through its mapper, and the mapper's result is returned.
            return CriadorMapeadoresReceituarioOptico.CrieMapeadorOrdemServicoPrescricao().Salvar(os);
        }
    }
}
