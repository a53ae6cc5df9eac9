using System.Collections.Generic;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.Controladores;

namespace DradaRix.Controle.Controladores
{
    /// <summary>
    /// Base dos editores de lista do cadastro de pessoas (telefones, endereços): o item dos campos
    /// é incluído na grade, grava sobre o item corrente ou o remove; o item corrente é levado aos
    /// campos.
    /// </summary>
    public abstract class ControladorCadastroLista<T> : IControladorCadastroLista where T : class
    {
        protected abstract BindingSource Grade { get; }
        protected abstract T Crie();
        /// <summary>Passa os campos da tela para o item.</summary>
        protected abstract void Preencha(T item);
        /// <summary>Passa o item para os campos da tela.</summary>
        protected abstract void Exiba(T item);
        protected abstract IList<string> ObtenhaInconsistencias();
        protected abstract void ExibaInconsistencias(IList<string> inconsistencias);

        public bool DadosTelaOK()
        {
            var inconsistencias = ObtenhaInconsistencias();
            if (inconsistencias.Count > 0)
                ExibaInconsistencias(inconsistencias);
            return inconsistencias.Count == 0;
        }

        public void Adicionar()
        {
            var item = Crie();
            Preencha(item);
            Grade.Add(item);
        }

        public void Atualizar()
        {
            var item = Grade.Current as T;
            if (item == null)
                return;
            Preencha(item);
            Grade.ResetCurrentItem();
        }

        public void Remover()
        {
            if (Grade.Current != null)
                Grade.RemoveCurrent();
        }

        public void AjudanteCaracterizacaoCIH()
        {
            var item = Grade.Current as T;
            if (item != null)
                Exiba(item);
        }
    }
}
