/*
 * Wraps the NF-e web service calls and the file handling around them. The service methods read
 * their settings from the current user's nfe registry key: state, version, series, environment,
 * proxy and base folder. From these they choose an endpoint and SOAP header, attach a client
 * certificate found by serial number, and send an XML request that is either built in code or
 * loaded from a file. Most of them save the reply under the base folder's nfe\retornos directory.
 * The reply is then handled as text with the ns4 prefix removed, and RetornaValorTag cuts short
 * status strings out of it, often shaped as status code, hyphen, message. The static helpers
 * clean, trim, format and de-accent text for those requests, and ValidarXML shares the static ret
 * flag with its static schema handler.
 */
using System;
using System.IO;
using System.Xml;
using System.Web.Services;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using Microsoft.Win32;
using System.Xml.Xsl;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Collections;
using System.Windows.Forms;

namespace nfec
{
    /// <summary>
    /// Mixes static text helpers with instance methods that each call one web service; the instance
    /// methods keep no fields of their own, and the only mutable state, ret, is static and so
    /// shared by every instance in the process.
    /// </summary>
    class util
    {
        /// <summary>
        /// Appended to the titles of NfeConsulta's trace dialogs.
        /// </summary>
        private const string vr = "v6.5.1";
        /// <summary>
        /// Result flag of the most recent ValidarXML run; it is static because the static schema
        /// handler has to clear it, so validations running at the same time share and overwrite
        /// this one flag.
        /// </summary>
        public static Boolean ret;

        /// <summary>
        /// Maps a two-letter state abbreviation to its numeric code with an exact, case-sensitive
        /// comparison, so "RJ" gives 33 while "rj", " RJ" or an unknown abbreviation falls through
        /// to 0. Callers put the result straight into the cUF header field, so a bad
        /// UnidadeFederada setting sends "0" instead of failing here.
        /// </summary>
        public static int CodUFIBGE(string UF)
        {
            //Tabela de codigos de UF
            //tCodUfIBGE simpleType
            //Enumeração com os códigos IBGE de Estado
            //11 – Rondônia  12 – Acre        27 – Alagoas            43 – Rio Grande do Sul  
            //13 – Amazonas  14 – Roraima     28 – Sergipe            50 – Mato Grosso do Sul
            //15 – Pará      16 – Amapá       29 – Bahia              51 – Mato Grosso
            //17 – Tocantins 21 – Maranhão    31 – Minas Gerais       52 – Goiás
            //22 – Piauí     23 – Ceará       32 – Espírito Santo     53 – Distrito Federal
            //24 – RioGrandedoNorte           33 – Rio de Janeiro     35 – São Paulo
            //25 – Paraíba   26 - Pernambuco   41 – Paraná
            //42 – Santa Catarina
            if (UF == "RO") return 11;
            if (UF == "AC") return 12;
            if (UF == "AM") return 13;
            if (UF == "RR") return 14;
            if (UF == "PA") return 15;
            if (UF == "AP") return 16;
            if (UF == "TO") return 17;
            if (UF == "MA") return 21;
            if (UF == "PI") return 22;
            if (UF == "CE") return 23;
            if (UF == "RN") return 24;
            if (UF == "PB") return 25;
            if (UF == "PE") return 26;
            if (UF == "AL") return 27;
            if (UF == "SE") return 28;
            if (UF == "BA") return 29;
            if (UF == "MG") return 31;
            if (UF == "ES") return 32;
            if (UF == "RJ") return 33;
            if (UF == "SP") return 35;
            if (UF == "PR") return 41;
            if (UF == "SC") return 42;
            if (UF == "RS") return 43;
            if (UF == "MS") return 50;
            if (UF == "MT") return 51;
            if (UF == "GO") return 52;
            if (UF == "DF") return 53;
            return 0;
        }
        
        
        /// <summary>
        /// Replaces accented letters by position: each character of com_acento is swapped for the
        /// character at the same index of sem_acento, one Replace pass per pair, so "Ação" becomes
        /// "Acao". Letters missing from the first string, such as ñ, pass through untouched.
        /// </summary>
        private static string retiraAcentos(string texto)
        {
            // The two strings must keep the same length and stay aligned; both hold 46 characters,
            // and a shorter second string would throw an index exception inside the loop.
            string com_acento = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
            string sem_acento = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";

            for (int i = 0; i < com_acento.Length; i++)
            {
                texto = texto.Replace(com_acento[i].ToString(), sem_acento[i].ToString());
            }
            return texto;
        }


        /// <summary>
        /// Escapes the five XML special characters so the text can sit inside an element or
        /// attribute value; for example, Tom &amp; "Jerry" becomes Tom &amp;amp;
        /// &amp;quot;Jerry&amp;quot;.
        /// </summary>
        public static string retiraCaracteres(string texto)
        {
            // Ampersands are escaped first, because escaping them later would turn the &lt;
            // produced below into &amp;lt;.
            string t = texto.Replace("&", "&amp;");
            t = t.Replace("<", "&lt;");
            t = t.Replace(">", "&gt;");
            t = t.Replace("\"", "&quot;");
            t = t.Replace("'", "&#39;");
            return t;
        }


