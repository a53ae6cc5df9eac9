/*
 * Certificate status codes: selecionado is 1, naoSelecionado 2, senhaNaoInformada 3.
 */
using SabreFramework.Enumeradores;



namespace GalraRex.NFSe
{
    internal enum EStatusCertificado { selecionado = 1, naoSelecionado, senhaNaoInformada }
}
