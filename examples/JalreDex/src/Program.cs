/*
 * Prepares the principal context for a company code, saves a new patient, then saves one glasses
 * prescription for that patient through the mappers. It reads the patient's latest prescription
 * back and prints each distance and eye, then prints how many prescribers the facade's name search
 * returns. The patient must be saved before the prescription that refers to it, and the read-back
 * asks by that same patient object.
 */
using System;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;
using JalreDex.PrototipoCriador.Criadores.Fachada;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Integracao;
using SabreFramework.Seguranca.Autenticacao;

namespace ExemploJalreDex
{
    /// <summary>
    /// Example: what an optical shop's program does with the JalreDex library once its context is
    /// prepared: registers a patient and a prescription (far and near, both eyes), reads the
    /// patient's last prescription back and lists the prescribers through the facade. Needs
    /// PostgreSQL with the schema and the catalogue in SABRE_CONFIG (scripts/setup.sh writes both).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The company is the first argument, or "1" with none.
            string empresa = args.Length > 0 ? args[0] : "1";
            var preparador = new PreparadorContextoPrincipalInterop { Credencial = new Credencial("exemplo", "") };
            preparador.DefinaConexaoAtiva(empresa);

            // The patient wraps a new natural person.
            var paciente = CriadorPapeisPessoa.CriePaciente();
            paciente.Pessoa = CriadorConceitosPessoa.CriePessoaFisica();
            paciente.Pessoa.Nome = "Maria Exemplo";
            paciente.Pessoa.TipoPessoa = ETipoPessoa.Fisica;
            CriadorMapeadoresReceituarioOptico.CrieMapeadorPaciente().Salvar(paciente);

            var receita = CriadorPrescricao.CriePrescricao();
            receita.Paciente = paciente;
            receita.DataPrescricao = DateTime.Today;
            receita.Tipo = ETipoPrescricao.Oculos;
            receita.FonteArmacao = EFonteArmacao.Loja;
            receita.TipoLenteOculos = ETipoLenteOculos.Multifocal;
            // Only some eye fields are set; the others print as the library left them.
            receita.Longe.OlhoDireito.ESF = "-1.25";
            receita.Longe.OlhoDireito.CIL = "-0.50";
            receita.Longe.OlhoDireito.Eixo = "90";
            receita.Longe.OlhoEsquerdo.ESF = "-1.00";
            receita.Perto.OlhoDireito.Adicao = "+2.00";
            receita.Perto.OlhoEsquerdo.Adicao = "+2.00";
            var mapeador = CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescricao();
            mapeador.SalvarPrescricao(receita);

            // The patient is new, so its latest prescription is the one just saved, read back from
            // storage.
            var ultima = mapeador.ConsultaUltimaPrescricaoPaciente(paciente);
            Console.WriteLine("Prescrição " + ultima.Codigo + " de " + ultima.Paciente.Pessoa.Nome + " (" + ultima.Tipo + ", " + ultima.TipoLenteOculos + ")");
            // Two distances times two eyes give four printed lines.
            foreach (var distancia in new[] { ultima.Longe, ultima.Perto })
                foreach (var olho in new[] { distancia.OlhoDireito, distancia.OlhoEsquerdo })
                    Console.WriteLine("  " + distancia.Posicao + " " + olho.Posicao + ": ESF " + olho.ESF + " CIL " + olho.CIL + " Eixo " + olho.Eixo + " Adição " + olho.Adicao);

            // An empty criterion filtered by name; only the count of prescribers is printed.
            Console.WriteLine("Prescritores: " + CriadorFachadasReceituarioOptico.CrieFachadaPrescritor().ObtenhaPrescritors("", EFiltrosPesquisa.Nome).Count);
        }
    }
}