        /// <summary>
        /// Loads the XML file at path and returns the OuterXml of the first element named tag, in
        /// document order. It returns null when there is no such element, and also after showing a
        /// message box when loading fails.
        /// </summary>
        public string retornaXmlTag(string path, string tag)
        {
            string v_xml = null;
            XmlDocument doc = new XmlDocument();
            // With no resolver, any DTD or external entity referenced by the file is not fetched
            // while loading.
            doc.XmlResolver = null;

            try
            {
                doc.Load(path);
                XmlNodeList elemList = doc.GetElementsByTagName(tag);
                
                // Only the first match is kept; the break leaves the loop after one element.
                foreach (XmlNode element1 in elemList)
                {                    
                    v_xml = element1.OuterXml.ToString();
                    break;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Ocorreu o erro.\n" + e.Message);
            }

            return v_xml;
        }

        /// <summary>
        /// Strips the punctuation of formatted numbers (dots, hyphens, slashes, parentheses) and a
        /// handful of symbols, escapes ampersands, trims the result and removes accents. For
        /// example, " 12.345.678/0001-90 " becomes "12345678000190", which is how NfeCadastro
        /// cleans the CNPJ it sends.
        /// </summary>
        public static string LimpaTexto(string strTexto)
        {
            string v_strTexto = strTexto;

            if (v_strTexto != null || v_strTexto != string.Empty)
            {
                v_strTexto = v_strTexto.Replace(".", string.Empty);
                v_strTexto = v_strTexto.Replace("-", string.Empty);
                v_strTexto = v_strTexto.Replace("/", string.Empty);
                v_strTexto = v_strTexto.Replace("(", string.Empty);
                v_strTexto = v_strTexto.Replace(")", string.Empty);
                v_strTexto = v_strTexto.Replace("*", string.Empty);
                v_strTexto = v_strTexto.Replace("@", string.Empty);
                v_strTexto = v_strTexto.Replace("#", string.Empty);
                v_strTexto = v_strTexto.Replace("$", string.Empty);
                // Ampersands are escaped, not removed, so "A&B" comes out as "A&amp;B"; the
                // removals that follow do not touch the entity's letters or semicolon.
                v_strTexto = v_strTexto.Replace("&", "&amp;");
                v_strTexto = v_strTexto.Replace("$", string.Empty);
                v_strTexto = v_strTexto.Replace("~", string.Empty);
                v_strTexto = v_strTexto.Replace("^", string.Empty);
                v_strTexto = v_strTexto.Replace("`", string.Empty);
                v_strTexto = v_strTexto.Replace("´", string.Empty);
            }

            // Trimming runs before accent removal, so only surrounding whitespace is cut and inner
            // spaces remain.
            return retiraAcentos(v_strTexto.Trim());
        }


        /// <summary>
        /// Keeps at most the first digitos characters: ("ABCDEF", 3) gives "ABC", and text no
        /// longer than the limit is returned as it is.
        /// </summary>
        public static string CortaTexto(string texto, int digitos)
        {
            if (texto.Length > digitos)
                return texto.Substring(0, digitos);
            else
                return texto;
        }

        /// <summary>
        /// Keeps at most the last digitos characters, starting at Length - digitos: ("ABCDEF", 3)
        /// starts at index 3 and gives "DEF"; shorter text is returned unchanged.
        /// </summary>
        public static string CortaTextoEsquerda(string texto, int digitos)
        {
            if (texto.Length > digitos)
                return texto.Substring(texto.Length - digitos, digitos);
            else
                return texto;
        }

        /// <summary>
        /// Returns valor rounded to decimais places, with a dot as the decimal separator and no
        /// thousands separator; ("12.5", 2) gives "12.50", and blank input is treated as "0",
        /// giving "0.00".
        /// </summary>
        public static string FormataValor(string valor, int decimais)
        {
            // Esta função vai transformar o valor para o pertencente do padrao decimal utilizado no pais.
            if (valor.Trim() == string.Empty) valor="0";
            string strFormatador = string.Empty;

            try
            {
                // Builds one zero per decimal place, so decimais = 3 produces the pattern
                // {0:0.000}, which rounds to three places and pads with zeros.
                for (int p = 0; p < decimais; p++)
                {
                    strFormatador += "0";
                }

                // The dot becomes a comma before parsing, so the current culture must use a comma
                // as its decimal separator for "12.5" to parse as 12.5; the comma in the formatted
                // output is then turned back into a dot. Trace for ("1234.567", 2): "1234,567"
                // parses to 1234.567, formats as "1234,57" and returns "1234.57".
                return string.Format("{0:0." + strFormatador + "}", Convert.ToDouble(valor.Replace(".", ","))).Replace(",", ".");
            }
            catch (Exception)
            {
                // Any parse failure shows a warning that includes the value and returns valor
                // unchanged, so callers get the raw text instead of an exception.
                System.Windows.Forms.MessageBox.Show("Problemas ao formatar valor!", "NF-e\r\n" + valor,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);                
                return valor;
            }
            
        }

        /// <summary>
        /// Returns the content of the first tag element in xml, found with a regular expression
        /// rather than an XML parser, or an empty string when there is none. For example,
        /// "&lt;a&gt;&lt;nRec&gt;123&lt;/nRec&gt;&lt;/a&gt;" with tag "nRec" gives "123".
        /// </summary>
        public static string RetornaValorTag(string xml, string tag)
        {
            // The \b keeps "cStat" from matching a longer name such as "cStatX", [^>]* admits
            // attributes, and the lazy (.*?) stops at the first closing tag. Since . does not
            // match a newline, an element whose content spans several lines is not found.
            Regex rgx = new Regex("<" + tag + "\\b[^>]*>(.*?)</" + tag + ">");
            Match m = rgx.Match(xml);

            // Only the bare opening tag is removed. With attributes, <cStat
            // xmlns="...">101</cStat> comes back as <cStat xmlns="...">101, which is why callers
            // strip the namespaced opening tag themselves.
            return m.Value.Replace("</" + tag + ">", string.Empty).Replace("<" + tag + ">", string.Empty).Trim();
        }

        /// <summary>
        /// Rebuilds the string one character at a time, replacing each listed accented vowel or
        /// cedilla with its bare letter and copying everything else, so "Não é" becomes "Nao e".
        /// The list differs from retiraAcentos: ô, î, û and their capitals are kept as they are.
        /// </summary>
        public static string TirarAcentos(string texto)
        {
            string novotexto = "";
            for (int i = 0; i < texto.Length; i++)
            {
                if (texto[i].ToString() == "ã") novotexto += "a";
                else if (texto[i].ToString() == "á") novotexto += "a";
                else if (texto[i].ToString() == "à") novotexto += "a";
                else if (texto[i].ToString() == "â") novotexto += "a";
                else if (texto[i].ToString() == "ä") novotexto += "a";

                else if (texto[i].ToString() == "é") novotexto += "e";
                else if (texto[i].ToString() == "è") novotexto += "e";
                else if (texto[i].ToString() == "ê") novotexto += "e";
                else if (texto[i].ToString() == "ë") novotexto += "e";

                else if (texto[i].ToString() == "í") novotexto += "i";
                else if (texto[i].ToString() == "ì") novotexto += "i";
                else if (texto[i].ToString() == "ï") novotexto += "i";

                else if (texto[i].ToString() == "õ") novotexto += "o";
                else if (texto[i].ToString() == "ó") novotexto += "o";
                else if (texto[i].ToString() == "ò") novotexto += "o";
                else if (texto[i].ToString() == "ö") novotexto += "o";

                else if (texto[i].ToString() == "ú") novotexto += "u";
                else if (texto[i].ToString() == "ù") novotexto += "u";
                else if (texto[i].ToString() == "ü") novotexto += "u";

                else if (texto[i].ToString() == "ç") novotexto += "c";


                else if (texto[i].ToString() == "Ã") novotexto += "A";
                else if (texto[i].ToString() == "Á") novotexto += "A";
                else if (texto[i].ToString() == "À") novotexto += "A";
                else if (texto[i].ToString() == "Â") novotexto += "A";
                else if (texto[i].ToString() == "Ä") novotexto += "A";

                else if (texto[i].ToString() == "É") novotexto += "E";
                else if (texto[i].ToString() == "È") novotexto += "E";
                else if (texto[i].ToString() == "Ê") novotexto += "E";
                else if (texto[i].ToString() == "Ë") novotexto += "E";

                else if (texto[i].ToString() == "Í") novotexto += "I";
                else if (texto[i].ToString() == "Ì") novotexto += "I";
                else if (texto[i].ToString() == "Ï") novotexto += "I";

                else if (texto[i].ToString() == "Õ") novotexto += "O";
                else if (texto[i].ToString() == "Ó") novotexto += "O";
                else if (texto[i].ToString() == "Ò") novotexto += "O";
                else if (texto[i].ToString() == "Ö") novotexto += "O";

                else if (texto[i].ToString() == "Ú") novotexto += "U";
                else if (texto[i].ToString() == "Ù") novotexto += "U";
                else if (texto[i].ToString() == "Ü") novotexto += "U";
                else if (texto[i].ToString() == "Ç") novotexto += "C";

                else
                    novotexto = novotexto + texto[i];
            }

            return (novotexto);
        }

        /// <summary>
        /// Reads a string value from the current user's nfe registry key; when the value is
        /// missing, a warning naming it is shown and chDefault is returned. A value that exists but
        /// is empty comes back empty and is not replaced by the default.
        /// </summary>
        public static string ParametroConfig(string chave, string chDefault)
        {
            string v_valor = string.Empty;
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe");

            try
            {
                // GetValue returns null for a missing value name, so ToString throws and control
                // passes to the catch below.
                v_valor = key.GetValue(chave).ToString();
            }
            catch (Exception ee)
            {                
                string strErro = "ATENÇÃO! Não foi encontrado a chave de registro NF-e\\" + chave + ".\r\nIsto pode causar sérios problemas de configuração.\r\n" + ee;
                System.Windows.Forms.MessageBox.Show(strErro, "NF-e", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                v_valor = chDefault;
            }
            finally
            {
                // The key is closed on both the success path and the failure path.
                key.Close();
            }

            return v_valor;
        }


        /// <summary>
        /// Looks up the certificate by serial number and returns the first ten characters of its
        /// expiration date string.
        /// </summary>
        public string NfeDataCert(string noSerieCert)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            X509Certificate2 oX509Cert = new X509Certificate2();
            Certificado c = new Certificado();
            oX509Cert = c.BuscaNroSerie(noSerieCert, false, true);

            // GetExpirationDateString follows the current culture, so these ten characters are the
            // date part only when the culture prints a ten-character date first, as dd/MM/yyyy
            // does.
            string v_retorno = oX509Cert.GetExpirationDateString().Substring(0, 10);
                      
            return v_retorno;
        }


        
        /// <summary>
        /// Asks the NfeRetAutorizacao service for the outcome of receipt nRec. It builds a
        /// consReciNFe request, sends it, and saves the reply as &lt;nRec&gt;-pro-rec.xml under
        /// nfe\retornos. It returns the first cStat, a hyphen, and a list of messages and keys read
        /// from the reply, or the reply's plain text when that list is empty.
        /// </summary>
        public string NfeRetAutorizacao(string tbAmb, string noSerieCert, string hostWS, string nRec, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            Certificado c = new Certificado();

            #region instanciar webservice
            //WebService de envio de NFe
            nfec.NfeRetAutorizacao2.NfeRetAutorizacao ws = new nfec.NfeRetAutorizacao2.NfeRetAutorizacao();

            // SOAP 1.2 is chosen only when hostWS contains a '2' after its first character:
            // IndexOf returns -1 when there is none, and a '2' at position 0 also fails the > 0
            // test.
            if (hostWS.IndexOf("2") > 0) ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

            // WebService versao 2.00
            nfec.NfeRetAutorizacao2.nfeCabecMsg cabecalho = new nfec.NfeRetAutorizacao2.nfeCabecMsg();
            // The header's state code comes from UnidadeFederada through CodUFIBGE, so an
            // unrecognised abbreviation sends "0".
            cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();

            // With a '#' in hostWS, the position just after it is used as an offset into the
            // NfeConsultaProtocolo setting, and four characters are read there; if the '#' is at
            // index 40, characters 41 to 44 of that setting become versaoDados. The same version
            // is written into the request body below.
            if (hostWS.IndexOf("#") > 0)
                cabecalho.versaoDados = key.GetValue("NfeConsultaProtocolo").ToString().Substring(hostWS.IndexOf("#") + 1, 4);
            else
                cabecalho.versaoDados = key.GetValue("VerProc").ToString();

            ws.nfeCabecMsgValue = cabecalho;

            // The series defaults to 1 when the Serie value is missing or is not a number, which
            // keeps the normal endpoint.
            int nSerie = 1;
            try
            {
                nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
            }
            catch { }

            // A series of 900 or more sends the call to ScanProducao when Ambiente is "1" and to
            // ScanHomologacao otherwise, each with a fixed service path appended, and hostWS is
            // ignored. Otherwise the URL is hostWS, cut before its '#' when one is present.
            if (nSerie >= 900)
            {
                if (key.GetValue("Ambiente").ToString() == "1")
                    ws.Url = key.GetValue("ScanProducao") + "/NfeRetRecepcao2/NfeRetRecepcao2.asmx";
                else
                    ws.Url = key.GetValue("ScanHomologacao") + "/NfeRetRecepcao2/NfeRetRecepcao2.asmx";
                if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeRetRecepcao", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (hostWS.IndexOf("#") > 0)
                ws.Url = hostWS.Substring(0, hostWS.IndexOf("#"));
            else ws.Url = hostWS;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                // The trace dialog shows the proxy address and user but masks the password.
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            // The certificate with serial noSerieCert is attached for client authentication, and
            // the trace flag is passed on to the lookup.
            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace)); 

            // Monta o Xml consultar o resultado do processamento do lote de NFe
            // Garantir que o Xml não tem as tags do SOAP
            string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<consReciNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"" + cabecalho.versaoDados + "\">"
                + " <tpAmb>" + tbAmb + "</tpAmb>"
                + "<nRec>" + nRec + "</nRec>"
                + "</consReciNFe>";

            // Cria objeto com o Xml
            XmlDocument docNFe = new XmlDocument();
            // Parsing the assembled string checks that it is well-formed before anything is sent;
            // tbAmb and nRec are inserted without escaping, so they must not contain XML markup.
            docNFe.LoadXml(producao);
            if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg (1) - NFeRetRecepcao2");

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode resultado = ws.nfeRetAutorizacaoLote(docNFe.DocumentElement);
            // From here on the reply is handled as text: InnerXml is used, with InnerText as the
            // fallback only when InnerXml is empty.
            string strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
            // Removing "ns4:" turns prefixed tags such as <ns4:cStat> into <cStat> so
            // RetornaValorTag can find them, and removing ":ns4" turns an xmlns:ns4 declaration
            // into a plain xmlns.
            strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);
            ws.Dispose();

