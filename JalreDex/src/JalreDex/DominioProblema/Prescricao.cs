/*
 * Optical prescription model: a prescription owns a far part and a near part, each holding one eye
 * definition per eye, plus visual acuity readings. The constructors build the whole tree, so a new
 * Prescricao already has two parts and four eye definitions with their positions set.
 * AcuidadeVisual stays null until assigned.
 */
using System;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.DominioProblema
{
    /// <summary>Prescrição nova já com as partes de longe e de perto, cada uma com os dois olhos.</summary>
    [Serializable]
    [InterfaceReferencia(typeof(IPrescricao))]
    public class Prescricao : IPrescricao
    {
        public Prescricao()
        {
            // Each part's Posicao comes from the argument, so Longe and Perto can be told apart by
            // value as well as by property. The setters stay public, so either part can later be
            // replaced.
            Longe = new DistanciaPrescricao(EDefinicaoOcular.Longe);
            Perto = new DistanciaPrescricao(EDefinicaoOcular.Perto);
        }

        public long Codigo { get; set; }
        public DateTime? DataPrescricao { get; set; }
        public ETipoPrescricao Tipo { get; set; }
        public IPaciente Paciente { get; set; }
        public IPrescritor Prescritor { get; set; }
        public EFonteArmacao FonteArmacao { get; set; }
        public ETipoLenteOculos TipoLenteOculos { get; set; }
        public IDistanciaPrescricao Longe { get; set; }
        public IDistanciaPrescricao Perto { get; set; }
        public IAcuidadeVisual AcuidadeVisual { get; set; }
    }

    /// <summary>
    /// Carries no InterfaceReferencia and has no parameterless constructor, so it is always built
    /// directly with its EDefinicaoOcular.
    /// </summary>
    [Serializable]
    public class DistanciaPrescricao : IDistanciaPrescricao
    {
        public DistanciaPrescricao(EDefinicaoOcular posicao)
        {
            Posicao = posicao;
            // Only Posicao is filled here; every measure of both eyes starts null.
            OlhoDireito = new DefinicaoOcular { Posicao = EPosicaoOcular.Direito };
            OlhoEsquerdo = new DefinicaoOcular { Posicao = EPosicaoOcular.Esquerdo };
        }

        public EDefinicaoOcular Posicao { get; set; }
        public IDefinicaoOcular OlhoDireito { get; set; }
        public IDefinicaoOcular OlhoEsquerdo { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IDefinicaoOcular))]
    public class DefinicaoOcular : IDefinicaoOcular
    {
        public long Codigo { get; set; }
        public EPosicaoOcular Posicao { get; set; }
        /// <summary>
        /// Measures are kept as text exactly as given, with no parsing or range check here.
        /// </summary>
        public string Adicao { get; set; }
        public string ALT { get; set; }
        public string CIL { get; set; }
        public string Curva { get; set; }
        public string Diametro { get; set; }
        public string DNP { get; set; }
        public string Eixo { get; set; }
        public string ESF { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IAcuidadeVisual))]
    public class AcuidadeVisual : IAcuidadeVisual
    {
        /// <summary>
        /// Three readings, each kept as an OD and OE text pair: with glasses, without glasses and
        /// with contact lenses.
        /// </summary>
        public long Codigo { get; set; }
        public string OculosOD { get; set; }
        public string OculosOE { get; set; }
        public string SemOculosOD { get; set; }
        public string SemOculosOE { get; set; }
        public string LenteContatoOD { get; set; }
        public string LenteContatoOE { get; set; }
    }
}
