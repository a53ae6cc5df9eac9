/*
 * Edits a person's phones through the generic list editor, moving the DDD, prefix, suffix and type
 * between the screen fields and phone objects held in the screen's grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace DradaRix.Controle.Controladores
{
    /// <summary>Controlador da lista de telefones de uma pessoa.</summary>
    public class ControladorCadastroTelefone : ControladorCadastroLista<ITelefone>, IControladorCadastroTelefone
    {
        private readonly ICadastroTelefone _tela;

        public ControladorCadastroTelefone(ICadastroTelefone tela)
        {
            _tela = tela;
        }

        protected override BindingSource Grade
        {
            // The screen is asked on every access, so the base class works on whatever grid the
            // screen returns at that moment.
            get { return _tela.ObtenhaGrade(); }
        }

        protected override ITelefone Crie()
        {
            return CriadorConceitosPessoa.CrieTelefone();
        }

        protected override void Preencha(ITelefone telefone)
        {
            // The code is not written here, so a new phone keeps the code CrieTelefone gave it and
            // an updated phone keeps its own.
            telefone.DDD = _tela.DDD;
            telefone.Prefixo = _tela.Prefixo;
            telefone.Sufixo = _tela.Sufixo;
            telefone.Tipo = _tela.TipoTelefone;
        }

        protected override void Exiba(ITelefone telefone)
        {
            _tela.Codigo = telefone.Codigo;
            _tela.DDD = telefone.DDD;
            _tela.Prefixo = telefone.Prefixo;
            _tela.Sufixo = telefone.Sufixo;
            _tela.TipoTelefone = telefone.Tipo;
        }

        protected override IList<string> ObtenhaInconsistencias()
        {
            var inconsistencias = new List<string>();
            if (string.IsNullOrWhiteSpace(_tela.DDD))
                inconsistencias.Add("Informe o DDD.");
            // A missing prefix, a missing suffix or both give a single message; with the DDD blank
            // and no type chosen, the list holds two messages.
            if (string.IsNullOrWhiteSpace(_tela.Prefixo) || string.IsNullOrWhiteSpace(_tela.Sufixo))
                inconsistencias.Add("Informe o número do telefone.");
            if (_tela.TipoTelefone == null)
                inconsistencias.Add("Informe o tipo do telefone.");
            return inconsistencias;
        }

        protected override void ExibaInconsistencias(IList<string> inconsistencias)
        {
            _tela.ExibaInconsistencias(inconsistencias);
        }
    }
}