            if (trace) System.Windows.Forms.MessageBox.Show(resultado.InnerXml, "Retorno de Msg (2) - NFeRetRecepcao2");

            // v_nrec is read only for the trace dialog; the file name below extracts nRec again.
            string v_nrec = RetornaValorTag(strResultado, "nRec");

            if (trace) System.Windows.Forms.MessageBox.Show(v_nrec, "Retorno de Msg (3) - NFeRetRecepcao2");

            // The reply is saved under PathPrincipal, or under the application folder when that
            // setting is empty, as nfe\retornos\<nRec>-pro-rec.xml. The namespaced opening tag is
            // stripped so only the number lands in the name, and the folder must already exist.
            StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(strResultado, "nRec").Replace("<nRec xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty) + "-pro-rec.xml");
            // The saved file wraps the processed reply text in a retConsReciNFe element that
            // carries the request version.
            oSW.WriteLine("<retConsReciNFe versao=\"" + cabecalho.versaoDados + "\">" + strResultado + "</retConsReciNFe>");
            oSW.Close();

            // Diminui o tamanho
            string v_arquivos = string.Empty;
            // The first cStat in the reply is taken as the overall status; a non-empty code gets a
            // trailing hyphen so it can prefix the message list.
            string v_nfValor = RetornaValorTag(strResultado, "cStat").Trim().Replace("<cStat xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);
            if (v_nfValor != string.Empty) v_nfValor = v_nfValor + "-";

            // Percorre o retorno do consultarProtocolo para pegar a chave de todas as nfe's envolvidas
            while (strResultado.IndexOf("</xMotivo>") > 0)
            {
                // Each pass appends the next xMotivo, cuts the text just past that closing tag (10
                // characters long), and appends the first chNFe found after the cut. For a reply
                // with messages M0, M1, M2 where keys K1 and K2 come before M1 and M2, the list
                // becomes M0, K1, M1, K2, M2 and a final empty line, one item per line.
                v_arquivos += RetornaValorTag(strResultado, "xMotivo") + "\r\n";
                // Taking the substring from the end of the closing tag to the end of the string
                // shrinks the text on every pass, so the loop stops once no </xMotivo> remains
                // after position 0.
                strResultado = strResultado.Substring(strResultado.IndexOf("</xMotivo>") + 10, strResultado.Length - (strResultado.IndexOf("</xMotivo>") + 10));
                v_arquivos += RetornaValorTag(strResultado, "chNFe") + "\r\n";
            }
            if (trace) System.Windows.Forms.MessageBox.Show(v_arquivos, "Retorno de Msg - NFeRetRecepcao2");
                        
            // Opening tags that kept a namespace attribute are removed here, because
            // RetornaValorTag strips only the bare form.
            v_arquivos = v_arquivos.Replace("<nRec xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty).Replace("<xMotivo xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);

            if (trace) System.Windows.Forms.MessageBox.Show(v_arquivos, "Retorno de Msg - NFeRetRecepcao2");

            key.Close();

            // For status C the result is "C-" followed by the list; when the list is empty, the
            // reply's InnerText is returned instead.
            if (v_arquivos != string.Empty)
                return v_nfValor + v_arquivos;
            else
                return resultado.InnerText;
        }


        /// <summary>
        /// Sends the request file at pathXML to the NfeInutilizacao service, saves the reply as a
        /// -inu.xml file named from fields of the request, and returns a status message. A '2' in
        /// hostWS selects the newer protocol; any other URL uses the older string-based one.
        /// </summary>
        public string NfeInutilizacao(string noSerieCert, string hostWS, string pathXML, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            nfec.NFeInutilizacao2.NfeInutilizacao2 wsNFeIN;
            nfec.sefazNfeInutilizacaoNF.NfeInutilizacao ws;

            Certificado c = new Certificado();

            // A '2' after the first character of hostWS selects the client that takes a SOAP
            // header object and an XmlNode request; any other URL uses the older client, which
            // takes header and body as strings.
            if (hostWS.IndexOf("2") > 0)
            {

                wsNFeIN = new nfec.NFeInutilizacao2.NfeInutilizacao2();

                nfec.NFeInutilizacao2.nfeCabecMsg cabecalho = new nfec.NFeInutilizacao2.nfeCabecMsg();
                cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();
                cabecalho.versaoDados = key.GetValue("VerProc").ToString();
                wsNFeIN.nfeCabecMsgValue = cabecalho;

                int nSerie = 1;
                try
                {
                    nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
                }
                catch { }

                // A series of 900 or more is routed to the Scan endpoint for the configured
                // Ambiente, as in the other methods; otherwise hostWS is used whole, because this
                // method does no '#' handling.
                if (nSerie >= 900)
                {
                    if (key.GetValue("Ambiente").ToString() == "1")
                        wsNFeIN.Url = key.GetValue("ScanProducao") + "/NfeInutilizacao2/NfeInutilizacao2.asmx";
                    else
                        wsNFeIN.Url = key.GetValue("ScanHomologacao") + "/NfeInutilizacao2/NfeInutilizacao2.asmx";
                    if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeInutilizacao", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    wsNFeIN.Url = hostWS;

                // Parametros do Proxy
                RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
                string v_uri = "http://" + keyproxy.GetValue("Host").ToString().Trim() + ":" + keyproxy.GetValue("Porta").ToString();
                string v_user = keyproxy.GetValue("Usuario").ToString();
                string v_password = keyproxy.GetValue("Senha").ToString();
                keyproxy.Close();

                if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
                {
                    if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Net.WebProxy myProxy = new System.Net.WebProxy();
                    Uri my_uri = new Uri(v_uri);
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                    myProxy.Address = my_uri;
                    myProxy.Credentials = myNetworkCredential;
                    wsNFeIN.Proxy = myProxy;
                }

                wsNFeIN.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                XmlDocument docNFe = new XmlDocument();
                docNFe.XmlResolver = null;
                // The request file is parsed with no resolver, so external references in it are
                // not fetched, and its root element is what gets sent.
                docNFe.Load(pathXML);
                if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NfeInutilizacao2");

                XmlNode resultado = wsNFeIN.nfeInutilizacaoNF2(docNFe.DocumentElement);
                wsNFeIN.Dispose();

                string strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
                strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);

                // The reply file name joins the ano, CNPJ, mod, nNFIni and nNFFin values of the
                // request with no separators. For example, 24, 11222333000144, 65, 1 and 10 give
                // 241122233300014465110-inu.xml.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(docNFe.DocumentElement.InnerXml, "ano") + RetornaValorTag(docNFe.DocumentElement.InnerXml, "CNPJ") + RetornaValorTag(docNFe.DocumentElement.InnerXml, "mod") + RetornaValorTag(docNFe.DocumentElement.InnerXml, "nNFIni") + RetornaValorTag(docNFe.DocumentElement.InnerXml, "nNFFin") + "-inu.xml");
                oSW.WriteLine(strResultado);
                oSW.Close();

                key.Close();

                //Movendo o arquivo XML da pasta 'lotes\envio' para a pasta 'lotes\inutilizacao'
                int pos = pathXML.LastIndexOf("\\") + 1;
                // The request moves into an inutilizacao subfolder of its own folder: pos points
                // just past the last backslash, so C:\nfe\lotes\envio\x.xml goes to
                // C:\nfe\lotes\envio\inutilizacao\x.xml. File.Move throws if that folder is
                // missing or already holds x.xml.
                string destino = pathXML.Substring(0, pos) + @"inutilizacao\" + pathXML.Substring(pos, pathXML.Length - pos);
                System.IO.File.Move(pathXML, destino);

                if (trace) System.Windows.Forms.MessageBox.Show(resultado.InnerXml, "Retorno de Msg - NfeInutilizacao2");

                //Retirar o status para mandar a mensagem de volta
                string nfValor = RetornaValorTag(strResultado, "cStat").Trim().Replace("<cStat xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);
                // The status is the first cStat with its namespaced opening tag removed, followed
                // by a hyphen when it is present.
                if (nfValor != string.Empty) nfValor = nfValor + "-";

                //retirar os xmlns
                strResultado = RetornaValorTag(strResultado, "xMotivo");

                // The result is the status, a hyphen and xMotivo, for example "C-M" for code C and
                // message M; the reply's InnerText is returned when no xMotivo was found.
                if (strResultado != string.Empty)
                    return nfValor + strResultado;
                else
                    return resultado.InnerText;
            }
            else
            {
                // Older protocol: the header is a fixed cabecMsg string and the body is the text
                // of the request file, sent as two string arguments.
                ws = new nfec.sefazNfeInutilizacaoNF.NfeInutilizacao();
                ws.Url = hostWS;
                ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>"
                + "<cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\">"
                + "<versaoDados>1.07</versaoDados>"
                + "</cabecMsg>";

                string strResultado = string.Empty;

                // Le o arquivo de inutilizacao
                StreamReader srNota = new StreamReader(pathXML);
                // ReadLine drops the line breaks, so a multi-line file is sent as a single line,
                // and its XML declaration stays in the body.
                while (srNota.Peek() >= 0)
                    strResultado += srNota.ReadLine();

                srNota.Close();
                if (trace) System.Windows.Forms.MessageBox.Show("Cabeçalho: " + producao + "\r\nCorpo Mensagem: " + strResultado, "Envio de Msg - NfeInutilizacao");

                string resultado = ws.nfeInutilizacaoNF(producao, strResultado);
                if (trace) System.Windows.Forms.MessageBox.Show(resultado, "Retorno de Msg - NfeInutilizacao");

                ws.Dispose();

                // Salvar arquivo de retorno.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(strResultado, "ano") + RetornaValorTag(strResultado, "CNPJ") + RetornaValorTag(strResultado, "mod") + RetornaValorTag(strResultado, "nNFIni") + RetornaValorTag(strResultado, "nNFFin") + "-inu.xml");
                // As in the newer branch, the reply is saved under a name built from the request
                // text, not from the reply.
                oSW.WriteLine(resultado);
                oSW.Close();

                key.Close();

                // This branch returns only xMotivo, with no status code in front.
                return RetornaValorTag(resultado, "xMotivo");
            }
        }


        /// <summary>
        /// Sends the request file at pathXML to the NfeCancelamento service, saves the reply as
        /// &lt;chNFe&gt;-can.xml and returns the reply's cStat. In the newer protocol a cStat of
        /// 101 also produces a procCancNFe file in a per-month folder, and the request file is
        /// moved into a cancelamento subfolder.
        /// </summary>
        public string NfeCancelamento(string tpAmb, string noSerieCert, string hostWS, string pathXML, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            nfec.NFeCancelamento2.NfeCancelamento2 wsNF;
            nfec.sefazNfeCancelamento.NfeCancelamento ws;

            Certificado c = new Certificado();


            // As elsewhere, a '2' after the first character of hostWS selects the client that
            // takes a header object.
            if (hostWS.IndexOf("2") > 0)
            {

                wsNF = new nfec.NFeCancelamento2.NfeCancelamento2();

                nfec.NFeCancelamento2.nfeCabecMsg cabecalho = new nfec.NFeCancelamento2.nfeCabecMsg();
                cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();
                cabecalho.versaoDados = key.GetValue("VerProc").ToString();
                wsNF.nfeCabecMsgValue = cabecalho;

                int nSerie = 1;
                try
                {
                    nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
                }
                catch { }

                if (nSerie >= 900)
                {
                    if (key.GetValue("Ambiente").ToString() == "1")
                        wsNF.Url = key.GetValue("ScanProducao") + "/NfeCancelamento2/NfeCancelamento2.asmx";
                    else
                        wsNF.Url = key.GetValue("ScanHomologacao") + "/NfeCancelamento2/NfeCancelamento2.asmx";
                    if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeCancelamento", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    wsNF.Url = hostWS;

                // Parametros do Proxy
                RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
                string v_uri = "http://" + keyproxy.GetValue("Host").ToString().Trim() + ":" + keyproxy.GetValue("Porta").ToString();
                string v_user = keyproxy.GetValue("Usuario").ToString();
                string v_password = keyproxy.GetValue("Senha").ToString();
                keyproxy.Close();

                if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
                {
                    if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Net.WebProxy myProxy = new System.Net.WebProxy();
                    Uri my_uri = new Uri(v_uri);
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                    myProxy.Address = my_uri;
                    myProxy.Credentials = myNetworkCredential;
                    wsNF.Proxy = myProxy;
                }

                wsNF.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                XmlDocument docNFe = new XmlDocument();
                docNFe.XmlResolver = null;
                docNFe.Load(pathXML);
                if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NfeCancelamento2");

                XmlNode resultado = wsNF.nfeCancelamentoNF2(docNFe.DocumentElement);
                if (trace) System.Windows.Forms.MessageBox.Show(resultado.InnerXml, "Retorno de Msg - NfeCancelamento2");

                string strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
                strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);

                // The reply file is named after the chNFe value found in the request document.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(docNFe.DocumentElement.InnerXml, "chNFe") + "-can.xml");
                oSW.WriteLine(strResultado);
                oSW.Close();

                wsNF.Dispose();

                // Inserir o retCancelamento no arquivo de cancelamento
                // Gravar o arquivo procCancNFe na pasta procNFe do mes corrente, no formato chNFe-procCancNFe.xml
                if (RetornaValorTag(strResultado, "cStat") == "101")
                {
                    // This block runs only when RetornaValorTag returns exactly "101". Any failure
                    // while building or writing the combined file is shown in a message box and
                    // does not stop the move and return below.
                    try
                    {
                        StringBuilder strArquivo = new StringBuilder();
                        strArquivo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                        // Registry value names are not case-sensitive, so "verProc" reads the same
                        // value that VerProc reads elsewhere.
                        strArquivo.Append("<procCancNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"" + key.GetValue("verProc") + "\">");
                        StreamReader oSR = new StreamReader(pathXML);

                        try
                        {
                            // Every line loses its first 38 characters, the length of <?xml
                            // version="1.0" encoding="UTF-8"?>, so the request file must be a
                            // single line starting with exactly that declaration. A shorter line
                            // throws, and the error ends up in the catch below.
                            while (!oSR.EndOfStream)
                                strArquivo.Append(oSR.ReadLine().Remove(0, 38)); // remover a tag de encoding do xml.
                        }
                        finally
                        {
                            oSR.Close();
                        }

                        // The service reply follows the request inside a retCancNFe element whose
                        // version is fixed at 3.10, whatever VerProc holds.
                        strArquivo.Append("<retCancNFe  versao=\"3.10\">");
                        strArquivo.Append(strResultado);
                        strArquivo.Append("</retCancNFe>");
                        strArquivo.Append("</procCancNFe>");

                        try
                        {
                            //Gravar o arquivo em path indicada no registro.
                            string pathDataBase1 = key.GetValue("PathPrincipal").ToString() + "\\nfe\\arquivos\\procNFe\\" + DateTime.Now.Year + string.Format("{0:D2}", DateTime.Now.Month) + "\\";

                            // The folder is PathPrincipal\nfe\arquivos\procNFe\ plus the year and
                            // a two-digit month, so March gives a name ending in 03. Unlike the
                            // retornos paths, an empty PathPrincipal has no fallback here; the
                            // folder is created when it is missing.
                            if (!Directory.Exists(pathDataBase1))
                                Directory.CreateDirectory(pathDataBase1);

                            // This file name takes chNFe from the reply text, not from the
                            // request.
                            oSW = new StreamWriter(pathDataBase1+RetornaValorTag(strResultado, "chNFe") + "-procCancNFe.xml");
                            oSW.Write(strArquivo.ToString());
                        }
                        finally
                        {
                            oSW.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors from building the combined file are shown and then swallowed.
                        MessageBox.Show(e.Message);
                    }
                }

                key.Close();

                //Movendo o arquivo XML da pasta 'lotes\envio' para a pasta 'lotes\cancelamento'
                int pos = pathXML.LastIndexOf("\\") + 1;
                // Same subfolder scheme as NfeInutilizacao: the request moves to a cancelamento
                // folder beside it. Any existing file of that name is deleted first so the move
                // does not fail on it.
                string destino = pathXML.Substring(0, pos) + @"cancelamento\" + pathXML.Substring(pos, pathXML.Length - pos);
                if (File.Exists(destino))
                {
                    File.Delete(destino);
                }
                System.IO.File.Move(pathXML, destino);

                strResultado = RetornaValorTag(strResultado, "cStat");
                // Returns the reply's cStat, or InnerText when no cStat is found.
                if (strResultado != string.Empty)
                    return strResultado;
                else
                    return resultado.InnerText;
            }
            else
            {
                // Older protocol: the same fixed string header as the other legacy calls, with the
                // body read from the file and line breaks dropped.
                ws = new nfec.sefazNfeCancelamento.NfeCancelamento();
                ws.Url = hostWS;
                ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>"
                + "<cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\">"
                + "<versaoDados>1.07</versaoDados>"
                + "</cabecMsg>";

                string strResultado = string.Empty;
                StreamReader srNota = new StreamReader(pathXML);
                while (srNota.Peek() >= 0)
                    strResultado += srNota.ReadLine();
                srNota.Close();
                if (trace) System.Windows.Forms.MessageBox.Show("Cabeçalho: " + producao + "\r\nCorpo Mensagem: " + strResultado, "Envio de Msg - NfeCancelamento");
                string resultado = ws.nfeCancelamentoNF(producao, strResultado);
                ws.Dispose();
                if (trace) System.Windows.Forms.MessageBox.Show(resultado, "Retorno de Msg - NfeCancelamento");

                // Salvar arquivo de retorno.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(strResultado, "chNFe") + "-can.xml");
                // The file name uses chNFe from the request text.
                oSW.WriteLine(resultado);
                oSW.Close();

                key.Close();

                return RetornaValorTag(resultado, "cStat");
            }
        }


        /// <summary>
        /// Queries the state of the document with key chNFe: it builds a consSitNFe request, saves
        /// the reply as &lt;chNFe&gt;-sit.xml and returns a status-prefixed summary. A status of
        /// 100 also calls nfecsharp.DistribuicaoNFe for the same key.
        /// </summary>
        public string NfeConsulta(string tpAmb, string noSerieCert, string hostWS, string chNFe, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true); 
            nfec.NFeConsulta2.NfeConsulta2 wsNF;
            nfec.sefazNfeConsulta.NfeConsulta ws;

            Certificado c = new Certificado();

            if (hostWS.IndexOf("2") > 0)
            {
                wsNF = new nfec.NFeConsulta2.NfeConsulta2();

                nfec.NFeConsulta2.nfeCabecMsg cabecalho = new nfec.NFeConsulta2.nfeCabecMsg();
                cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();

                // The '#' handling matches NfeRetAutorizacao: the offset after '#' in hostWS
                // selects four characters of NfeConsultaProtocolo as the version, and the URL is
                // cut before the '#'.
                if (hostWS.IndexOf("#") > 0)
                    cabecalho.versaoDados = key.GetValue("NfeConsultaProtocolo").ToString().Substring(hostWS.IndexOf("#")+1, 4);
                else
                    cabecalho.versaoDados = key.GetValue("VerProc").ToString();

                wsNF.nfeCabecMsgValue = cabecalho;

                int nSerie = 1;
                try 
	            {
                    nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
	            }
	            catch {}

                // A series of 900 or more uses the Scan endpoint; otherwise the URL is hostWS
                // without any '#' suffix.
                if (nSerie >= 900)
                {
                    if (key.GetValue("Ambiente").ToString() == "1")
                        wsNF.Url = key.GetValue("ScanProducao") + "/NfeConsulta2/NfeConsulta2.asmx";
                    else
                        wsNF.Url = key.GetValue("ScanHomologacao") + "/NfeConsulta2/NfeConsulta2.asmx";
                    if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeConsulta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    if (hostWS.IndexOf("#") > 0)
                        wsNF.Url = hostWS.Substring(0, hostWS.IndexOf("#"));
                    else
                        wsNF.Url = hostWS;

                // Parametros do Proxy
                RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
                string v_uri = "http://" + keyproxy.GetValue("Host").ToString().Trim() + ":" + keyproxy.GetValue("Porta").ToString();
                string v_user = keyproxy.GetValue("Usuario").ToString();
                string v_password = keyproxy.GetValue("Senha").ToString();
                keyproxy.Close();

                if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
                {
                    if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Net.WebProxy myProxy = new System.Net.WebProxy();
                    Uri my_uri = new Uri(v_uri);
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                    myProxy.Address = my_uri;
                    myProxy.Credentials = myNetworkCredential;
                    wsNF.Proxy = myProxy;
                }

                wsNF.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                // Montar o XML para consultar o status da NFe
                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                // The body version is the header's versaoDados, so the '#' choice above also sets
                // the request version.
                producao = producao + "<consSitNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"" + cabecalho.versaoDados + "\">";

                string Server = producao;
                // tpAmb and chNFe are concatenated in without escaping, so they must be plain
                // text.
                Server = Server + "<tpAmb>" + tpAmb + "</tpAmb><xServ>CONSULTAR</xServ><chNFe>" + chNFe + "</chNFe></consSitNFe>";

                XmlDocument docNFe = new XmlDocument();
                docNFe.LoadXml(Server);
                if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NfeConsulta2 - " + vr);

                XmlNode resultado = wsNF.nfeConsultaNF2(docNFe.DocumentElement);
                if (trace) System.Windows.Forms.MessageBox.Show(resultado.InnerXml, "Retorno de Msg - NfeConsulta2 - " + vr);

                wsNF.Dispose();

                // Salvar arquivo de retorno.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + chNFe + "-sit.xml");
                // The saved retConsSitNFe file holds the raw InnerXml, not the ns4-stripped text.
                oSW.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?><retConsSitNFe>" + resultado.InnerXml + "</retConsSitNFe>");
                oSW.Close();

                key.Close();

                string strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
                strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);
                // The full reply is kept for reading cStat, because strResultado may be cut down
                // on the next line.
                string strRespostaCorrigida = strResultado;

                // When "<cStat>101</cStat>" appears after the start of the text, everything before
                // it is dropped, so xMotivo, dhRecbto and nProt are read from that part onward
                // while the status code still comes from the full reply. The match needs that
                // exact tag with no attributes.
                int p = strResultado.IndexOf("<cStat>101</cStat>");
                if (p > 0) strResultado = strResultado.Substring(p);

                // Verificar se existe a tag nProt na resposta
                string nProt = RetornaValorTag(strResultado, "nProt").Trim();
                // The result is "xMotivo dhRecbto", plus "#nProt" only when a protocol number
                // exists. The cStat prefix is added below. InnerXml gives the reply's own children
                // (xMotivo, and dhRecbto in layout 3.10) their namespace, which is removed here.
                strResultado = (Convert.ToString(RetornaValorTag(strResultado, "xMotivo")) + " " + Convert.ToString(RetornaValorTag(strResultado, "dhRecbto"))).Replace("<xMotivo xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty).Replace("<dhRecbto xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty).Trim() + (nProt == string.Empty ? string.Empty : "#" + nProt);

                // Diminui o tamanho
                string v_nfValor = RetornaValorTag(strRespostaCorrigida, "cStat").Replace("<cStat xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);

                // Baixar a procNFe
                if (v_nfValor == "100")
                {
                    // For a status of 100, nfecsharp.DistribuicaoNFe is called with the same key;
                    // an exception from it is shown in a message box and does not change the
                    // returned string.
                    nfecsharp core = new nfecsharp();
                    try
                    {
                         core.DistribuicaoNFe(chNFe);
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(error.Message, "NfeConsulta2 - " + vr);
                    }
                }

                // Code C and text "M D#P" give "C-M D#P"; with no text left, the reply's InnerText
                // is returned.
                if (v_nfValor != string.Empty) v_nfValor = v_nfValor + "-";
                if (strResultado != string.Empty)
                    return v_nfValor + strResultado;
                else
                    return resultado.InnerText;
            }
            else
            {
                // Older protocol: header and body strings are built in code, with the body version
                // fixed at 1.07.
                ws = new nfec.sefazNfeConsulta.NfeConsulta();
                ws.Url = hostWS;
                ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>"
                + "<cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\">"
                + "<versaoDados>1.07</versaoDados>"
                + "</cabecMsg>";

                // Montar o XML para consultar o status da NFe
                string Server = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<consSitNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.07\">"
                + "<tpAmb>" + tpAmb + "</tpAmb><xServ>CONSULTAR</xServ>"
                + "<chNFe>" + chNFe + "</chNFe></consSitNFe>";
                if (trace) System.Windows.Forms.MessageBox.Show("Cabeçalho: " + producao + "\r\nCorpo Mensagem: " + Server, "Envio de Msg - NfeConsulta - " + vr);

                string resultado = ws.nfeConsultaNF(producao, Server);
                ws.Dispose();
                if (trace) System.Windows.Forms.MessageBox.Show(resultado, "Retorno de Msg - NfeConsulta - " + vr);

                // Salvar arquivo de retorno.
                StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(resultado, "chNFe") + "-sit.xml");
                oSW.WriteLine(resultado);
                oSW.Close();

                // Verificar se existe a tag nfProt na resposta
                string v_nprot = RetornaValorTag(resultado, "nProt");
                key.Close();
                
                // Returns the same summary as the newer branch, but without the status code and
                // hyphen in front.
                return Convert.ToString(RetornaValorTag(resultado, "xMotivo") + " " + Convert.ToString(RetornaValorTag(resultado, "dhRecbto"))).Trim() + (v_nprot == string.Empty ? string.Empty : "#" + v_nprot);
            }
        }

        /// <summary>
        /// Argumento Obrigatório: Path para o XML de manifestação do destinatário.
        /// </summary>
        /// <param name="noSerieCert"></param>
        /// <param name="hostWS"></param>
        /// <param name="Path"></param>
        /// <param name="trace"></param>
        /// <returns></returns>
        public string ManifestacaoRecepcao(string noSerieCert, string hostWS, string Path, Boolean trace)
        {
            // Sends the event file at Path to the ManifestacaoEvento service's RecepcaoEvento
            // client and overwrites nfe\retornos\ret-manifestacaoDest.xml with the reply. It
            // returns the reply's InnerText, which joins the text of every element with no
            // separators, or InnerXml when that text is empty.
            Certificado c = new Certificado();

            #region instanciar webservice
            nfec.ManifestacaoEvento.RecepcaoEvento ws = new nfec.ManifestacaoEvento.RecepcaoEvento();

            // SOAP 1.2 follows the same '2' test on hostWS used by the other methods.
            if (hostWS.IndexOf("2") > 0) ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

            // WebService versao 2.00
            nfec.ManifestacaoEvento.nfeCabecMsg cabecalho = new nfec.ManifestacaoEvento.nfeCabecMsg();
            // The state comes from ParametroConfig, so a missing UnidadeFederada shows a warning
            // and sends cUF "0".
            cabecalho.cUF = util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")).ToString();
            // The header version is fixed at 1.00, and the URL is hostWS as given, with no
            // series-based routing.
            cabecalho.versaoDados = "1.00";

            ws.Url = hostWS;

            ws.nfeCabecMsgValue = cabecalho;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            // Proxy settings are read the same way as in the other methods; the address is never
            // empty, so user and password decide whether a proxy is set.
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "WS Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

            // Cria objeto com o Xml
            XmlDocument docEVENTO = new XmlDocument();
            docEVENTO.XmlResolver = null;
            if (trace) System.Windows.Forms.MessageBox.Show("Path XML Manifestação do Destinatário:\r\n" + Path, "WS Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Load parses the file with no resolver; a missing or malformed file throws straight
            // out of this method.
            docEVENTO.Load(Path);

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode result = ws.nfeRecepcaoEvento(docEVENTO.DocumentElement);
            if (trace) System.Windows.Forms.MessageBox.Show("Retorno webservices:\r\n" + result.InnerXml, "WS Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Salva o arquivo de retorno ret-manifestacaoDest.xml na pasta retornos
            StreamWriter oSW = new StreamWriter(util.ParametroConfig("PathPrincipal", Application.StartupPath) + "\\nfe\\retornos\\ret-manifestacaoDest.xml");
            // The file name is fixed, so each call replaces the previous reply, and the writer is
            // closed even if writing fails. An existing but empty PathPrincipal is not replaced by
            // the application folder here.
            try
            {
                oSW.WriteLine("<confRecebto>" + result.InnerXml + "</confRecebto>");
            }
            finally
            {
                oSW.Close();
            }

            // Retorna o cStat e xMotivo
            if (result.InnerText != string.Empty)
                return result.InnerText;
            else
                return result.InnerXml;
        }


        /// <summary>
        /// Sends a CONS-CAD query for a CNPJ in state UF and returns the reply's InnerXml
        /// unchanged; nothing is written to disk. The endpoint comes from a per-state registry
        /// value.
        /// </summary>
        public string NfeCadastro(string UF, string cnpj, string noSerieCert, Boolean trace)
        {
            Certificado c = new Certificado();
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            string sResultado = "<falha>";
            string endWS = string.Empty;

            // Only the states listed here have an endpoint, read from the registry value
            // CadConsultaCadastro<UF>. Any other state, or one whose value is not set, returns a
            // message instead of calling a service.
            if (UF == "BA")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroBA"));
            else if (UF == "CE")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroCE"));
            else if (UF == "SP")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroSP"));
            else if (UF == "PE")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroPE"));
            else if (UF == "RS")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroRS"));
            else if (UF == "GO")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroGO"));
            else if (UF == "MG")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroMG"));
            else if (UF == "MT")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroMT"));
            else if (UF == "MS")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroMS"));
            else if (UF == "AM")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroAM"));
            else if (UF == "PR")
                endWS = Convert.ToString(key.GetValue("CadConsultaCadastroPR"));

            // Convert.ToString turns a missing registry value into an empty string, so a listed
            // state without its value also gets this message.
            if (endWS == string.Empty) return "Este serviço não está disponível para a UF " + UF;

            nfec.NFeCadastro2.CadConsultaCadastro2 ws = new nfec.NFeCadastro2.CadConsultaCadastro2();
            nfec.NFeCadastro2.nfeCabecMsg cabecalho = new nfec.NFeCadastro2.nfeCabecMsg();
            // Here cUF comes from the UF argument, not from UnidadeFederada.
            cabecalho.cUF = util.CodUFIBGE(UF).ToString();
            cabecalho.versaoDados = key.GetValue("VerProc").ToString();
            ws.nfeCabecMsgValue = cabecalho;
            ws.Url = endWS;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace)); 

            // The CNPJ passes through LimpaTexto, so "11.222.333/0001-44" is sent as
            // "11222333000144"; the request version is fixed at 3.10.
            string Server = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                            + "<ConsCad xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"3.10\">"
                            + "<infCons>"
                                + "<xServ>CONS-CAD</xServ>"
                                + "<UF>" + UF + "</UF>"
                                + "<CNPJ>" + LimpaTexto(cnpj) + "</CNPJ>"
                            + "</infCons>"
                            + "</ConsCad>";

            // Cria objeto com o Xml
            XmlDocument docNFe = new XmlDocument();
            docNFe.LoadXml(Server);

            if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NFeCadastro2");

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode resultado = ws.consultaCadastro2(docNFe.DocumentElement);
            ws.Dispose();

            if (trace) System.Windows.Forms.MessageBox.Show("URL: " + ws.Url + "\r\n" + resultado.InnerXml, "Retorno de Msg - NfeStatusServico2");

            // The raw InnerXml is returned, so namespace attributes and any prefixes are left in
            // place.
            sResultado = resultado.InnerXml;
            ws.Dispose();

            key.Close();

            if (trace) System.Windows.Forms.MessageBox.Show(sResultado, "Envio de Msg - NFeCadastro");

            return sResultado;
        }


        /// <summary>
        /// Asks the NfeStatusServico service for its state; no reply file is written. The newer
        /// protocol returns the reply's cStat, or InnerText when none is found, while the older one
        /// returns xMotivo.
        /// </summary>
        public string NfeStatusServico(string cUF, string tpAmb, string noSerieCert, string hostWS, Boolean trace)
        {
            Certificado c = new Certificado();
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true); 

            if (hostWS.IndexOf("2") > 0)
            {
                nfec.NFeStatusServico2.NfeStatusServico2 wsWq = new nfec.NFeStatusServico2.NfeStatusServico2();

                nfec.NFeStatusServico2.nfeCabecMsg cabecalho = new nfec.NFeStatusServico2.nfeCabecMsg();
                cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();
                cabecalho.versaoDados = key.GetValue("VerProc").ToString();
                wsWq.nfeCabecMsgValue = cabecalho;

                int nSerie = 1;
                try
                {
                    nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
                }
                catch { }

                if (nSerie >= 900)
                {
                    if (key.GetValue("Ambiente").ToString() == "1")
                        wsWq.Url = key.GetValue("ScanProducao") + "/NfeStatusServico2/NfeStatusServico2.asmx";
                    else
                        wsWq.Url = key.GetValue("ScanHomologacao") + "/NfeStatusServico2/NfeStatusServico2.asmx";
                    if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeStatusServico", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else wsWq.Url = hostWS;

                RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
                string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
                string v_user = keyproxy.GetValue("Usuario").ToString();
                string v_password = keyproxy.GetValue("Senha").ToString();
                keyproxy.Close();

                if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
                {
                    if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Net.WebProxy myProxy = new System.Net.WebProxy();
                    Uri my_uri = new Uri(v_uri);
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                    myProxy.Address = my_uri;
                    myProxy.Credentials = myNetworkCredential;
                    wsWq.Proxy = myProxy;
                }

                // This lookup passes true as the second argument, where the other service methods
                // pass false.
                wsWq.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, true, trace)); 

                // The body's cUF is the cUF argument as given, while the header uses the code
                // derived from UnidadeFederada.
                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<consStatServ  xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"" + cabecalho.versaoDados + "\">"
                + "<tpAmb>" + tpAmb + "</tpAmb>"
                + "<cUF>" + cUF + "</cUF>"
                + "<xServ>STATUS</xServ>"
                + "</consStatServ>";

                XmlDocument docNFe = new XmlDocument();
                docNFe.LoadXml(producao);
                if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NfeStatusServico2");

                XmlNode resultado = wsWq.nfeStatusServicoNF2(docNFe.DocumentElement);
                wsWq.Dispose();

                if (trace) System.Windows.Forms.MessageBox.Show("URL: " + wsWq.Url + "\r\n" + resultado.InnerXml, "Retorno de Msg - NfeStatusServico2");
                string strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
                strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);
                // The namespaced opening tag is stripped so only the code remains.
                strResultado = RetornaValorTag(strResultado, "cStat").Replace("<cStat xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);

                key.Close();

                if (strResultado != string.Empty)
                    return strResultado;
                else
                    return resultado.InnerText;
            }
            else
            {
                // Older protocol: the fixed string header and a body built in code, with the URL
                // taken from hostWS without series routing.
                nfec.sefazNfeStatusServico.NfeStatusServico ws = new nfec.sefazNfeStatusServico.NfeStatusServico();
                ws.Url = hostWS;
                ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, true, trace));

