/*
 * Properties screen contract for a controller to drive. It exposes plain values such as culture,
 * application name, path, version and server-configuration file. It also exposes the connection
 * and culture combos, file and folder dialogs, and the parameter and assembly grids.
 */
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win.Controles;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TortaFen.Interfaces
{
    public interface IPropriedadesAplicacao : ITela
    {
        SbComboBox ComboConexao { get; }

        string Cultura { get; set; }

        string NomeAplicacao { get; set; }

        string CaminhoAplicacao { get; set; }

        bool ServidorEstahRemoto { get; set; }

        SbComboBox ComboCultura { get; }

        string ArquivoConfServidor { get; set; }

        string IndentificadorConexao { get; set; }

        OpenFileDialog DialogoCaminho { get; }

        FolderBrowserDialog FolderBrowserDialog { get; }

        DataGridView GradeParametros { get; }

        DataGridView GradeAssemblies { get; }

        string ModuloSelecionado { get;set; }

        /// <summary>
        /// Modulos can be replaced as a whole, while IdentificadoresConexoes below is get-only.
        /// </summary>
        IList<string> Modulos { get; set; }

        string Versao { get; set; }

        IList<string> IdentificadoresConexoes { get; }
    }
}
