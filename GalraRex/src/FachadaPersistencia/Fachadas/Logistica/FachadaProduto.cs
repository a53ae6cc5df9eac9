/*
 * Looks up a product by its code for callers of IFachadaProduto, passing each call to a new
 * MapeadorProduto, which gives null when no product row has that code.
 */
using GalraRex.FachadaPersistencia.Mapeadores.Logistica;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace GalraRex.FachadaPersistencia.Fachadas.Logistica
{
    [InterfaceReferencia(typeof(IFachadaProduto))]
    public class FachadaProduto : IFachadaProduto
    {
        public IProduto Consultar(string codigo)
        {
            return new MapeadorProduto().Consultar(codigo);
        }
    }
}