                string producao = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>"
                + "<cabecMsg xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.02\">"
                + "<versaoDados>1.07</versaoDados>"
                + "</cabecMsg>";

                // In the older body both the version and cUF come from the registry, and the cUF
                // argument is not used.
                string Server = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<consStatServ xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"" + key.GetValue("VerProc").ToString() + "\">"
                + "<tpAmb>" + tpAmb + "</tpAmb>"
                + "<cUF>" + util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) + "</cUF>"
                + "<xServ>STATUS</xServ>"
                + "</consStatServ>";

                if (trace) System.Windows.Forms.MessageBox.Show("URL: " + ws.Url + "\r\nCabeçalho: " + producao + "\r\nCorpo Mensagem: " + Server, "Envio de Msg - NfeStatusServico");

                string resultado = ws.nfeStatusServicoNF(producao, Server);
                ws.Dispose();

                key.Close();

                if (trace) System.Windows.Forms.MessageBox.Show(resultado, "Envio de Msg - NfeStatusServico");  

                // Returns xMotivo only.
                return RetornaValorTag(resultado, "xMotivo");
            }
        }



        /// <summary>
        /// Sends the event file at Path to the nfeRecepEvento service and returns the reply's text.
        /// The reply is saved only when it contains event type 110111 or 110110, each to its own
        /// fixed file name.
        /// </summary>
        public string CCeRecepcao(string noSerieCert, string hostWS, string Path, Boolean trace)
        {
            Certificado c = new Certificado();

            // Chamar o webservice de envio
            #region instanciar webservice
            nfec.nfeRecepEvento.RecepcaoEvento ws = new nfec.nfeRecepEvento.RecepcaoEvento();

            // WebService versao 2.00
            nfec.nfeRecepEvento.nfeCabecMsg cabecalho = new nfec.nfeRecepEvento.nfeCabecMsg();
            // The state comes from ParametroConfig; a missing UnidadeFederada shows a warning and
            // sends cUF "0".
            cabecalho.cUF = util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")).ToString();
            cabecalho.versaoDados = "1.00";

            // Unlike ManifestacaoRecepcao, the SOAP version is left at the client default whatever
            // hostWS contains.
            ws.Url = hostWS;

            ws.nfeCabecMsgValue = cabecalho;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "WS CC-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace)); 

            // Cria objeto com o Xml
            XmlDocument docEVENTO= new XmlDocument();
            docEVENTO.XmlResolver = null;
            if (trace) System.Windows.Forms.MessageBox.Show("Path XML Evento NF-e:\r\n" + Path, "WS Evento NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);

            docEVENTO.Load(Path);

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode result = ws .nfeRecepcaoEvento(docEVENTO.DocumentElement);
            // The event type is found by a text search on the reply. "<tpEvento>110111</tpEvento>"
            // writes ret-ped-can.xml wrapped in pedCan, "<tpEvento>110110</tpEvento>" writes
            // ret-CCe.xml wrapped in cce, and any other reply is not saved. The search needs that
            // tag without attributes and after position 0.
            if (trace) System.Windows.Forms.MessageBox.Show("Retorno webservices:\r\n" + result.InnerXml, "WS Evento", MessageBoxButtons.OK, MessageBoxIcon.Information);

            #region retorno do evento
            // Salvar o arquivo de retorno na pasta retornos
            if (result.InnerXml.IndexOf("<tpEvento>110111</tpEvento>") > 0)
            {
                // Salva o arquivo de retorno ret-ped-can.xml
                StreamWriter oSW1 = new StreamWriter(util.ParametroConfig("PathPrincipal", Application.StartupPath) + "\\nfe\\retornos\\ret-ped-can.xml");
                try
                {
                    oSW1.WriteLine("<pedCan>" + result.InnerXml + "</pedCan>");
                }
                finally
                {
                    oSW1.Close();
                }
            }
            else if (result.InnerXml.IndexOf("<tpEvento>110110</tpEvento>") > 0)
            {
                // Salva o arquivo de retorno ret-CCe.xml
                StreamWriter oSW1 = new StreamWriter(util.ParametroConfig("PathPrincipal", Application.StartupPath) + "\\nfe\\retornos\\ret-CCe.xml");
                try
                {
                    oSW1.WriteLine("<cce>" + result.InnerXml + "</cce>");
                }
                finally
                {
                    oSW1.Close();
                }
            }
            #endregion

            // Retorna o cStat e xMotivo
            if (result.InnerText != string.Empty)
                return result.InnerText;
            else
                return result.InnerXml;
        }

        /// <summary>
        /// Sends the query file at Path to the NFeConsultaDest service, saves the reply as
        /// nfe\retornos\ConsultaDest-rec.xml, and returns cStat and xMotivo followed by '#' and
        /// ultNSU.
        /// </summary>
        public string NFeConsultaDest(string noSerieCert, string hostWS, string Path, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            Certificado c = new Certificado();

            #region instanciar webservice
            nfec.NfeConsultaDest.NFeConsultaDest ws = new nfec.NfeConsultaDest.NFeConsultaDest();

            // WebService versao 2.00
            nfec.NfeConsultaDest.nfeCabecMsg cabecalho = new nfec.NfeConsultaDest.nfeCabecMsg();
            cabecalho.cUF = util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")).ToString();
            // The header version is fixed at 1.01, and the saved file's wrapper uses the same
            // value.
            cabecalho.versaoDados = "1.01";

            ws.Url = hostWS;

            ws.nfeCabecMsgValue = cabecalho;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "WS Download NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace)); 

            // Carregar o arquivo o XML do Path informado e enviar o conteúdo
            XmlDocument docDownload = new XmlDocument();
            docDownload.XmlResolver = null;
            if (trace) System.Windows.Forms.MessageBox.Show("Path XML Download NF-e:\r\n" + Path, "WS Download NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);

            docDownload.Load(Path);

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode result = ws.nfeConsultaNFDest(docDownload.DocumentElement);
            if (trace) System.Windows.Forms.MessageBox.Show("Retorno webservices:\r\n" + result.InnerXml, "WS Consulta NF-e Destinadas", MessageBoxButtons.OK, MessageBoxIcon.Information);

            #region salva o retorno
            string retDownload = result.InnerXml;

            // Salva o arquivo de retorno na pasta retornos
            string pathSalvarXMLRetorno = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\ConsultaDest-rec.xml";
            // The file name is fixed, so each query overwrites the previous reply.
            StreamWriter oSW = new StreamWriter(pathSalvarXMLRetorno);
            oSW.WriteLine("<retConsultaDest versao=\"" + cabecalho.versaoDados + "\">" + retDownload + "</retConsultaDest>");
            oSW.Close();
            #endregion

            // Retorna o cStat e xMotivo
            // InnerXml gives each child of the reply its namespace; it is removed so the bare tags are read.
            retDownload = retDownload.Replace(" xmlns=\"http://www.portalfiscal.inf.br/nfe\"", string.Empty);
            // There is no separator between cStat and xMotivo: code C, message M and ultNSU N give
            // "CM#N". A missing tag adds nothing, so a reply without ultNSU ends in "#".
            return util.RetornaValorTag(retDownload, "cStat") + util.RetornaValorTag(retDownload, "xMotivo") + "#" + util.RetornaValorTag(retDownload, "ultNSU");
        }

        /// <summary>
        /// Sends the request file at Path to the NfeDownloadNF service, saves the reply as
        /// nfe\retornos\download-rec.xml, and returns that file's path rather than a status.
        /// </summary>
        public string NFeDownloadNF(string noSerieCert, string hostWS, string Path, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            Certificado c = new Certificado();

            #region instanciar webservice
            nfec.NfeDownloadNF.NfeDownloadNF ws = new nfec.NfeDownloadNF.NfeDownloadNF();

            // WebService versao 2.00
            nfec.NfeDownloadNF.nfeCabecMsg cabecalho = new nfec.NfeDownloadNF.nfeCabecMsg();
            cabecalho.cUF = util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")).ToString();
            cabecalho.versaoDados = "1.00";

            ws.Url = hostWS;

            ws.nfeCabecMsgValue = cabecalho;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) System.Windows.Forms.MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "WS Download NF-e", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace)); 

            // Carregar o arquivo o XML do Path informado e enviar o conteúdo
            XmlDocument docDownload = new XmlDocument();
            docDownload.XmlResolver = null;
            if (trace) MessageBox.Show("Path XML Download NF-e:\r\n" + Path, "WS Download NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // SOAP 1.2 is set unconditionally just before the call, whatever hostWS contains.
            docDownload.Load(Path);

            // Ative o soap 12
            ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode result = ws.nfeDownloadNF(docDownload.DocumentElement);
            if (trace) System.Windows.Forms.MessageBox.Show("Retorno webservices:\r\n" + result.InnerXml, "WS Download NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);

            #region salva o retorno
            string retDownload = result.InnerXml;

            // Salva o arquivo de retorno na pasta retornos
            string pathSalvarXMLRetorno = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\download-rec.xml";
            // The file name is fixed, so each download overwrites the previous reply.
            StreamWriter oSW = new StreamWriter(pathSalvarXMLRetorno);
            oSW.WriteLine("<retDownloadNFe versao=\"" + cabecalho.versaoDados + "\">" + retDownload + "</retDownloadNFe>");
            oSW.Close();
            #endregion

            // Retorna o caminho do arquivo de retorno
            return pathSalvarXMLRetorno;
        }


        /// <summary>
        /// Sends the batch file at pathLoteXML to the NfeAutorizacao service and saves the reply as
        /// &lt;nRec&gt;-rec.xml. When the reply contains "sucesso", the batch file moves to
        /// lotes\transmitidos. It returns the status, a hyphen, xMotivo, '#' and nRec.
        /// </summary>
        public string NfeAutorizacao(string noSerieCert, string hostWS, string pathLoteXML, Boolean trace)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            Certificado c = new Certificado();

            #region instanciar webservice
            //WebService de envio de NFe
            nfec.NfeAutorizacao2.NfeAutorizacao ws = new nfec.NfeAutorizacao2.NfeAutorizacao();

            // SOAP 1.2 follows the same '2' test on hostWS.
            if (hostWS.IndexOf("2") > 0) ws.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

            // WebService versao 2.00
            nfec.NfeAutorizacao2.nfeCabecMsg cabecalho = new nfec.NfeAutorizacao2.nfeCabecMsg();
            cabecalho.cUF = util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString();
            cabecalho.versaoDados = key.GetValue("VerProc").ToString();
            ws.nfeCabecMsgValue = cabecalho;

            int nSerie = 1;
            try
            {
                nSerie = Convert.ToInt32(key.GetValue("Serie").ToString());
            }
            catch { }

            // A series of 900 or more uses the Scan NfeRecepcao2 path; otherwise hostWS is used
            // whole, with no '#' handling.
            if (nSerie >= 900)
            { 
                if (key.GetValue("Ambiente").ToString() == "1")
                    ws.Url = key.GetValue("ScanProducao") + "/NfeRecepcao2/NfeRecepcao2.asmx";
                else
                    ws.Url = key.GetValue("ScanHomologacao") + "/NfeRecepcao2/NfeRecepcao2.asmx";
                if (trace) MessageBox.Show("Contingencia SCAN - Serie: " + nSerie.ToString(), "Método: NfeRecepcao", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                ws.Url = hostWS;

            // Parametros do Proxy
            RegistryKey keyproxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");
            string v_uri = "http://" + keyproxy.GetValue("Host").ToString().Trim() + ":" + keyproxy.GetValue("Porta").ToString();
            string v_user = keyproxy.GetValue("Usuario").ToString();
            string v_password = keyproxy.GetValue("Senha").ToString();
            keyproxy.Close();

            if (v_uri != string.Empty && v_user != string.Empty && v_password != string.Empty)
            {
                if (trace) MessageBox.Show("uri: " + v_uri + "\r\nUsuario: " + v_user + "\r\nSenha: ****", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Net.WebProxy myProxy = new System.Net.WebProxy();
                Uri my_uri = new Uri(v_uri);
                System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(v_user, v_password);
                myProxy.Address = my_uri;
                myProxy.Credentials = myNetworkCredential;
                ws.Proxy = myProxy;
            }
            #endregion

            ws.ClientCertificates.Add(c.BuscaNroSerie(noSerieCert, false, trace));

            string strResultado = string.Empty;

            // Le o arquivo do lote
            StreamReader srNota = new StreamReader(pathLoteXML);
            // The batch is read line by line and joined without line breaks before parsing, so
            // text split across lines is glued together.
            while (srNota.Peek() >= 0)
                strResultado += srNota.ReadLine();

            srNota.Close();

            // Cria objeto com o Xml
            XmlDocument docNFe = new XmlDocument();
            docNFe.XmlResolver = null;
            // The batch is parsed with no resolver; a malformed batch throws here, before anything
            // is sent.
            docNFe.LoadXml(strResultado);
            if (trace) System.Windows.Forms.MessageBox.Show(docNFe.DocumentElement.InnerXml, "Envio de Msg - NFeAutorizacao2");

            // Executa o webservice passando o objeto Xml como paramentro
            XmlNode resultado = ws.nfeAutorizacaoLote(docNFe.DocumentElement);
            strResultado = resultado.InnerXml == string.Empty ? resultado.InnerText : resultado.InnerXml;
            strResultado = strResultado.Replace("ns4:", String.Empty).Replace(":ns4", String.Empty);
            ws.Dispose();
            if (trace) System.Windows.Forms.MessageBox.Show(resultado.InnerText, "Retorno de Msg - NFeAutorizacao2");

            // The reply is saved under the nRec it carries; when the reply has no nRec, the file
            // is named just "-rec.xml".
            StreamWriter oSW = new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\" + RetornaValorTag(strResultado, "nRec") + "-rec.xml");
            oSW.WriteLine("<retEnviNFe versao=\"" + cabecalho.versaoDados + "\">" + strResultado + "</retEnviNFe>");
            oSW.Close();

            // The batch file name is cut to its first 20 characters, so it must be at least 20
            // long after the last backslash: lote-000000000000123.xml becomes
            // lote-000000000000123-nRec<nRec>.xml in lotes\transmitidos. The word must appear
            // after position 0 of the reply text.
            if (strResultado.IndexOf("sucesso") > 0)
            {
                //pegamos o nome desse arquivo de envio LOTE
                string pathLote = pathLoteXML.Substring(pathLoteXML.LastIndexOf("\\") + 1, 20);

                //movemos o arquivo pra pasta de transmitidos
                System.IO.File.Move(pathLoteXML, (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\lotes\transmitidos\" + pathLote + "-nRec" + RetornaValorTag(strResultado, "nRec") + ".xml");
            }

            key.Close();

            // Diminui o tamanho
            string nfValor = RetornaValorTag(strResultado, "cStat").Trim().Replace("<cStat xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);
            // The status code gets a trailing hyphen only when one was found.
            if (nfValor != string.Empty) nfValor = nfValor + "-";

            // Code C, message M and receipt R give "C-M#R".
            strResultado = RetornaValorTag(strResultado, "xMotivo") + "#" + RetornaValorTag(strResultado, "nRec");
            strResultado = strResultado.Replace("<xMotivo xmlns=\"http://www.portalfiscal.inf.br/nfe\">", string.Empty);

            if (strResultado != string.Empty)
                return nfValor + strResultado;
            else
                return resultado.InnerText;
        }


        /// <summary>
        /// Reads the XML file at pathArquivo and passes it with tagUri and the certificate for
        /// serial noSerieCert to AssinaturaDigital.Assinar. On success the signed copy goes to an
        /// assinado subfolder and the original moves to a gerados subfolder. It returns
        /// AssinaturaDigital's message in every case except a missing file.
        /// </summary>
        public string AssinarXML(string pathArquivo, string noSerieCert, string tagUri)
        {
            if (!File.Exists(pathArquivo))
            {
                return "Arquivo inexistente!\r\n" + pathArquivo;
            }
            StreamReader oRead = File.OpenText(pathArquivo);
            string strXML = oRead.ReadToEnd();
            oRead.Close();
            AssinaturaDigital ad = new AssinaturaDigital();
            X509Certificate2 oX509Cert = new X509Certificate2();
            Certificado c = new Certificado();
            // The serial "xxx" is replaced by an empty string before the lookup, and tracing is
            // off.
            oX509Cert = c.BuscaNroSerie(noSerieCert == "xxx" ? string.Empty : noSerieCert, false, false);

            // Only a return of 0 is treated as success; any other value leaves the files where
            // they are.
            int retAssinatura = ad.Assinar(strXML, tagUri, oX509Cert);

            if (retAssinatura == 0)
            {
                StreamWriter oWrite;
                // For C:\nfe\nota1.xml, strPath is C:\nfe\ and strArquivo is nota1, the file name
                // minus its last four characters, so the extension must be four characters long,
                // such as .xml.
                string strPath = pathArquivo.Substring(0, pathArquivo.LastIndexOf("\\") + 1).Trim();
                string strArquivo = pathArquivo.Substring(pathArquivo.LastIndexOf("\\") + 1, pathArquivo.Length - 4 - (pathArquivo.LastIndexOf("\\") + 1)).Trim();
                // Any earlier signed copy is removed, and the new one is written to
                // C:\nfe\assinado\nota1-assinado.xml; that folder must already exist.
                if (File.Exists(strPath + "assinado\\" + strArquivo + "-assinado.xml"))
                    File.Delete(strPath + "assinado\\" + strArquivo + "-assinado.xml");
                oWrite = File.CreateText(strPath + "assinado\\" + strArquivo + "-assinado.xml");
                oWrite.Write(ad.XMLStringAssinado);
                oWrite.Close();
                oWrite.Dispose();
           
                //Movendo o arquivo XML original para a pasta 'gerados'
                if (File.Exists(strPath + "\\gerados\\" + strArquivo + ".xml"))
                    File.Delete(strPath + "\\gerados\\" + strArquivo + ".xml");
                // The original is moved into the gerados subfolder beside it, after any file of
                // the same name there has been deleted.
                File.Move(pathArquivo, strPath + "\\gerados\\" + strArquivo + ".xml");
            }

            // The message comes from AssinaturaDigital whether signing succeeded or not.
            return ad.mensagemResultado;
        }


        /// <summary>
        /// Validates the file at pathXML against the schema at pathSchema, then checks its digital
        /// signature. Every problem found is appended to nfe\retornos\retValidacao.txt and makes
        /// the method return false.
        /// </summary>
        public Boolean ValidarXML(string pathXML, string pathSchema)
        {
            // ret is reset first, because the static handler can report failures only by clearing
            // it.
            ret = true;
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
         
            // Create the XmlValidatingReader.
            XmlTextReader tr = new XmlTextReader(new StreamReader(pathXML));
            // The validating reader applies the schema while the file is read; Read is looped to
            // the end only to drive validation.
            XmlValidatingReader reader = new XmlValidatingReader(tr);
            
            XmlSchemaCollection myschema = new XmlSchemaCollection();
            // The schema is registered for the namespace given here, so the document's elements
            // must be in that namespace to be validated against it.
            myschema.Add("http://www.portalfiscal.inf.br/nfe", pathSchema);
            reader.Schemas.Add(myschema);
            // With no resolver, references in the document are not fetched during validation.
            reader.XmlResolver = null;
            
            // Handler para erro de leitura
            reader.ValidationEventHandler += new ValidationEventHandler(reader_ValidationEventHandler);

            while (reader.Read())
            { 
            }
            reader.Close();
            
            // Validacao da Assinatura Digital
            if (! ValidaAssinatura(pathXML, pathSchema.ToLower().IndexOf("cce") > 0 ? 2 : 1))
            {
                // The signature check uses tp 2 when the lower-cased schema path contains "cce"
                // after its first character, and tp 1 otherwise. A failed check appends one line
                // to retValidacao.txt under PathPrincipal, or under the application folder when
                // that setting is empty.
                string strArqErrovalidacao = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\retValidacao.txt";
                ret = false;

                // The file is opened in append mode, so messages from earlier runs stay in it.
                StreamWriter swValida = new StreamWriter(strArqErrovalidacao, true);

                swValida.WriteLine("* Assinatura digital *** INVÁLIDA ***" + "\r\n");

                swValida.Close();
            }
            
            key.Close();
            return ret;
        }


        /// <summary>
        /// Loads the file with whitespace kept and returns true only when an element named for tp
        /// exists and the first such element's signature verifies; tp 1 looks for NFe and tp 2 for
        /// envEvento.
        /// </summary>
        public static bool ValidaAssinatura(string fileNFe, int tp)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Whitespace must be preserved because the signature covers the exact text;
            // reformatting it would make a valid signature fail.
            doc.PreserveWhitespace = true;
            doc.Load(fileNFe);

            string v_ind = string.Empty;
            // Any other tp leaves the name empty, which no element has, so the method returns
            // false.
            if (tp == 1)
                v_ind = "NFe";
            else if (tp == 2)
                v_ind = "envEvento";

            // && is evaluated left to right, so CheckSignatureNFe is never called with an empty
            // list.
            return doc.GetElementsByTagName(v_ind).Count != 0 && CheckSignatureNFe(doc.GetElementsByTagName(v_ind));
        }

        /// <summary>
        /// Verifies the signature inside the first element of tagVal, using the public key of the
        /// certificate embedded in that signature's KeyInfo.
        /// </summary>
        private static bool CheckSignatureNFe(XmlNodeList tagVal)
        {
            XmlNodeList list = tagVal;

            string xml_nfe = list[0].OuterXml.ToString();

            // Create a new XML document.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.PreserveWhitespace = true;
            // The element is copied into a standalone document with whitespace preserved, so the
            // first Signature found belongs to that element alone.
            xmlDocument.LoadXml(xml_nfe);

            // Create a new SignedXml object and pass it the XML document class.
            SignedXml signedXml = new SignedXml(xmlDocument);

            // Find the "Signature" node and create a new XmlNodeList object. 
            XmlNodeList xmlBuscaAss = xmlDocument.GetElementsByTagName("Signature");
            // Load the signature node.
            signedXml.LoadXml((XmlElement)xmlBuscaAss[0]);

            // Check the signature and return the result.
            IEnumerator Enumerator = signedXml.KeyInfo.GetEnumerator();
            // The first KeyInfo clause must be X509 data holding at least one certificate;
            // anything else makes the cast or the index throw.
            Enumerator.MoveNext();
            KeyInfoX509Data x509Data = (KeyInfoX509Data)Enumerator.Current;
            X509Certificate2 xmlCertificate = (X509Certificate2)x509Data.Certificates[0];
            // CheckSignature with a key tests the digests and the signature value against that key
            // only; it does not check the certificate's validity period or chain.
            return signedXml.CheckSignature(xmlCertificate.PublicKey.Key);
        }     

        /// <summary>
        /// Called for each schema warning or error during ValidarXML. It does not look at severity,
        /// so a warning also sets ret to false, and each call appends the de-accented message, its
        /// position and its line number to retValidacao.txt.
        /// </summary>
        private static void reader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true);
            string strArqErrovalidacao = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + "\\nfe\\retornos\\retValidacao.txt";
            ret = false;

            // Append mode adds one entry per event, so a file with several errors produces several
            // entries in one run.
            StreamWriter swValida = new StreamWriter(strArqErrovalidacao, true);

                // TirarAcentos replaces the accented letters in the message before it is written.
                swValida.WriteLine("* " + util.TirarAcentos(e.Exception.Message));
                swValida.WriteLine("Posicao: " + e.Exception.LinePosition.ToString());
                swValida.WriteLine("Linha: " + e.Exception.LineNumber.ToString());

                swValida.Close();
                key.Close();
        }
        
    }
}
