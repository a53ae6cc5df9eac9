/*
 * Declares the data-retrieval contract for the ICMS variant of the SPED prototype creator. It has
 * one method per register code, grouped into blocks 0, B, C, D, E, G, H, K and 1. Each method
 * receives the document, block, register and a parent IDadosInformacaoDigital and returns
 * ArrayList values. The interface adds these register methods on top of
 * IServicoDeObtencaoDadosSPED and the distribution framework's IObjetoRemoto, so an implementer
 * has to satisfy all three contracts. All but two methods share one signature; ObtenhaRegistro1600
 * and ObtenhaRegistro0210 differ in return type and need separate handling. Declaration order sets
 * no call order; it only follows the block grouping.
 */
using System.Collections;
using System.Collections.Generic;
using BRIREVAN.InterfacesNegocio;
using SabreFramework.Distribuicao.Interfaces;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Inherits both IServicoDeObtencaoDadosSPED and IObjetoRemoto, whose members are not repeated
    /// here, so a class implementing this interface must also provide every member of both base
    /// interfaces.
    /// </summary>
    public interface IServicoDeObtencaoDadosSPEDICMS : IServicoDeObtencaoDadosSPED, IObjetoRemoto
    {
        #region Registros de Abertura, Identificação e Referências
        /// <summary>
        /// Each method takes the same four arguments: the IDocumento being produced, the IBloco and
        /// IRegistro for the register, and dadoPai, an IDadosInformacaoDigital supplied by the
        /// caller. The result is an IList of non-generic ArrayList, so the values inside come back
        /// typed as object and must be cast by whoever reads them.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro0005(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0175(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0220(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0221(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// 0300 and 0305 keep the same four-parameter signature as the other block 0 methods. A new
        /// register added to this group should follow that shape so callers can treat it like its
        /// neighbours.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro0300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro0305(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO B - Escrituração e Apuração do IPI
        /// <summary>
        /// Block B is bracketed by B001 here and B990 at the end of the region, matching the
        /// block's opening and closing register codes. The registers in between are declared in
        /// ascending code order.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroB001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// B020 and B025 form one group, and the B4xx registers below form another. The contract
        /// does not link one call's result to another, so any parent-to-child relation between
        /// these registers depends on the implementation and on what the caller passes as dadoPai.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroB020(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroB025(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// B420 through B470 are declared in ascending order and share the common signature. Each
        /// call stands alone as far as this interface is concerned.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroB420(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroB440(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroB460(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroB470(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// B990 takes the same arguments as the data registers, so an implementation receives the
        /// same document, block and register context for it.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroB990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO C - Documentos Fiscais I itens(Código 01, 1B, 04 e 55)
        /// <summary>
        /// C105 is declared ahead of C100 even though its code is higher. An interface imposes no
        /// call order, so this position has no effect on implementations or callers.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC105(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// The C1xx methods run from C100 to C197 in ascending code order. Each returns an IList
        /// whose ArrayList entries the caller must cast before use.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC101(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC113(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC114(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC140(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC141(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC160(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC190(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC191(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC195(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC197(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// The C3xx group covers C300 to C390. It is declared in the same ascending pattern and
        /// with the same four parameters.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC320(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC321(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC350(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC370(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC390(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// The C4xx group runs from C410 to C490. As elsewhere, only the register code in the
        /// method name tells these methods apart.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC410(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC420(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC425(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC460(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC470(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC490(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// C500 and C590 close block C in this interface. They share the common signature and
        /// return type.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroC500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroC590(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO D - Documentos Fiscais II (códigos 06, 07, 08, 8B, 21, 22, 26, 27 28 e 29)
        /// <summary>
        /// D190 is declared on its own before the D5xx pair. It shares the common signature, so its
        /// placement has no bearing on how it is called.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroD190(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// D500 and D590 are the only other block D registers in this contract.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroD500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroD590(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO E - Apuração do ICMS e do IPI
        /// <summary>
        /// E001 opens block E, and E990 at the end of the region closes it. The E100, E200, E300
        /// and E500 groups sit between them.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroE001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// E100 to E116 are declared in ascending order and share the common signature.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroE100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE111(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE115(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE116(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// E200, E210 and E250 form the next group, with the same four-parameter shape as the E1xx
        /// methods above.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroE200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE250(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// E300 through E316 are listed in ascending order. E314 and E315 are not among the codes
        /// declared.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroE300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE311(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE312(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE313(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE316(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// E500, E510 and E520 form the last group before E990 in block E.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroE500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE510(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroE520(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroE990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        #endregion

        #region Registros BLOCO G - Controle do Crédito do ICMS do Ativo Permanente - CIAP
        /// <summary>
        /// Block G is bracketed by G001 and G990. G110 to G140 sit between them in ascending order.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroG001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroG110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroG125(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroG126(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroG130(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroG140(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroG990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO H - Inventário Físico
        /// <summary>
        /// Block H has the fewest methods here: H001, H005, H010 and H990, all with the common
        /// signature.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroH001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroH005(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroH010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroH990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO K - Controle da Produção e do Estoque
        /// <summary>
        /// Block K runs from K001 to K990. The registers between them are declared in ascending
        /// code order.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroK001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK220(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// K230 and K235 are declared as a pair, as are K250 and K255 below. Each is still an
        /// independent call with its own dadoPai argument.
        /// </summary>
        IList<ArrayList> ObtenhaRegistroK230(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroK235(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK250(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistroK255(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistroK990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion

        #region Registros BLOCO 1 - Outras Informações
        /// <summary>
        /// Block 1 opens with 1001 and continues in ascending order through 1990, except for the
        /// 1600 and 0210 declarations, which differ in return type.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro1001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        IList<ArrayList> ObtenhaRegistro1010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// 1100 through 1510 share the common signature and are listed in ascending code order.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro1100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1105(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1320(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1350(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1360(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1370(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1400(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1510(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// Unlike every other method in this interface, 1600 returns a single ArrayList rather than
        /// a list of them. Code that collects results uniformly across these methods has to wrap
        /// this result or treat it as a separate case.
        /// </summary>
        ArrayList ObtenhaRegistro1600(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// 1700, 1710 and 1800 return to the common IList of ArrayList signature.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro1700(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1710(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1800(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);

        /// <summary>
        /// 1900 through 1926 are declared in ascending order. 1924 is not among the codes declared.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro1900(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1910(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1920(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1921(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1922(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1923(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1925(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        IList<ArrayList> ObtenhaRegistro1926(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// 1990 is the closing code of block 1 in this interface. It uses the same arguments as the
        /// other block 1 methods.
        /// </summary>
        IList<ArrayList> ObtenhaRegistro1990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        /// <summary>
        /// 0210 begins with 0 like the block 0 registers but is declared in this region. It returns
        /// the concrete List&lt;ArrayList&gt; rather than IList&lt;ArrayList&gt;, so an
        /// implementation must return exactly that type. Callers get List members such as AddRange
        /// without a cast.
        /// </summary>
        List<ArrayList> ObtenhaRegistro0210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai);
        #endregion
    }
}
