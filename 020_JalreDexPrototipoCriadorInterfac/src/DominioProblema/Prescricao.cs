/*
 * Models an optical prescription as a tree. IPrescricao links a patient and a prescriber and holds
 * a far part and a near part, each an IDistanciaPrescricao with one IDefinicaoOcular per eye. It
 * also holds one IAcuidadeVisual with right and left values for glasses, for no glasses and for
 * contact lenses.
 */
using System;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Prescrição (receita) óptica de um paciente: longe e perto, acuidade visual.</summary>
    public interface IPrescricao
    {
        long Codigo { get; set; }
        DateTime? DataPrescricao { get; set; }
        ETipoPrescricao Tipo { get; set; }
        IPaciente Paciente { get; set; }
        IPrescritor Prescritor { get; set; }
        EFonteArmacao FonteArmacao { get; set; }
        ETipoLenteOculos TipoLenteOculos { get; set; }
        IDistanciaPrescricao Longe { get; set; }
        IDistanciaPrescricao Perto { get; set; }
        IAcuidadeVisual AcuidadeVisual { get; set; }
    }

    /// <summary>A parte de longe ou de perto da prescrição, com os dois olhos.</summary>
    public interface IDistanciaPrescricao
    {
        /// <summary>
        /// Repeats whether this part is Longe or Perto, apart from which IPrescricao property holds
        /// it; keep the two in step.
        /// </summary>
        EDefinicaoOcular Posicao { get; set; }
        IDefinicaoOcular OlhoDireito { get; set; }
        IDefinicaoOcular OlhoEsquerdo { get; set; }
    }

    /// <summary>Os graus de um olho (uma linha de detalhereceita).</summary>
    public interface IDefinicaoOcular
    {
        long Codigo { get; set; }
        EPosicaoOcular Posicao { get; set; }
        /// <summary>
        /// Every grade is a string, so nothing here checks that it is numeric or within range.
        /// </summary>
        string Adicao { get; set; }
        string ALT { get; set; }
        string CIL { get; set; }
        string Curva { get; set; }
        string Diametro { get; set; }
        string DNP { get; set; }
        string Eixo { get; set; }
        string ESF { get; set; }
    }

    public interface IAcuidadeVisual
    {
        long Codigo { get; set; }
        string OculosOD { get; set; }
        string OculosOE { get; set; }
        string SemOculosOD { get; set; }
        string SemOculosOE { get; set; }
        string LenteContatoOD { get; set; }
        string LenteContatoOE { get; set; }
    }
}
