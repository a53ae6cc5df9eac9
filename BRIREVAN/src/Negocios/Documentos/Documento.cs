/*
 * Builds a pipe-delimited file in three calls made in order. CarregueLayout turns the layout XML
 * into Bloco, Registro and Campo objects made by the factory. Preencha walks those records
 * depth-first, calling the service's method for each record once per parent line and appending
 * every returned line to one flat list while raising line counters. Grave then writes that list,
 * formatting each text value by its field's type and decimals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using BRIREVAN.Enumeradores;
using BRIREVAN.Fabricas;
using BRIREVAN.InterfacesNegocio;

namespace BRIREVAN.Negocios.Documentos
{
    /// <summary>
    /// A pipe-delimited digital document. Its layout (blocks, records and their fields) comes from an
    /// XML file in the Layouts folder beside the assembly of the document's class; each record's lines come from the data
    /// service's method "ObtenhaRegistro" + code, asked once per line of the parent record; the file
    /// is written when every line is in, so the closing records can count what came before them.
    /// </summary>
    public abstract class Documento : IDocumento, IInformacaoDigital
    {
        private readonly List<IBloco> blocos = new List<IBloco>();
        /// <summary>
        /// Every line in file order: a line is followed by all lines of its descendants before its
        /// next sibling line.
        /// </summary>
        private readonly List<DadosInformacaoDigital> linhas = new List<DadosInformacaoDigital>();

        /// <summary>
        /// Only stores the arguments; no layout is read until CarregueLayout is called.
        /// </summary>
        protected Documento(string grupo, string descricao, EnumeradorTipoDocumento tipoDocumento, string layout, FabricaAbstrataDocumento fabrica)
        {
            Grupo = grupo;
            Descricao = descricao;
            TipoDocumento = tipoDocumento;
            Layout = layout;
            Fabrica = fabrica;
        }

        public string Grupo { get; private set; }
        public string Descricao { get; private set; }
        public string Layout { get; private set; }
        public EnumeradorTipoDocumento TipoDocumento { get; private set; }
        public FabricaAbstrataDocumento Fabrica { get; private set; }
        public IList<IBloco> Blocos { get { return blocos; } }
        /// <summary>Progress of Preencha: records of the first level of the blocks filled, of how many.</summary>
        public long RegistrosProcessados { get; private set; }
        /// <summary>
        /// Set by CarregueLayout to the number of first-level records in all blocks. Preencha
        /// counts each of them once, even one without a service method, so the two end equal.
        /// </summary>
        public long NumeroRegistrosProcessar { get; private set; }

        public IBloco ObtenhaBloco(string identificador)
        {
            return blocos.FirstOrDefault(b => b.Identificador == identificador);
        }

        /// <summary>Reads the layout file (a name is looked up in the Layouts folder beside the document's assembly).</summary>
        public void CarregueLayout(string layout)
        {
            Layout = layout ?? Layout;
            // A relative name is resolved against the assembly of the runtime class, so a derived
            // document in another assembly reads its own Layouts folder.
            var arquivo = Path.IsPathRooted(Layout) ? Layout : Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Layouts", Layout);
            blocos.Clear();
            linhas.Clear();
            NumeroRegistrosProcessar = 0;
            foreach (var elemento in XDocument.Load(arquivo).Root.Elements("Bloco"))
            {
                var bloco = Fabrica.Crie<Bloco>();
                bloco.Identificador = (string)elemento.Attribute("Identificador");
                foreach (var registro in elemento.Elements("Registro"))
                {
                    bloco.Registros.Add(CrieRegistro(registro));
                    NumeroRegistrosProcessar++;
                }
                blocos.Add(bloco);
            }
        }

        private Registro CrieRegistro(XElement elemento)
        {
            var registro = Fabrica.Crie<Registro>();
            registro.Identificador = (string)elemento.Attribute("Identificador");
            // Campos is a whitespace-separated list of name[:type[decimals]]: "VL_DOC:N2" gives
            // type N with 2 decimals, "DT_INI:D" gives type D with 0, and a bare "REG" gives type
            // C with 0. A non-numeric decimals suffix makes int.Parse throw.
            foreach (var especificacao in ((string)elemento.Attribute("Campos")).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                var partes = especificacao.Split(':');
                var campo = Fabrica.Crie<Campo>();
                campo.Nome = partes[0];
                campo.Tipo = partes.Length > 1 ? partes[1].Substring(0, 1) : "C";
                campo.CasasDecimais = partes.Length > 1 && partes[1].Length > 1 ? int.Parse(partes[1].Substring(1)) : 0;
                registro.Campos.Add(campo);
            }
            foreach (var filho in elemento.Elements("Registro"))
                registro.Descendentes.Add(CrieRegistro(filho));
            return registro;
        }

        /// <summary>Asks the data service for the lines of every record, block by block, in layout order.</summary>
        public void Preencha(object servico)
        {
            // Lines and progress restart here, but the NumeroLinhas counters of blocks and records
            // are not reset.
            linhas.Clear();
            RegistrosProcessados = 0;
            foreach (Bloco bloco in blocos)
                foreach (Registro registro in bloco.Registros)
                    Preencha(servico, bloco, registro, null);
        }

        private void Preencha(object servico, Bloco bloco, Registro registro, DadosInformacaoDigital pai)
        {
            if (pai == null)
                RegistrosProcessados++;
            // Record C100 looks for ObtenhaRegistroC100; when the service has none, the record
            // gets no lines and its descendants are not visited.
            var metodo = ObtenhaMetodo(servico.GetType(), "ObtenhaRegistro" + registro.Identificador);
            if (metodo == null)
                return;

            object resultado;
            try
            {
                // The method receives the document, the block, the record and the parent line
                // (null at the first level), so it can read counters and the parent's values.
                resultado = metodo.Invoke(servico, new object[] { this, bloco, registro, pai });
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so the message names the record, and keeps the
                // service's exception as the inner one.
                throw new InvalidOperationException("Registro " + registro.Identificador + ": " + ex.InnerException.Message, ex.InnerException);
            }

            // A few records answer with a single line instead of a list of lines.
            var linhasRegistro = resultado is ArrayList ? new List<ArrayList> { (ArrayList)resultado } : (IEnumerable<ArrayList>)resultado;
            // A null answer gives no lines and no descendant calls; an answer that is neither an
            // ArrayList nor a sequence of ArrayList fails in the cast above.
            if (linhasRegistro == null)
                return;

            // ToList runs a lazy answer to its end before any of its lines is added, so the
            // service sees the counters as they were before this record's lines.
            foreach (var valores in linhasRegistro.ToList())
            {
                var dado = Fabrica.Crie<DadosInformacaoDigital>();
                dado.Defina(registro, valores, pai);
                linhas.Add(dado);
                // Counters rise before the descendants are filled. With two C100 lines that have
                // one C170 each, the list reads C100, C170, C100, C170; C100 counts 2 and the
                // block counts 4.
                registro.NumeroLinhas++;
                bloco.NumeroLinhas++;
                foreach (Registro filho in registro.Descendentes)
                    Preencha(servico, bloco, filho, dado);
            }
        }

        /// <summary>The most derived public method of that name (derived services hide the base's).</summary>
        private static MethodInfo ObtenhaMetodo(Type tipo, string nome)
        {
            // Searches from the runtime type upward and takes the first type that declares the
            // name, so a method redeclared in a derived service wins over the base one.
            for (; tipo != null; tipo = tipo.BaseType)
            {
                var metodo = tipo.GetMethod(nome, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (metodo != null)
                    return metodo;
            }
            return null;
        }

        /// <summary>Writes the lines as "|field|field|" (only the layout's fields), ISO-8859-1, CRLF.</summary>
        public void Grave(string arquivo)
        {
            using (var escritor = new StreamWriter(arquivo, false, Encoding.GetEncoding("ISO-8859-1")))
            {
                escritor.NewLine = "\r\n";
                foreach (var linha in linhas)
                {
                    var texto = new StringBuilder("|");
                    // One cell per layout field, read at value position i + 1: values past the
                    // last field are dropped and missing ones write empty, so fields REG and
                    // DT_INI with values ["0000"] give "|0000||".
                    for (int i = 0; i < linha.Registro.Campos.Count; i++)
                        texto.Append(Formate(linha.Registro.Campos[i], linha.Valores.ObtenhaValor(i + 1))).Append('|');
                    escritor.WriteLine(texto.ToString());
                }
            }
        }

        private static readonly string[] formatosData = { "dd/MM/yyyy", "yyyy-MM-dd", "dd-MM-yyyy", "ddMMyyyy", "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss" };

        private static string Formate(ICampo campo, string valor)
        {
            DateTime data;
            decimal numero;
            if (campo.Tipo == "D" && DateTime.TryParseExact(valor, formatosData, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                return data.ToString("ddMMyyyy");
            // Parses with the invariant culture, then writes a decimal comma: "1234.5" in an N2
            // field is written "1234,50". Text that does not parse, such as an empty value, is
            // written unchanged, like any type C field.
            if (campo.Tipo == "N" && decimal.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
                return numero.ToString("F" + campo.CasasDecimais, CultureInfo.InvariantCulture).Replace('.', ',');
            return valor;
        }
    }

    /// <summary>
    /// A block's NumeroLinhas rises for every line of any record, at any depth, inside the block.
    /// </summary>
    public class Bloco : IBloco
    {
        private readonly List<IRegistro> registros = new List<IRegistro>();

        public string Identificador { get; set; }
        public int NumeroLinhas { get; set; }
        public IList<IRegistro> Registros { get { return registros; } }
    }

    /// <summary>
    /// NumeroLinhas counts this record's own lines across all parent lines, not its descendants'
    /// lines.
    /// </summary>
    public class Registro : IRegistro
    {
        private readonly List<IRegistro> descendentes = new List<IRegistro>();
        private readonly List<ICampo> campos = new List<ICampo>();

        public string Identificador { get; set; }
        public int NumeroLinhas { get; set; }
        public IList<IRegistro> Descendentes { get { return descendentes; } }
        public IList<ICampo> Campos { get { return campos; } }
    }

    public class Campo : ICampo
    {
        public string Nome { get; set; }
        public string Tipo { get; set; }
        public int CasasDecimais { get; set; }
    }

    public class DadosInformacaoDigital : IDadosInformacaoDigital
    {
        public IRegistro Registro { get; private set; }
        public ValorInformacaoDigital Valores { get; private set; }
        public IValorInformacaoDigital Valor { get { return Valores; } }
        public IDadosInformacaoDigital Ancestral { get; private set; }

        public void Defina(IRegistro registro, ArrayList valores, IDadosInformacaoDigital ancestral)
        {
            Registro = registro;
            // The values are turned into text here, so changing the ArrayList afterwards does not
            // change the line.
            Valores = new ValorInformacaoDigital(valores);
            Ancestral = ancestral;
        }
    }

    /// <summary>
    /// A line's values kept as text: dates as dd/MM/yyyy, numbers in invariant form; the layout's
    /// field types format them when the file is written.
    /// </summary>
    public class ValorInformacaoDigital : IValorInformacaoDigital
    {
        private readonly List<string> valores;

        public ValorInformacaoDigital(IEnumerable valores)
        {
            this.valores = valores.Cast<object>().Select(Texto).ToList();
        }

        public string ObtenhaValor(int posicao)
        {
            // Positions start at 1; a position past the last value gives an empty text.
            return posicao <= valores.Count ? valores[posicao - 1] : string.Empty;
        }

        public void AtribuaValor(int posicao, string valor)
        {
            valores[posicao - 1] = valor;
        }

        /// <summary>
        /// Numbers go through IFormattable with the invariant culture, so a decimal 1234.5 becomes
        /// "1234.5", which Formate reads back the same way; a DateTime is written in the first of
        /// Formate's date formats.
        /// </summary>
        private static string Texto(object valor)
        {
            if (valor == null || valor is DBNull)
                return string.Empty;
            if (valor is DateTime)
                return ((DateTime)valor).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            var formatavel = valor as IFormattable;
            return formatavel != null ? formatavel.ToString(null, CultureInfo.InvariantCulture) : valor.ToString();
        }
    }
}
