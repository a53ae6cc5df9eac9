/*
 * Panel contract that exposes its controls directly for a controller to read and fill: the type
 * combo, the identifier, value, name and description edits, and the values grid.
 */
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win.Controles;
using System.Windows.Forms;

namespace TortaFen.Interfaces
{
    public interface IPainelParametroAplicacao : ITela
    {
        SbComboBox CbxTipo {get;}

        SbTextEdit TxtIdentificador {get;}

        SbTextEdit TxtValor {get;}

        DataGridView GradeValores {get;}

        SbTextEdit TxtNomeParamentro {get;}

        SbTextEdit TxtDescricao {get;}
    }
}
