/*
 * A single static factory method returns the IMapeadorPainelControle mapper by calling the
 * inherited generic Crie<T>.
 */
using SabreFramework.Utilitarios.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;

namespace JalreDex.FachadaPersistencia.Mapeadores.Criadores
{
    public class CriadorMapeadorConfiguracoes : CriadorAbstrato
    {
        public static IMapeadorPainelControle CrieMapeadorPainelControle()
        {
            return Crie<IMapeadorPainelControle>();
        }
    }
}
