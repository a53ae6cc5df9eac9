/*
 * Checks a typed password against the one stored in an ICredencial. It shifts the characters of
 * the typed password and compares the result with credencial.Senha. The shown methods don't read
 * the Empresa and Credencial properties.
 */
using System;
using System.Text;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Seguranca.Interfaces;

namespace DradaRix.DominioProblema
{
    [Serializable]
    [Singleton]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IAutenticacao))]
    public class Autenticacao : IAutenticacao
    {
        public IEmpresa Empresa { get; set; }
        public ICredencial Credencial { get; set; }

        /// <summary>
        /// Returns true only when the transformed password equals credencial.Senha exactly, as an
        /// ordinal, case-sensitive match. A null credencial, Senha or senha throws instead of
        /// returning false.
        /// </summary>
        public bool AutenticacaoLegada(ICredencial credencial, string senha)
        {
            string _senha = CriptografiaSistemaLegado(senha);
            if (credencial.Senha.Equals(_senha))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Upper-cases the text with the current culture, then adds 28 to each character code. For
        /// example, "ab" becomes "AB" (65, 66) and then "]^" (93, 94). The length never changes.
        /// </summary>
        private string CriptografiaSistemaLegado(string senha)
        {
            StringBuilder _senhaCriptografica = new StringBuilder();
            string senhaComLetrasMaiusculas = senha.ToUpper();
            for (int i = 0; i < senhaComLetrasMaiusculas.Length; i++)
            {
                char caracter = senhaComLetrasMaiusculas[i];
                int numero = caracter;
                char novoCaracter = (char)(numero + 28);
                _senhaCriptografica.Append(novoCaracter);
            }
            return _senhaCriptografica.ToString();
        }
    }
}
