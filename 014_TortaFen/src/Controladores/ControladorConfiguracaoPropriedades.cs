/*
 * Edits the application's property settings, held in
 * PropriedadesAplicacao.Instancia.Configuracoes, through an IPropriedadesAplicacao screen.
 * Pesquisar loads an XML file picked in a dialog and copies its settings onto the screen, taking
 * the loaded module-to-assemblies dictionary as _dicionarioAssemblies. The module and assembly
 * methods then edit that dictionary and rebind the grids. Salvar and Alterar both run
 * MontePropriedadeSistema to write the screen values back into Configuracoes, then save them to a
 * file chosen in a save dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TortaFen.Criadores;
using TortaFen.Excecoes;
using TortaFen.Interfaces;
using TortaFen.utilitarios;
using SabreFramework.Apresentacao;
using SabreFramework.Apresentacao.Gerenciadores;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Distribuicao;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Globalizacao;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Utilitarios;
using SabreFramework.Utilitarios.Parametrizacao;


namespace TortaFen.Controladores
{
    public class ControladorConfiguracaoPropriedades : ControladorAbstratoApresentacao, IControladorConfiguracaoPropriedades
    {
        private IPropriedadesAplicacao _tela;
        /// <summary>
        /// Maps each module name to its assemblies. It starts empty, and after Pesquisar it is the
        /// same object as the Configuracoes dictionary, so edits here change the singleton
        /// directly.
        /// </summary>
        private IDictionary<string, IList<AssemblyModulo>> _dicionarioAssemblies = new Dictionary<string, IList<AssemblyModulo>>();
        /// <summary>
        /// Writer that Salvar and Alterar use to save the assembled properties to the chosen file.
        /// </summary>
        private SalvarCatalogoBancoDeDados SalvarPropriedadesAplicacao = new SalvarCatalogoBancoDeDados();


        public ControladorConfiguracaoPropriedades(ITela tela) : base(tela)
        {
            // The as cast leaves _tela null when the screen is not an IPropriedadesAplicacao;
            // every method here dereferences _tela, so the screen must implement it.
            _tela = tela as IPropriedadesAplicacao;
        }

        /// <summary>
        /// This constructor sets _tela from the given screen, as the single-argument one does.
        /// </summary>
        public ControladorConfiguracaoPropriedades(ITela tela, bool EhControladorPadrao)
            : base(tela, EhControladorPadrao)
        {
            _tela = tela as IPropriedadesAplicacao;
        }

        private bool CarregarXmlPropriedades()
        {
            if (_tela.DialogoCaminho.ShowDialog() != DialogResult.OK)
                return false;
            // A cancelled dialog or an empty file name loads nothing and returns false.
            if (!string.IsNullOrEmpty(_tela.DialogoCaminho.FileName))
            {
                // The chosen path is split into directory and file name for the XML utility, while
                // Carregue receives the dialog's SafeFileName.
                UtilitarioDeXML utilitarioXML =
                    new UtilitarioDeXML(Path.GetDirectoryName(_tela.DialogoCaminho.FileName),
                                        Path.GetFileName(_tela.DialogoCaminho.FileName));
                utilitarioXML.Carregue(_tela.DialogoCaminho.SafeFileName);
                _tela.ArquivoConfServidor = PropriedadesAplicacao.Instancia.Configuracoes.ArquivoConfigServidor;
                _tela.CaminhoAplicacao = PropriedadesAplicacao.Instancia.Configuracoes.CaminhoAplicacao;
                _tela.NomeAplicacao = PropriedadesAplicacao.Instancia.Configuracoes.Nome;
                // Selects the first connection identifier, so the loaded list must hold at least
                // one entry or the index throws.
                _tela.ComboConexao.SelectedItem = PropriedadesAplicacao.Instancia.Configuracoes.ListaIdentificadores[0];
                _tela.Cultura = PropriedadesAplicacao.Instancia.Configuracoes.Cultura;
                // Versao must be set, since ToString is called on it directly.
                _tela.Versao = PropriedadesAplicacao.Instancia.Configuracoes.Versao.ToString();
                _tela.ServidorEstahRemoto = PropriedadesAplicacao.Instancia.Configuracoes.ObjetosDistribuidos;
                _tela.Modulos = PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies.Keys.ToList();
                // Takes the dictionary by reference instead of copying it; the ReferenceEquals
                // check in MontePropriedadeSistema depends on this.
                _dicionarioAssemblies = PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies;
                // Binds a List of ParametroAplicacao, the type MontePropriedadeSistema requires
                // before it rewrites the stored parameters.
                _tela.GradeParametros.DataSource =
                    PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros.Values.ToList();

                return true;
            }
            return false;

        }

        public void AdicionarAssembly()
        {
            string caminhoAssembly = ObtenhaArquivo("(*.dll;*.exe)|*.dll;*.exe");
            // Any failure below is rethrown as CarregamentoAssemblyException with the path and the
            // original message. This includes the empty path left by a cancelled dialog and a
            // selected module that is not a key.
            try
            {
                Assembly assembly = Assembly.LoadFile(caminhoAssembly);
                // The module takes the assembly's short name and its full name, with both flags
                // set true.
                AssemblyModulo modulo = new AssemblyModulo(true, true, assembly.GetName().Name, assembly.FullName);
                IList<AssemblyModulo> lista = _dicionarioAssemblies[_tela.ModuloSelecionado];
                // The new module goes into the dictionary's own list, and the grid gets a copy so
                // the rebinding presents a new object.
                lista.Add(modulo);
                _tela.GradeAssemblies.DataSource = new List<AssemblyModulo>(lista);
            }
            catch (System.Exception e)
            {

                throw new CarregamentoAssemblyException("30", string.Format("Assembly {0} não carregado. \r\n {1}",
                                                                       caminhoAssembly,
                                            e.Message));
                }
            }

        public void IniciarInformacoes()
        {
            // Skipped in design mode so the designer never queries the connection catalog or the
            // culture list.
            if (!UtilitarioSistema.SbDesignMode)
            {
                _tela.ComboConexao.DataSource = ObtenhaTodosIdetificadoresConexoes();
                _tela.ComboCultura.DataSource = ObtenhaTodasLinguagensCatalogadas();
            }
        }

        public string ObtenhaCaminho()
        {
            // A cancelled folder dialog keeps the current application path.
            return _tela.FolderBrowserDialog.ShowDialog() == DialogResult.OK ? _tela.FolderBrowserDialog.SelectedPath : _tela.CaminhoAplicacao;
        }

        public string ObtenhaArquivoConfServidor()
        {
            // On OK only the file name, without its folder, is returned; otherwise the current
            // value stays.
            return _tela.DialogoCaminho.ShowDialog() == DialogResult.OK ? _tela.DialogoCaminho.SafeFileName : _tela.ArquivoConfServidor;
        }

        public void AdicioneModulo(string modulo)
        {
            // A duplicate name only raises an informational message and leaves the dictionary
            // unchanged.
            if (!_dicionarioAssemblies.ContainsKey(modulo))
            {
                _dicionarioAssemblies.Add(modulo, new List<AssemblyModulo>());
                _tela.Modulos = _dicionarioAssemblies.Keys.ToList();
            }
            else
            {
                GerenciadorMensagem.Instancia.PubliqueMensagem("Atenção!", "Este módulo já está registrado.", EnumeradorTipoMensagem.INFORMATIVA);
            }

        }

        public void ApresentarAssembliesModuloSelecionado(string modulo)
        {
            // Binds the dictionary's own list, not a copy, and the module must already be a key.
            _tela.GradeAssemblies.DataSource = _dicionarioAssemblies[modulo];
        }
        public void ExcluirAssembly()
        {
            // Needs at least one selected row. The first selected item is removed from the current
            // module's list, and the grid is rebound to a copy.
            AssemblyModulo modulo = _tela.GradeAssemblies.SelectedRows[0].DataBoundItem as AssemblyModulo;
            _dicionarioAssemblies[_tela.ModuloSelecionado].Remove(modulo);
            _tela.GradeAssemblies.DataSource = new List<AssemblyModulo>(_dicionarioAssemblies[_tela.ModuloSelecionado]);
        }

        public void ExcluirModuloSelecionado(string modulo)
        {
            // Removed only when the user confirms; the module list is refilled and the assembly grid
            // cleared either way.
            if (GerenciadorMensagem.Instancia.PubliqueMensagem("Exclusão de Módulo", string.Format("Confirma a exclusão do módulo {0}?", modulo), EnumeradorTipoMensagem.INTERROGATIVA).Equals(EnumeradorResultadoDialogo.RESULTADO_SIM))
                _dicionarioAssemblies.Remove(modulo);
            _tela.Modulos = _dicionarioAssemblies.Keys.ToList();
            _tela.GradeAssemblies.DataSource = new List<AssemblyModulo>();
        }


        private IList<string> ObtenhaTodasLinguagensCatalogadas()
        {
            return Cultura.ObtenhaLinguagens();
        }

        private IList<string> ObtenhaTodosIdetificadoresConexoes()
        {
            return CatalogoBancoDados.ObtenhaIdentificadoresConexoes();
        }

        private string ObtenhaArquivo(string filtro)
        {
            _tela.DialogoCaminho.DefaultExt = filtro;
            if (_tela.DialogoCaminho.ShowDialog() != DialogResult.OK)
                return string.Empty;
            return _tela.DialogoCaminho.FileName;
        }

        public override void Novo()
        {
            // Clears both grids but keeps _dicionarioAssemblies and Configuracoes. The parameter
            // grid source is then null, so MontePropriedadeSistema leaves the stored parameters
            // unchanged.
            _tela.GradeAssemblies.DataSource = null;
            _tela.GradeParametros.DataSource = null;
        }

        public override void Editar()
        {
           
        }

        public override void Alterar()
        {
            // Configuracoes is updated before the dialog opens, so cancelling the save still
            // leaves the screen values in the singleton.
            MontePropriedadeSistema();
            SaveFileDialog dialogoCaminho = new SaveFileDialog()
            {
                Title = "Salvar aquivo de propriedades",
                AddExtension = true,
                DefaultExt = "xml"
            };
            // A cancelled dialog saves nothing.
            if (dialogoCaminho.ShowDialog() != DialogResult.OK)
                return;
            SalvarPropriedadesAplicacao.SalvarPropriedadesAplicacao(dialogoCaminho.FileName);
        }

        private void MontePropriedadeSistema()
        {
            PropriedadesAplicacao.Instancia.Configuracoes.Cultura = _tela.ComboCultura.Text;
            PropriedadesAplicacao.Instancia.Configuracoes.Nome = _tela.NomeAplicacao;
            // The version is rebuilt from the screen's text by SinalizadorVersao.
            PropriedadesAplicacao.Instancia.Configuracoes.Versao = new SinalizadorVersao(_tela.Versao);
            PropriedadesAplicacao.Instancia.Configuracoes.ObjetosDistribuidos = _tela.ServidorEstahRemoto;
            PropriedadesAplicacao.Instancia.Configuracoes.CaminhoAplicacao = _tela.CaminhoAplicacao;
            // After Pesquisar both names point to one dictionary. Clear would then empty the
            // source before the loop reads it and every module would be lost, so the copy runs
            // only for distinct objects.
            if (!ReferenceEquals(PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies, _dicionarioAssemblies))
            {
                PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies.Clear();
                // The same assembly lists are added, not copies, so both dictionaries share them.
                foreach (KeyValuePair<string, IList<AssemblyModulo>> par in _dicionarioAssemblies)
                    PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies.Add(par.Key, par.Value);
            }
            // The identifier list is rebuilt from the screen and every entry is marked active and
            // default, so with three identifiers all three carry EhPadrao true.
            PropriedadesAplicacao.Instancia.Configuracoes.ListaIdentificadores.Clear();
            IdentificadorDadosConexao identificador = null;
            ParametroAplicacao parametro;
            foreach (string identificadores in _tela.IdentificadoresConexoes)
            {
                identificador = new IdentificadorDadosConexao {Ativa = true, EhPadrao = true, Identificador = identificadores};
                PropriedadesAplicacao.Instancia.Configuracoes.ListaIdentificadores.Add(identificador);
            }
            // Parameters are rewritten only when the grid holds an IList of ParametroAplicacao, as
            // Pesquisar binds; otherwise Configuracoes keeps its current parameters.
            if (_tela.GradeParametros.DataSource != null &&
                _tela.GradeParametros.DataSource is IList<ParametroAplicacao>)
            {
                PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros.Clear();
                foreach (ParametroAplicacao parametrosAtuais in _tela.GradeParametros.DataSource as IList<ParametroAplicacao>)
                {
                    // Each parameter is rebuilt with its name and description, and its existing
                    // value objects are added under their identifiers. The outer dictionary is
                    // keyed by parameter name.
                    parametro = new ParametroAplicacao(parametrosAtuais.Nome, parametrosAtuais.Descricao);
                    parametro.Nome = parametrosAtuais.Nome;
                    parametro.Descricao = parametrosAtuais.Descricao;
                    foreach (IValorParametroAplicacao valorAtual in parametrosAtuais.Valores.Values)
                    {
                        parametro.Valores.Add(valorAtual.Identificador, valorAtual);
                    }
                    PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros.Add(parametrosAtuais.Nome, parametro);
                }
            }
        }

        public override void Excluir()
        {
           
        }

        public override void Cancelar()
        {
            
        }

        public override void Pesquisar()
        {
            // Whether the load succeeded is not used.
            CarregarXmlPropriedades();
        }

        public override void Salvar()
        {
             // Same steps as Alterar: Configuracoes is assembled first, then a cancelled save
             // dialog writes nothing.
             MontePropriedadeSistema();
            SaveFileDialog dialogoCaminho = new SaveFileDialog()
            {
                Title = "Salvar aquivo de propriedades",
                AddExtension = true,
                DefaultExt = "xml"
            };
            if (dialogoCaminho.ShowDialog() != DialogResult.OK)
                return;
            SalvarPropriedadesAplicacao.SalvarPropriedadesAplicacao(dialogoCaminho.FileName);
        }

        #region IPaginadorRegistros Members

        public void AlterarCondicaoEdicao(bool valor)
        {
            
        }

        #endregion
    }
}
