/*
 * Checks access against a shared, static set of permission definitions, and encodes passwords by
 * shifting each character. Liberacoes must be assigned before ValidarPermissao runs, because the
 * check walks its groups directly.
 */
using ZennoVio.DominioProblema.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZennoVio.Utilitarios
{
    public static class UtlPermissao
    {

        public static DefinicaoUsuario Liberacoes { get; set; }

        public static bool ValidarPermissao(long CodUsuario, EPermissaoFuncionalidade ePermissao, EPermissaoLiberacao eLiberacao)
        {
            bool Permissao = false;


            // Every group is scanned with no early exit. Access is granted if any entry that
            // matches both the functionality and the release has Status true; if none match, the
            // result is false.
            foreach (var item in Liberacoes.GrupoPermissoes)
            {
                List<PermissaoFuncionalidades> ListaFuncionalidades = item.PermissaoFuncionalidades.FindAll(x => x.eFuncionalidade == ePermissao);
                foreach (var dados in ListaFuncionalidades)
                {
                    List<PermissaoLiberacoes> ListacLiberacoes = dados.PermissaoLiberacoes.FindAll(x => x.eLiberacao == eLiberacao);
                    foreach (var liberacao in ListacLiberacoes)
                    {
                        Permissao = Permissao || liberacao.Status;
                    }
                }

            }
            return Permissao;

        }

        public static string CriptografiaSistemaLegado(string senha)
        {
            StringBuilder sb = new StringBuilder();
            string senhaMaiscula = senha.ToUpper();
            for (int i = 0; i < senhaMaiscula.Length; i++)
            {
                char character = senhaMaiscula[i];
                int charCode = character;
                // Each uppercased character's code is raised by 28, so 'A' (65) becomes ']' (93).
                // Kriptografiar applies the same shift.
                char valor = (char)(charCode + 28);
                sb.Append(valor);
            }
            return sb.ToString();
        }
    }
}
