/*
 * Remote-marked data service for SPED output: PrepareContexto plus one getter for each record
 * code, all with the same four parameters and the same result type. The getters fall into groups
 * by the first character of their code, 0, C, D and 9. Each group lists a code ending in 001 and
 * one ending in 990 or 999, such as C001 and C990, or 9001 and 9999. Any getter added here must be
 * implemented by every class that implements this interface.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using BRIREVAN.InterfacesNegocio;
using System.Collections;
using System.Collections.Generic;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IServicoDeObtencaoDadosSPED : IObjetoRemoto
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect can reach the getters only through
        /// state inside the implementing object or through other shared state.
        /// </summary>
        void PrepareContexto();

        /// <summary>
        /// Every getter takes the document, a block, a record and an IDadosInformacaoDigital named
        /// dadoPai, and returns an IList of ArrayList; ArrayList is untyped, so callers must cast
        /// each element they read from a row.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro0000 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0001 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0100 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// Interface declaration order carries no meaning, so block 0 codes are not kept in numeric
        /// order: 0015 follows 0100, and 0002 sits after 0600, just before 0990.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro0015 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0150 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0190 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0200 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0205 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0206 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0400 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0450 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0460 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0500 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0600 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0002 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0990 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// The block C getters form two runs, C001 to C990 here and C400 and C405 declared after
        /// block D.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC001 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC110 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC120 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC170 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC175 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC990 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// The block D getters, D001 through D990, sit between the two runs of block C.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroD001 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroD100 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroD101 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroD990 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC400 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC405 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// Block 9 closes the list with 9001, 9900, 9990 and 9999.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro9001 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro9900 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro9990 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro9999 (IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
    }
}
