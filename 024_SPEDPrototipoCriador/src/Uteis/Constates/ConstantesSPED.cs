/*
 * Constant strings grouped in two classes: connection identifiers named for Filiais and Matriz,
 * and two layout file names equal to the ones FabricaDeConceitosSPED passes to Crie.
 */
using System;

namespace SPED.PrototipoCriador.Uteis.Constates
{
    public class ConstantesSPED
    {
        public const String IDENTIFICADOR_CNX_FILIAIS = "@@@_identificadorConexaoFiliais";
        public const String IDENTIFICADOR_CNX_MATRIZ = "@@@_identificadorConexaoMatriz";
    }

    public class LayoutsDocumentos
    {
        public const String SPED_FISCAL_ICMS = "Layout-4-SPEDFiscal.xml";
        public const String SPED_FISCAL_PISCOFINS = "Layout-103-SPEDPISCOFINS.xml";
    }
}
