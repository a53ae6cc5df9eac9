/*
 * Builds, signs and sends Brazilian NF-e documents and events for COM clients, and checks their
 * configuration. Request XML is written as text from the caller's positional arrays and from
 * settings under HKCU\nfe, including its Email and proxy subkeys. Settings are read either
 * directly through RegistryKey or through util.ParametroConfig. The folder tree under
 * PathPrincipal\nfe (arquivos, assinado, lotes, retornos, procNFe) carries state between calls:
 * each method writes a file there, and AssinarArquivoXML, GerarLote, the util web-service calls
 * and DistribuicaoNFe read files left by earlier steps. Event methods share one sequence: write
 * the event, sign it, wrap it in an envEvento lot, send it, and on a registrado reply assemble a
 * procEventoNFe file. Many failures end in a message box plus an empty or coded return string.
 */
using System;
using System.Threading;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using nfec.servicoDPEC;
using nfec.servicoConsultaDPEC;

using System.Text;

namespace nfec
{
    /// <summary>
    /// ComVisible with an AutoDual class interface publishes the public members of this class to
    /// COM as a dual interface, and the ProgId lets COM clients create it by the name
    /// nfec.nfecsharp; the class also implements the Infecsharp interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), ProgId("nfec.nfecsharp")]
	public class nfecsharp : Infecsharp 
	{	
		/// <summary>
		/// COM activation needs a public parameterless constructor; nothing is initialised here, so
		/// each method reads its settings from the registry when it is called.
		/// </summary>
		public nfecsharp()
		{
		}

        //versao corrente do sistema
        private const string vr = "v6.6.5";

        /// <summary>
        /// Path of the last XML copy that EnviaEmail wrote for attaching; ExcluirArquivo reads it
        /// from its worker thread to know which file to delete after sending.
        /// </summary>
        private string pathAquivoTemporario;

        /// <summary>
        /// Static, so it is shared by every instance; EnviaEmail increments it on each call to give
        /// each attachment copy its own (n) suffix in the file name.
        /// </summary>
        private static int intCont;

        /// <summary>
        /// Returns what util.NfeDataCert reports for the certificate whose serial number is stored
        /// in NoSerieCertificado; any exception from the lookup, such as a missing value whose
        /// ToString throws, is swallowed and the empty string is returned.
        /// </summary>
        public string DataCertificado() 
        {
            util objUtil = new util();

            // OpenSubKey returns null when HKCU\nfe does not exist; the key is opened writable
            // although this method only reads from it.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string dt = string.Empty;

            try
            {
                // GetValue returns null for an absent value, so ToString throws and the catch
                // below leaves dt empty.
                dt = objUtil.NfeDataCert(key.GetValue("NoSerieCertificado").ToString());
            }
            catch (Exception) { }
            finally
            {
                key.Close();
            }
            return dt;
        }

        /// <summary>
        /// Checks the two check digits of a CNPJ by the modulus 11 rule. Separators are stripped,
        /// the first twelve digits are weighted for the first check digit and the first thirteen
        /// for the second. Input too short, or with a non-digit in its first 14 positions, makes
        /// Substring or int.Parse throw and returns false.
        /// </summary>
        private static bool validaCnpj(string cnpj)
        {
            //remove a formatacao do cnpj
            cnpj = cnpj.Replace("/", "");
            cnpj = cnpj.Replace(".", "");
            cnpj = cnpj.Replace("-", "");

            // An all-zero number would pass the arithmetic, since every sum is 0 and a remainder
            // of 0 expects digit 0, so it is rejected before the loop.
            if (cnpj == "00000000000000")
            {
                return false;
            }
            else
            {
                // num holds the 14 digits, dv the two weighted sums, resto their remainders modulo
                // 11, and valido whether each check digit matched.
                int[] num = new int[14];
                int[] dv = new int[2] { 0, 0 };
                int[] resto = new int[2] { 0, 0 };
                // Weight table read one character at a time: the first sum takes the weight at
                // offset i + 1 and the second the weight at offset i, so the second set of weights
                // is shifted one place relative to the first.
                string valida = "6543298765432";
                bool[] valido = new bool[] { false, false };

                try
                {
                    for (int i = 0; i < 14; i++)
                    {
                        num[i] = int.Parse(cnpj.Substring(i, 1));
                        // Positions 0 to 11 feed the first check digit; position 12 is that check
                        // digit itself.
                        if (i <= 11)
                        {
                            dv[0] += (num[i] * int.Parse(valida.Substring(i + 1, 1)));
                        }
                        // Positions 0 to 12 feed the second check digit, so the first check digit
                        // is part of this sum.
                        if (i <= 12)
                        {
                            dv[1] += (num[i] * int.Parse(valida.Substring(i, 1)));
                        }
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        resto[i] = (dv[i] % 11);
                        // A remainder of 0 or 1 requires check digit 0; any other remainder r
                        // requires 11 - r. For example a sum of 125 gives 125 % 11 = 4, so the
                        // digit must be 7.
                        if (resto[i] == 0 || resto[i] == 1)
                        {
                            valido[i] = (num[12 + i] == 0);
                        }
                        else
                        {
                            valido[i] = (num[12 + i] == (11 - resto[i]));
                        }
                    }

                    return (valido[0] && valido[1]);
                }
                catch
                {
                    // Catches Substring and int.Parse failures from short or non-numeric input.
                    return false;
                }
            }
        }

        /// <summary>
        /// Checks the settings that the other methods read from HKCU\nfe, the nfe\Email SMTP values
        /// and the PathPrincipal folder tree. Each problem is numbered into one report, which is
        /// shown in a modal frmMsg dialog. The method returns false if any check cleared bRetorno.
        /// Each setting has its own try block, so a missing value is reported and the remaining
        /// checks still run.
        /// </summary>
        private bool ValidaRegistro()
        {
            // Stays true unless a check fails; inInicio counts the reported problems and numbers
            // them in the message.
            bool bRetorno = true;
            int inInicio = 0;
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            StringBuilder strErro = new StringBuilder();

            try
            {
                // VALIDAÇÃO DE AMBIENTE
                try
                {
                    // GetValue returns null for an absent value and calling ToString on null
                    // throws, which lands in the catch that reports the parameter as not found;
                    // every check below follows the same pattern.
                    string strAmbiente = key.GetValue("Ambiente").ToString();

                    // Only the strings 1 and 2 are accepted; with bool operands the
                    // non-short-circuit & gives the same result as &&, it just always evaluates
                    // both comparisons.
                    if (strAmbiente != "1" & strAmbiente != "2")
                    {
                        inInicio++;
                        // Each message starts with ## and its running number; the counter is
                        // incremented before use, so the first problem is number 1.
                        strErro.Append("##" + inInicio.ToString() + ". Ambiente configurado inválido. Valores válidos:\r\n" +
                            "1 - Produção;\r\n" +
                            "2 - Homologação.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'Ambiente' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DE TRACE
                try
                {
                    // Only 0 and 1 are accepted; the service methods compare AtivaTrace with "1"
                    // to switch their trace output on.
                    string strTrace = key.GetValue("AtivaTrace").ToString();

                    if (strTrace != "0" & strTrace != "1")
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor para trace configurado errado. Valores válidos:\r\n" +
                            "0 - Desativado;\r\n" +
                            "1 - Ativado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'AtivaTrace' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DE CNPJ
                try
                {
                    // An empty CNPJ is a hard failure; a non-empty one goes on to the check-digit
                    // test in validaCnpj.
                    string strCNPJ = key.GetValue("CNPJ").ToString();
                    if (strCNPJ == string.Empty)
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Informe um valor válido para o parametro CNPJ.\r\n\r\n");
                        bRetorno = false;
                    }
                    else if (!validaCnpj(strCNPJ))
                    {
                        // A failed check-digit test is counted and listed, but unlike the empty
                        // case it leaves bRetorno unchanged, so on its own it does not make the
                        // method return false.
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". CNPJ (" + strCNPJ + ") informado na chave de parametros é inválido.\r\n\r\n");
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'CNPJ' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO TIPO DO CANHOTO DA DANFE
                try
                {
                    // DanfeCanhoto accepts only 1 or 2.
                    string strNfeCanhoto = key.GetValue("DanfeCanhoto").ToString();
                    if (strNfeCanhoto != "1" & strNfeCanhoto != "2")
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor para o parametro 'DanfeCanhoto' é inválido. " +
                            "Valores válidos: 1 - Canhoto na parte Inferior; 2 - Canhoto na parte inferior.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'DanfeCanhoto' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO LOGOMARCA DO DANFE
                try
                {
                    // File.Exists returns false rather than throwing for an empty or malformed
                    // path, so such a DanfeLogo value is reported as a path not found, not as a
                    // missing parameter.
                    string strDanfeLogo = key.GetValue("DanfeLogo").ToString();
                    if (!System.IO.File.Exists(strDanfeLogo))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Path '" + strDanfeLogo + " para logomarca não localizado.'\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'DanfeLogo' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DOS PARAMETROS PARA MONTAR A COLUNA DE DESCONTO
                try
                {
                    // DanfeTpDesc accepts only 0, 1 or 2.
                    string strDanfeTipoDesconto = key.GetValue("DanfeTpDesc").ToString();
                    if (strDanfeTipoDesconto != "0" & strDanfeTipoDesconto != "1" & strDanfeTipoDesconto != "2")
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'DanfeTpDesc'. " +
                            "Valores esperados:\r\n" +
                            "0 - Oculta coluna desconto;\r\n" +
                            "1 - Desconto em %;\r\n" +
                            "2 - Desconto em R$.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'DanfeTpDesc' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO DATAPACKET 
                try
                {
                    // The path is trimmed before the existence test, and the file must also pass
                    // the content test below.
                    string strPathXtr = key.GetValue("DataPacket").ToString().Trim();
                    if (!System.IO.File.Exists(strPathXtr))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Path '" + strPathXtr + "' do arquivo XTR não localizado.'\r\nVerificar parametro 'DataPacket'\r\n\r\n");
                        bRetorno = false;
                    }
                    else
                    {
                        // VALIDAÇÃO DE VERSÃO DO ARQUIVO XTR
                        StreamReader Sr = new StreamReader(strPathXtr);
                        string linhaArquivo;
                        bool bXtrOk = false;

                        try
                        {
                            // Reads line by line until a line contains xTexto; IndexOf must be
                            // greater than 0, so a match in a line's very first column does not
                            // count.
                            while (!Sr.EndOfStream)
                            {
                                linhaArquivo = Sr.ReadLine();
                                if (linhaArquivo.IndexOf("xTexto") > 0)
                                {
                                    // VERIFICA SE TEM CAMPO XTEXTO NO DP::FAT (DA VERSÃO DE XTR ATUAL!
                                    bXtrOk = true;
                                    // Stops at the first match, so the rest of the file is not
                                    // read.
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // The reader is closed even if ReadLine throws; such an exception then
                            // reaches the outer catch, which reports the parameter as not found.
                            Sr.Close();
                        }

                        if (!bXtrOk)
                        {
                            inInicio++;
                            strErro.Append("##" + inInicio.ToString() + ". Versão do arquivo XTR incompatível. Verificar parametro 'DataPacket'.\r\n\r\n");
                            bRetorno = false;
                        }
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'DataPacket' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO DATAPACKETFORMSEG 
                try
                {
                    // Applies the same existence test and xTexto content test as DataPacket, to
                    // the second XTR file.
                    string strPathXtrFormSeg = key.GetValue("DataPacketFormSeg").ToString();
                    if (!System.IO.File.Exists(strPathXtrFormSeg))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Path '" + strPathXtrFormSeg + "' do arquivo XTR não localizado.'\r\nVerificar parametro 'DataPacketFormSeg'\r\n\r\n");
                        bRetorno = false;
                    }
                    else
                    {
                        // VALIDAÇÃO DE VERSÃO DO ARQUIVO XTR
                        StreamReader Sr = new StreamReader(strPathXtrFormSeg);
                        string linhaArquivo;
                        bool bXtrOk = false;

                        try
                        {
                            while (!Sr.EndOfStream)
                            {
                                linhaArquivo = Sr.ReadLine();
                                if (linhaArquivo.IndexOf("xTexto") > 0)
                                {
                                    // VERIFICA SE TEM CAMPO XTEXTO NO DP::FAT (DA VERSÃO DE XTR ATUAL!
                                    bXtrOk = true;
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            Sr.Close();
                        }

                        if (!bXtrOk)
                        {
                            inInicio++;
                            strErro.Append("##" + inInicio.ToString() + ". Versão do arquivo XTR incompatível. Verificar parametro 'DataPacket'.\r\n\r\n");
                            bRetorno = false;
                        }
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'DataPacketFormSeg' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO PARAMETRO 'NoSerieCertificado'
                try
                {
                    // Any non-empty serial passes here; the message lists xxx as the value for
                    // choosing a certificate, and several methods below pass "xxx" to
                    // ParametroConfig as their fallback serial.
                    string strNfeSerie = key.GetValue("NoSerieCertificado").ToString();
                    if (strNfeSerie == string.Empty)
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'NoSerieCertificado'. " +
                            "Valores esperados:\r\nxxx - Solicita a escolha do certificado;\r\n[numero serie] - Utiliza o certificado identificado pelo numero de serie.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'NoSerieCertificado' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE
                try
                {
                    // Each folder check below reads PathPrincipal again and tests one fixed
                    // subfolder under it; missing folders are only reported, never created. For a
                    // PathPrincipal of C:\dados this first test looks for C:\dados\nfe.
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // arquivos receives the unsigned XML written by GeraNFe, the event builders,
                    // the voiding request and the download request.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\ASSINADO
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // assinado is the folder where the signed copies are looked for after signing.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\assinado"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\assinado" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\ASSINADO\CANCELAMENTO
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // assinado\cancelamento receives the envEvento lot that NfeCancelamentoEvento
                    // builds.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\assinado\cancelamento"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\assinado\cancelamento" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\ASSINADO\INUTILIZACAO
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\assinado\inutilizacao"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\assinado\inutilizacao" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\GERADOS
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\gerados"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\gerados" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\GERADOS\PDF
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\gerados"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\PDF" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\PROCNFE
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // procNFe holds per-month subfolders, which the event and distribution methods
                    // create when they need them.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\procNFe"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\procNFe" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\LOTES
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // lotes receives the enviNFe lot files written by GerarLote.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\lotes"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\lotes" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\LOTES\TRANSMITIDOS
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // lotes\transmitidos receives the DPEC input files that RecepcaoDPEC moves
                    // there.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\lotes\transmitidos"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\lotes\transmitidos" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\RETORNOS
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // retornos holds replies that other methods read back later, such as
                    // ret-CCe.xml, ret-ped-can.xml, <key>-sit.xml and retValidacao.txt.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\retornos"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\retornos" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\SCHEMAS
                try
                {
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString().Trim();
                    // schemas holds the XSD files that ValidarArquivoXML validates against and
                    // reads documentation from.
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\schemas"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\schemas" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }


                // VALIDAÇÃO DO PARAMETRO 'TipoDanfe'
                try
                {
                    // TipoDanfe is written as tpImp by GeraNFe; only 1 and 2 pass.
                    string strTipoDanfe = key.GetValue("TipoDanfe").ToString();
                    if (strTipoDanfe != "1" & strTipoDanfe != "2")
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'TipoDanfe'. " +
                            "Valores esperados:\r\n1 - DANFE Retrato;\r\n2 - DANFE Paisagem.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'TipoDanfe' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO PARAMETRO 'TotalizarCfop'
                try
                {
                    // TotalizarCfop accepts only 0 or 1.
                    string strTotalizarCfop = key.GetValue("TotalizarCfop").ToString();
                    if (strTotalizarCfop != "0" & strTotalizarCfop != "1")
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'TotalizarCfop'. " +
                            "Valores esperados:\r\n0 - Opção desativada;\r\n1 - Opção ativada.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'TotalizarCfop' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO PARAMETRO 'Val-ASS'
                try
                {
                    // Only the presence of Val-ASS and a non-empty value are checked.
                    string strValass = key.GetValue("Val-ASS").ToString();
                    if (strValass == string.Empty)
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'Val-ASS'. " +
                            "Contate o administrador de sistemas.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'Val-ASS' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // VALIDAÇÃO DO PARAMETRO 'VerProc'
                try
                {
                    // VerProc is written both as the infNFe versao attribute and as the verProc
                    // element by GeraNFe; here only a non-empty value is required.
                    string strVerProc = key.GetValue("VerProc").ToString();
                    if (strVerProc == string.Empty)
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'VerProc'. " +
                            "Contate o administrador de sistemas.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'VerProc' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                //ABA EMAIL
                try
                {
                    // Opened read-only; if the nfe\Email key is missing, OpenSubKey returns null
                    // and the first GetValue throws, which the outer catch reports as a missing or
                    // divergent e-mail section.
                    RegistryKey keyEmail = Registry.CurrentUser.OpenSubKey(@"nfe\Email", false);
                    string strPortaEmail = keyEmail.GetValue("Porta").ToString().Trim();
                    string strHost = keyEmail.GetValue("ServidorSMTP").ToString().Trim();
                    string strRequerSSL = keyEmail.GetValue("SSL").ToString().Trim();

                    // Port, SSL and the connection are checked only when an SMTP host is
                    // configured; an empty host skips the rest of the e-mail section.
                    if (strHost != string.Empty)
                    {
                        if (strPortaEmail == string.Empty)
                        {
                            inInicio++;
                            strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'nfe\\eMail\\Porta'. " +
                            "Contate o administrador de sistemas.\r\n\r\n");
                            bRetorno = false;
                        }
                        else
                        {
                            // int.Parse is called only to see whether it throws; the parsed value
                            // is discarded.
                            try
                            {
                                // VARIFICA SE A CONVERSÃO É VALIDA
                                int.Parse(strPortaEmail);
                            }
                            catch
                            {
                                inInicio++;
                                strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'nfe\\eMail\\Porta'. " +
                                "Contate o administrador de sistemas.\r\n\r\n");
                                bRetorno = false;
                            }
                        }

                        if (strRequerSSL == string.Empty)
                        {
                            inInicio++;
                            strErro.Append("##" + inInicio.ToString() + ". Valor '" + strRequerSSL + "' inválido para o parâmetro 'nfe\\eMail\\SSL'. " +
                                "Valores Válidos:\r\n0 - Inativo\r\n1 - Ativo.\r\n\r\n");
                            bRetorno = false;
                        }
                        else
                        {
                            // The value must parse as an integer and then also equal the string 0
                            // or 1; for example "01" parses but is still rejected by the string
                            // comparison.
                            try
                            {
                                // VARIFICA SE A CONVERSÃO É VALIDA
                                int.Parse(strRequerSSL);

                                if (strRequerSSL != "0" & strRequerSSL != "1")
                                {
                                    inInicio++;
                                    strErro.Append("##" + inInicio.ToString() + ". Valor '" + strRequerSSL + "' inválido para o parâmetro 'nfe\\eMail\\SSL'. " +
                                        "Valores Válidos:\r\n0 - Inativo\r\n1 - Ativo.\r\n\r\n");
                                    bRetorno = false;
                                }
                            }
                            catch
                            {
                                inInicio++;
                                strErro.Append("##" + inInicio.ToString() + ". Valor '" + strRequerSSL + "' inválido para o parâmetro 'nfe\\eMail\\SSL'. " +
                                    "Valores Válidos:\r\n0 - Inativo\r\n1 - Ativo.\r\n\r\n");
                                bRetorno = false;
                            }
                        }

                        // Opens a real TCP connection to the SMTP host and port, so this check
                        // waits on the network. An unparsable port makes Convert.ToInt32 throw,
                        // and that is reported the same way as a refused connection.
                        try
                        {
                            // TESTE DE COMUNICAÇÃO COM MÁQUINA HOST
                            TcpClient con = new TcpClient();
                            con.Connect(strHost, Convert.ToInt32(strPortaEmail));
                        }
                        catch
                        {
                            inInicio++;
                            strErro.Append("##" + inInicio.ToString() + ". Não foi possível estabelecer uma conexão com o host " + strHost + "\r\nVerifique a configuração dos parametros: Host e Porta.\r\n\r\n");
                            bRetorno = false;
                        }
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'nfe\\eMail' não foi localizado ou com divergências.\r\n" +
                        "Atualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // AVISO DE EXPIRAÇÃO DO CERTIFICADO
                try
                {
                    string strDias = key.GetValue("AvisoExpiraCertificado").ToString();
                    // int.Parse throws on an empty or non-numeric value, so those values are
                    // reported by the catch below with the not-found-or-invalid message.
                    int.Parse(strDias);
                    if (strDias == string.Empty)
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Valor inválido para o parametro 'AvisoExpiraCertificado'. Informe:.\r\n" +
                            "0 - Desativar aviso de expiração de certificado;\r\n" +
                            "> 0 Definir a quantidade de dias para aviso regressivo de expiração do certificado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'AvisoExpiraCertificado' não localizado ou valor inválido. Informe:.\r\n" +
                        "0 - Desativar aviso de expiração de certificado;\r\n" +
                        "> 0 Definir a quantidade de dias para aviso regressivo de expiração do certificado.\r\n\r\n");
                    bRetorno = false;
                }

                //VALIDAÇÃO DO PARAMETRO PATHPRINCIPAL\NFE\ARQUIVOS\CCe
                try
                {
                    // PathPrincipal is not trimmed for this check; the CCe folder receives the lot
                    // files written by GeraCCe.
                    string strPathPrincipal = key.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(strPathPrincipal + @"\nfe\arquivos\CCe"))
                    {
                        inInicio++;
                        strErro.Append("##" + inInicio.ToString() + ". Diretório '" + strPathPrincipal + @"\nfe\arquivos\CCe" + "' não localizado.\r\n\r\n");
                        bRetorno = false;
                    }
                }
                catch
                {
                    inInicio++;
                    strErro.Append("##" + inInicio.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    bRetorno = false;
                }

                // The dialog is modal, so the calling thread waits until the user closes it before
                // the result is returned.
                if (inInicio > 0)
                {
                    frmMsg frm = new frmMsg();
                    frm.Text = "Validação - Alerta";
                    // The heading repeats the count, for example three problems give "Atenção! 3
                    // erro(s) identificado(s)." followed by the numbered list.
                    frm.txtMsg.Text = "Atenção! " + inInicio.ToString() + " erro(s) identificado(s).\r\n\r\n";
                    frm.txtMsg.Text += strErro.ToString();
                    // Clears the selection so that the report opens without highlighted text.
                    frm.txtMsg.SelectionLength = 0;
                    frm.ShowDialog();
                }
            }
            finally
            {
                key.Close();
            }
            return bRetorno;
        }

        /// <summary>
        /// Signs the file at pathArquivo with the certificate named by NoSerieCertificado, on the
        /// element given by tagURI, and returns the message string from util.AssinarXML. Some
        /// callers look for the word sucesso in it. An exception shows the Erro 95 box and returns
        /// the empty string, which those callers treat as a failed signature.
        /// </summary>
        public string AssinarArquivoXML(string pathArquivo, string tagURI)
        {
            util objUtil = new util();

            // Read-only: NfeInutilizacao and NfeCancelamento keep their own writable handle open
            // around this call, and Mono's registry drops that handle when another writable one
            // to the same key is closed.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe");

            string erro = string.Empty;

            try
            {
                // The certificate is picked by the serial stored in the registry; pathArquivo and
                // tagURI are passed through unchanged.
                erro = objUtil.AssinarXML(pathArquivo, key.GetValue("NoSerieCertificado").ToString(), tagURI); 
            }
            catch (Exception e)
            {
                // The box names the file being signed; the key is still closed in the finally
                // block.
                MessageBox.Show("Erro 95 - AssinarXMLNFe.\r\n" + e.Message + "\r\n" + pathArquivo, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                key.Close();
            }

            return erro;
        }

        /// <summary>
        /// Gera a Carta de Correção Eletrônica
        /// </summary>
        /// <param name="chnfe"></param>
        /// <param name="seq"></param>
        /// <param name="tpEvento"></param>
        /// <param name="dhEvento"></param>
        /// <param name="xCorrecao"></param>
        /// <returns></returns>
        public string GeraCCe(string chnfe, string seq, string tpEvento, string dhEvento, string xCorrecao)
        {
            // Builds the CC-e event as one unbroken string, writes it unsigned, signs it on
            // infEvento, wraps it in an envEvento lot and sends it. On a reply containing
            // registrado it joins the signed event with the saved return into a procEventoNFe
            // file.
            StringBuilder xmlStr = new StringBuilder();
            chnfe = chnfe.Trim();
            // LimpaTexto runs after Trim; the cleaned key is used for the Id, for chNFe and for
            // every file name below.
            chnfe = util.LimpaTexto(chnfe);

            xmlStr.Append(@"<evento versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
            // Id is ID + tpEvento + key + sequence padded to two digits, so seq "1" ends the Id
            // with 01. Convert.ToInt32 throws on a non-numeric seq before any file is written.
            xmlStr.Append(@"<infEvento Id=""ID" + tpEvento + chnfe + string.Format("{0:D2}", Convert.ToInt32(seq)) + @""">");
            xmlStr.Append(@"<cOrgao>" + util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")) + @"</cOrgao>");
            xmlStr.Append(@"<tpAmb>" + util.ParametroConfig("Ambiente", "2") + @"</tpAmb>");
            xmlStr.Append(@"<CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", string.Empty)) + @"</CNPJ>");
            xmlStr.Append(@"<chNFe>" + chnfe + @"</chNFe>");
            xmlStr.Append(@"<dhEvento>" + dhEvento + @"</dhEvento>");
            xmlStr.Append(@"<tpEvento>" + tpEvento + @"</tpEvento>");
            xmlStr.Append(@"<nSeqEvento>" + seq.Trim() + @"</nSeqEvento>");
            xmlStr.Append(@"<verEvento>" + "1.00" + @"</verEvento>");
            xmlStr.Append(@"<detEvento versao=""1.00"">");
            xmlStr.Append(@"  <descEvento>Carta de Correcao</descEvento>");
            xmlStr.Append(@"  <xCorrecao>" + xCorrecao.Trim() + @"</xCorrecao>");
            // Fixed condition-of-use text placed inside infEvento, so it becomes part of the
            // signed content.
            xmlStr.Append(@"  <xCondUso>" + "A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida." + @"</xCondUso>");
            xmlStr.Append(@"</detEvento>");
            xmlStr.Append(@"</infEvento>");
            xmlStr.Append(@"</evento>");

            string strPathPrincipal = util.ParametroConfig("PathPrincipal", Application.StartupPath);

            //arquivo xml nao assinado
            string pathNFeEntrada = strPathPrincipal + @"\nfe\arquivos\CCe" + chnfe + @".xml";

            // The unsigned file sits directly in arquivos as CCe<key>.xml, because no separator
            // follows CCe in the path; StreamWriter overwrites an existing file of that name.
            StreamWriter sw = new StreamWriter(pathNFeEntrada);
            try
            {
                sw.Write(xmlStr.ToString());
            }
            finally
            {
                sw.Close();
            }

            // Signing is attempted once; the returned message decides which branch runs below.
            string erro = AssinarArquivoXML(pathNFeEntrada, "infEvento");

            // IndexOf must be greater than 0, so sucesso has to appear after the message's first
            // character. The empty string returned after a signing exception gives -1 and leads to
            // the failure box.
            if (erro.IndexOf("sucesso") > 0)
            {
                // The signed copy is looked for under assinado, with -assinado appended to the
                // unsigned file's base name; if it is absent the user is told and the signing
                // message is returned.
                string pathNFeAssinada = strPathPrincipal + @"\nfe\arquivos\assinado\CCe" + chnfe + @"-assinado.xml";
                if (File.Exists(pathNFeAssinada))
                {
                    StringBuilder doc = new StringBuilder();

                    // The lot goes to arquivos\CCe\<key>-CCe.xml, inside the CCe subfolder, unlike
                    // the unsigned file.
                    string pathNFeLote = strPathPrincipal + @"\nfe\arquivos\CCe\" + chnfe + @"-CCe.xml";

                    StreamReader arq = new StreamReader(pathNFeAssinada);
                    sw = new StreamWriter(pathNFeLote);

                    bool ok = true;

                    try
                    {
                        sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                        sw.WriteLine(@"<envEvento versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
                        // idLote is always 999 for this single-event lot.
                        sw.WriteLine(@"<idLote>" + "999" + @"</idLote>");
                        // The signed file is copied line by line into doc, which is kept for
                        // building the procEventoNFe file later.
                        while (!arq.EndOfStream)
                        {
                            doc.AppendLine(arq.ReadLine());
                        }
                        sw.WriteLine(doc.ToString());
                        sw.WriteLine(@"</envEvento>");
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Falha na tentativa de escrita do arquivo CC-e de lote.\r\nContate o administrador de sistemas.\r\n" +
                            pathNFeLote + "\r\n" + e.Message, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ok = false;
                    }
                    finally
                    {
                        // Both streams are closed whether or not writing failed.
                        sw.Close();
                        arq.Close();
                    }


                    // Nothing is sent if writing the lot failed; in that case the signing message
                    // is returned.
                    if (ok)
                    {
                        util objUtil = new util();

                        // Trace is on only when AtivaTrace is exactly "1"; the send reply replaces
                        // erro and becomes the return value.
                        erro = objUtil.CCeRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("NFeRecepcaoEvento", ""), pathNFeLote, util.ParametroConfig("AtivaTrace", "0") == "1");


                        // Lowercasing lets Registrado or REGISTRADO match; as with sucesso, a
                        // match at index 0 does not count.
                        if (erro.ToLower().IndexOf("registrado") > 0)
                        {
                            StringBuilder nfe_proc_eve = new StringBuilder();
                            nfe_proc_eve.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                            nfe_proc_eve.AppendLine(@"<procEventoNFe versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
                            nfe_proc_eve.AppendLine(doc.ToString().Trim());
                            nfe_proc_eve.AppendLine(@"<retEvento versao=""1.00"">");

                            XmlDocument xmlDocNFe = new XmlDocument();
                            // Reads the reply saved under retornos as ret-CCe.xml; this method
                            // does not write that file itself, so it must already hold the return
                            // for this event.
                            xmlDocNFe.Load(strPathPrincipal + @"\nfe\retornos\" + "ret-CCe.xml");
                            XmlNodeList nodeLstNFe = xmlDocNFe.DocumentElement.ChildNodes;
                            // Item(6) is the root element's seventh child node; its inner XML
                            // becomes the content of retEvento.
                            XmlNode node = nodeLstNFe.Item(6); //infEvento

                            nfe_proc_eve.AppendLine(node.InnerXml);

                            nfe_proc_eve.AppendLine(@"</retEvento>");
                            nfe_proc_eve.AppendLine(@"</procEventoNFe>");

                            // The subfolder is 20 plus key characters 2 to 5; a key whose
                            // characters 2 to 5 are 1503 gives procNFe\201503\, which is created
                            // if missing.
                            string pathProcFile = strPathPrincipal + @"\nfe\arquivos\procNFe\" + "20" + chnfe.Substring(2, 4) + @"\";
                            if (!System.IO.Directory.Exists(pathProcFile))
                            {
                                System.IO.Directory.CreateDirectory(pathProcFile);
                            }

                            // Final name is <tpEvento>-<key>-procEventoNfe.xml inside that month
                            // folder.
                            pathProcFile = pathProcFile + tpEvento + "-" + chnfe + "-procEventoNfe.xml";

                            sw = new StreamWriter(pathProcFile);
                            sw.WriteLine(nfe_proc_eve.ToString());
                            sw.Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Arquivo XML Assinado não localizado.\r\n" + pathNFeAssinada, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Falha ao assinar XML.\r\nTente novamente.\r\n" + erro, "CC-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Returns the last message assigned: the send reply when the event was sent, otherwise
            // the signing message.
            return erro;
        }

        /// <summary>
        /// Gerar o XML da Manifestação pelo Destinatário
        /// </summary>
        /// <param name="chnfe"></param>
        /// <param name="seq"></param>
        /// <param name="tpEvento"></param>
        /// <param name="dhEvento"></param>
        /// <param name="xJust"></param>
        /// <returns></returns>
        public string GeraManifestacao(string chnfe, string seq, string tpEvento, string dhEvento, string xJust)
        {
            // Follows the same build, sign, wrap and send sequence as GeraCCe for recipient
            // manifestation events. cOrgao comes from UnidadeFederadaCodigo as stored, and no
            // procEventoNFe file is produced; the send reply is returned.
            StringBuilder xmlStr = new StringBuilder();
            chnfe = chnfe.Trim();
            chnfe = util.LimpaTexto(chnfe);

            string strDescEvento = string.Empty;

            // Maps the four handled event codes to their descriptions; any other code leaves
            // descEvento empty but is still written and sent.
            switch (tpEvento)
            {
                case "210200":
                    strDescEvento = @"Confirmacao da Operacao"; break;
                case "210210":
                    strDescEvento = @"Ciencia da Operacao"; break;
                case "210220":
                    strDescEvento = @"Desconhecimento da Operacao"; break;
                case "210240":
                    strDescEvento = @"Operacao nao Realizada"; break;
                default:
                    strDescEvento = string.Empty; break;
            }

            xmlStr.Append(@"<evento versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
            // Same Id layout as GeraCCe: ID + tpEvento + key + two-digit sequence.
            xmlStr.Append(@"<infEvento Id=""ID" + tpEvento + chnfe + string.Format("{0:D2}", Convert.ToInt32(seq)) + @""">");
            // Unlike GeraCCe, no UF-to-code conversion is applied here; the stored code is
            // written, with "91" passed to ParametroConfig as the fallback.
            xmlStr.Append(@"<cOrgao>" + util.ParametroConfig("UnidadeFederadaCodigo", "91") + @"</cOrgao>");
            xmlStr.Append(@"<tpAmb>" + util.ParametroConfig("Ambiente", "2") + @"</tpAmb>");
            xmlStr.Append(@"<CNPJ>" + util.LimpaTexto(util.ParametroConfig("CNPJ", string.Empty)) + @"</CNPJ>");
            xmlStr.Append(@"<chNFe>" + chnfe + @"</chNFe>");
            xmlStr.Append(@"<dhEvento>" + dhEvento + @"</dhEvento>");
            xmlStr.Append(@"<tpEvento>" + tpEvento + @"</tpEvento>");
            xmlStr.Append(@"<nSeqEvento>" + seq.Trim() + @"</nSeqEvento>");
            xmlStr.Append(@"<verEvento>" + "1.00" + @"</verEvento>");
            xmlStr.Append(@"<detEvento versao=""1.00"">");
            xmlStr.Append(@"  <descEvento>" + strDescEvento + @"</descEvento>");
            // xJust is written only when it is non-blank after trimming.
            if (xJust.Trim() != string.Empty)
            {
                xmlStr.Append(@"  <xJust>" + xJust.Trim() + @"</xJust>");
            }
            xmlStr.Append(@"</detEvento>");
            xmlStr.Append(@"</infEvento>");
            xmlStr.Append(@"</evento>");

            string strPathPrincipal = util.ParametroConfig("PathPrincipal", Application.StartupPath);

            //arquivo xml nao assinado
            string pathNFeEntrada = strPathPrincipal + @"\nfe\arquivos\ConfRecebto" + chnfe + @".xml";

            // The unsigned file is written directly in arquivos as ConfRecebto<key>.xml.
            StreamWriter sw = new StreamWriter(pathNFeEntrada);
            try
            {
                sw.Write(xmlStr.ToString());
            }
            finally
            {
                sw.Close();
            }

            string erro = AssinarArquivoXML(pathNFeEntrada, "infEvento");

            // Same sucesso test as in GeraCCe: the word must appear after the message's first
            // character.
            if (erro.IndexOf("sucesso") > 0)
            {
                string pathNFeAssinada = strPathPrincipal + @"\nfe\arquivos\assinado\ConfRecebto" + chnfe + @"-assinado.xml";

                if (File.Exists(pathNFeAssinada))
                {
                    StringBuilder doc = new StringBuilder();

                    // The lot goes under assinado\ConfRecebto, a folder ValidaRegistro does not
                    // check; StreamWriter throws DirectoryNotFoundException if it is missing.
                    string pathNFeLote = strPathPrincipal + @"\nfe\arquivos\assinado\ConfRecebto\" + chnfe + @"-ConfRecebto.xml";

                    StreamReader arq = new StreamReader(pathNFeAssinada);
                    sw = new StreamWriter(pathNFeLote);

                    bool ok = true;

                    try
                    {
                        sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                        sw.WriteLine(@"<envEvento versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
                        sw.WriteLine(@"<idLote>" + "999" + @"</idLote>");

                        while (!arq.EndOfStream)
                        {
                            doc.AppendLine(arq.ReadLine());
                        }

                        sw.WriteLine(doc.ToString());

                        sw.WriteLine(@"</envEvento>");
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Falha na tentativa de escrita do arquivo de lote do evento Manifestação do Destinatário.\r\nContate o administrador de sistemas.\r\n" +
                            pathNFeLote + "\r\n" + e.Message, "Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ok = false;
                    }
                    finally
                    {
                        sw.Close();
                        arq.Close();
                    }

                    // Only a successful lot write leads to the send.
                    if (ok)
                    {
                        util objUtil = new util();

                        // The lot's path, not its content, is passed; the reply from
                        // util.ManifestacaoRecepcao becomes the return value.
                        erro = objUtil.ManifestacaoRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"),
                            util.ParametroConfig("NFeManifestacao", ""),
                            pathNFeLote,
                            util.ParametroConfig("AtivaTrace", "0") == "1");
                    }
                }
                else
                {
                    MessageBox.Show("Arquivo XML Assinado não localizado.\r\n" + pathNFeAssinada, "Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Falha ao assinar XML.\r\nTente novamente.\r\n" + erro, "Manifestação do Destinatário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return erro;
        }

        /// <summary>
        /// Builds a consNFeDest query from the three filters, writes it to
        /// arquivos\ConsultaDest.xml (replacing the previous query) and returns the reply from
        /// util.NFeConsultaDest; the request is not signed.
        /// </summary>
        public string ConsultaDest(string indNFe, string indEmi, string ultNSU)
        {
            StringBuilder xmlStr = new StringBuilder();

            xmlStr.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            xmlStr.Append(@"<consNFeDest versao=""1.01"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
            xmlStr.Append(@"<tpAmb>" + util.ParametroConfig("ambiente", "") + @"</tpAmb>");
            xmlStr.Append(@"<xServ>CONSULTAR NFE DEST</xServ>");
            xmlStr.Append(@"<CNPJ>" + util.ParametroConfig("CNPJ", "") + @"</CNPJ>");
            xmlStr.Append(@"<indNFe>" + indNFe + @"</indNFe>");
            xmlStr.Append(@"<indEmi>" + indEmi + @"</indEmi>");
            xmlStr.Append(@"<ultNSU>" + ultNSU + @"</ultNSU>");
            xmlStr.Append(@"</consNFeDest>");

            string strPathPrincipal = util.ParametroConfig("PathPrincipal", Application.StartupPath);

            string pathNFeEntrada = strPathPrincipal + @"\nfe\arquivos\ConsultaDest.xml";

            StreamWriter sw = new StreamWriter(pathNFeEntrada);
            try
            {
                sw.Write(xmlStr.ToString());
            }
            finally
            {
                sw.Close();
            }

            string strRetEnvio = string.Empty;

            // Existence is tested right after writing; a failed write would already have thrown
            // out of the method.
            if (File.Exists(pathNFeEntrada))
            {
                util objUtil = new util();

                // The trace flag is on only for AtivaTrace 1, and "xxx" is passed as the fallback
                // certificate serial.
                strRetEnvio = objUtil.NFeConsultaDest(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("NfeConsultaDest", ""), pathNFeEntrada, util.ParametroConfig("AtivaTrace", "0") == "1");
            }

            return strRetEnvio;
        }

        /// <summary>
        /// Writes a downloadNFe request for one key and sends it. The value returned by
        /// util.NFeDownloadNF is treated as the path of the reply file. When that reply contains
        /// processado and disponibilizado, the file is moved to the output path, replacing any file
        /// already there.
        /// </summary>
        public string DonwloadNFe(string chNFe, string pathNFe)
        {
            StringBuilder xmlStr = new StringBuilder();
            chNFe = chNFe.Trim();
            chNFe = util.LimpaTexto(chNFe);

            xmlStr.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            xmlStr.Append(@"<downloadNFe versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
            xmlStr.Append(@"<tpAmb>" + util.ParametroConfig("ambiente", "") + @"</tpAmb>");
            xmlStr.Append(@"<xServ>DOWNLOAD NFE</xServ>");
            xmlStr.Append(@"<CNPJ>" + util.ParametroConfig("CNPJ", "") + @"</CNPJ>");
            xmlStr.Append(@"<chNFe>" + chNFe + @"</chNFe>");
            xmlStr.Append(@"</downloadNFe>");

            string strPathPrincipal = util.ParametroConfig("PathPrincipal", Application.StartupPath);

            // The request is written directly in arquivos as DownloadNFe<key>.xml, while the
            // default output sits in the DownloadNFe subfolder.
            string pathNFeEntrada = strPathPrincipal + @"\nfe\arquivos\DownloadNFe" + chNFe + @".xml";
            string pathNFeSaida = string.Empty;

            // An empty pathNFe selects the default output arquivos\DownloadNFe\<key>.xml; any
            // other value is used as the full output path.
            if (pathNFe == string.Empty)
            {
                pathNFeSaida = strPathPrincipal + @"\nfe\arquivos\DownloadNFe\" + chNFe + @".xml";
            }
            else
            {
                pathNFeSaida = pathNFe;
            }

            StreamWriter sw = new StreamWriter(pathNFeEntrada);
            try
            {
                sw.Write(xmlStr.ToString());
            }
            finally
            {
                sw.Close();
            }

            string strRetEnvio = string.Empty;

            if (File.Exists(pathNFeEntrada))
            {
                util objUtil = new util();

                strRetEnvio = objUtil.NFeDownloadNF(util.ParametroConfig("NoSerieCertificado", "xxx"), util.ParametroConfig("NfeDownloadNF", ""), pathNFeEntrada, util.ParametroConfig("AtivaTrace", "0") == "1");

                XmlDocument xmlreceb = new XmlDocument();
                // Load reads the returned string as a file path; a value that is not a readable
                // XML file makes it throw, and this method does not catch that.
                xmlreceb.Load(strRetEnvio);

                // Both words must appear after the first character of the reply; processado
                // without disponibilizado sets a not-available message and leaves the reply file
                // where it is.
                if (xmlreceb.InnerXml.IndexOf("processado") > 0)
                {
                    if (xmlreceb.InnerXml.IndexOf("disponibilizado") > 0)
                    {
                        // File.Move throws when the destination exists, so any older file is
                        // deleted first.
                        if (File.Exists(pathNFeSaida))
                        {
                            File.Delete(pathNFeSaida);
                        }

                        File.Move(strRetEnvio, pathNFeSaida);
                    }
                    else
                    {
                        strRetEnvio = "Nota não disponível para Download.";
                    }                
                }
            }
            else
            {
                MessageBox.Show("Arquivo XML não localizado.\r\n" + pathNFeEntrada, "Download NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return pathNFeSaida;
        }

        /// <summary>
        /// Writes the unsigned NF-e line by line from the caller's positional arrays and registry
        /// settings. Returns NFe + access key on success, an empty string after an error box, or
        /// TAMANHO INVALIDO when the file reaches 500000 bytes. With assinar true it also signs the
        /// file on infNFe.
        /// </summary>
        public string GeraNFe(string[] ide, string[] emit, string[] dest, string[] total, string[] transp, string[,] detProd, string[,] cobr, string[] infAdic, bool assinar, string[,] med)
		{
            string strNFe = string.Empty;
            // Set in the finally block from the stream length, so a size is known on both the
            // success and the error path.
            long lngLength = 0;
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            // Key parts come from ide: 7 emission date, 4 model, 5 series, 6 number, 11 emission
            // type, 1 numeric code; UF and CNPJ come from the registry. A non-numeric part makes
            // Convert.ToInt32 throw before the file is opened, and this happens outside the try
            // below.
            strNFe = "NFe" + ChaveAcessoNFe(util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString(),
                                            ide[7], key.GetValue("CNPJ").ToString(), Convert.ToInt32(ide[4]), Convert.ToInt32(ide[5]), Convert.ToInt32(ide[6]),
                                            Convert.ToInt32(ide[11]), Convert.ToInt32(ide[1]));
            //arquivo xml nao assinado
            string pathNFeEntrada = ((key.GetValue("PathPrincipal").ToString() == string.Empty) ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\arquivos\" + strNFe + @".xml";

            // The file is named after the Id, as arquivos\NFe<key>.xml, and overwritten if it
            // already exists.
            StreamWriter sw = new StreamWriter(pathNFeEntrada, false);
            try
            {
                sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                sw.WriteLine(@"<NFe xmlns =""http://www.portalfiscal.inf.br/nfe"" >");
                // versao takes the VerProc registry value, the same value written below as
                // verProc.
                sw.WriteLine(@"<infNFe Id=""" + strNFe + @""" versao=""" + key.GetValue("VerProc") + "\">");
                sw.WriteLine(@"		<ide>");
                sw.WriteLine(@"		 <cUF>" + util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) + "</cUF>");
                // cNF is ide[1] padded to eight digits, so 123 becomes 00000123, matching the
                // eight-digit code inside the key.
                sw.WriteLine(@"			<cNF>" + string.Format("{0:D8}", Convert.ToInt32(ide[1])) + "</cNF>");
                sw.WriteLine(@"			<natOp>" + util.LimpaTexto(ide[2]) + "</natOp>");
                sw.WriteLine(@"			<indPag>" + ide[3] + "</indPag>");
                sw.WriteLine(@"			<mod>" + ide[4] + "</mod>");
                sw.WriteLine(@"			<serie>" + ide[5].Trim() + "</serie>");
                sw.WriteLine(@"			<nNF>" + ide[6].Trim() + "</nNF>");
                sw.WriteLine(@"			<dhEmi>" + ide[7] + "</dhEmi>");
                // The exit or entry date is optional; an empty ide[8] omits the tag.
                if (ide[8] != string.Empty)
                {
                    sw.WriteLine(@"			<dhSaiEnt>" + ide[8] + "</dhSaiEnt>");
                }
                sw.WriteLine(@"			<tpNF>" + ide[9] + "</tpNF>");
                // idDest, indFinal and indPres come from positions 25 to 27 of ide.
                sw.WriteLine(@"			<idDest>" + ide[25] + "</idDest>");
                sw.WriteLine(@"			<cMunFG>" + ide[10] + "</cMunFG>");
                string strAmbiente = key.GetValue("Ambiente").ToString();
                sw.WriteLine(@"			<tpImp>" + key.GetValue("TipoDanfe").ToString() + "</tpImp>");
                sw.WriteLine(@"			<tpEmis>" + ide[11] + "</tpEmis>");
                // strNFe is NFe plus 43 digits plus the check digit, so index 46 (3 + 43) is the
                // check digit.
                sw.WriteLine(@"			<cDV>" + strNFe[46] + "</cDV>");
                sw.WriteLine(@"			<tpAmb>" + strAmbiente + "</tpAmb>");
                sw.WriteLine(@"			<finNFe>" + ide[12] + "</finNFe>");
                sw.WriteLine(@"			<indFinal>" + ide[26] + "</indFinal>");
                sw.WriteLine(@"			<indPres>" + ide[27] + "</indPres>");
                sw.WriteLine(@"			<procEmi>0</procEmi>");
                sw.WriteLine(@"			<verProc>" + key.GetValue("VerProc").ToString() + "</verProc>");
                // Contingency date and justification from ide[15] and ide[16] are written only
                // when present; the justification passes through retiraCaracteres.
                if (ide[15] != string.Empty)
                {
                    sw.WriteLine(@"      <dhCont>" + ide[15] + @"</dhCont>");
                }
                if (ide[16] != string.Empty)
                {
                    sw.WriteLine(@"      <xJust>" + util.retiraCaracteres(ide[16].Trim()) + @"</xJust>");
                }
                // References are written when a referenced paper-note number (ide[24]) or a
                // reference list or COO (ide[13]) is given.
                if (ide[13] != string.Empty || ide[24] != string.Empty)
                {
                    // A paper-note reference (refNF) is built from positions 19 to 24 of ide.
                    if (ide[24] != string.Empty)
                    {
                        sw.WriteLine(@"<NFref>");
                        sw.WriteLine(@"      <refNF>");
                        sw.WriteLine(@"       <cUF>" + ide[19] + @"</cUF>");
                        sw.WriteLine(@"       <AAMM>" + ide[20] + @"</AAMM>");
                        sw.WriteLine(@"       <CNPJ>" + ide[21] + @"</CNPJ>");
                        sw.WriteLine(@"       <mod>" + ide[22] + @"</mod>");
                        sw.WriteLine(@"       <serie>" + ide[23] + @"</serie>");
                        sw.WriteLine(@"       <nNF>" + ide[24] + @"</nNF>");
                        sw.WriteLine(@"      </refNF>");
                        sw.WriteLine(@"</NFref>");
                    }

                    // More than 40 characters is read as a comma-separated list of access keys,
                    // each written as its own NFref/refNFe; empty pieces from doubled or trailing
                    // commas are skipped. A shorter value is written as an ECF coupon reference
                    // with model ide[17], ECF number ide[18] and COO ide[13].
                    if (Convert.ToString(ide[13]).Length > 40)
                    {
                        string[] NRef = ide[13].Split(',');

                        for (int i = 0; i < NRef.Length; i++)
                        {
                            if ((NRef[i]) != string.Empty)
                            {
                                sw.WriteLine(@"<NFref>");
                                sw.WriteLine(@"       <refNFe>" + NRef[i] + @"</refNFe>");
                                sw.WriteLine(@"</NFref>");
                            }
                        }
                    }
                    else
                    {
                        sw.WriteLine(@"<NFref>");
                        sw.WriteLine(@"      <refECF>");
                        sw.WriteLine(@"        <mod>" + ide[17] + @"</mod>");
                        sw.WriteLine(@"        <nECF>" + ide[18] + @"</nECF>");
                        sw.WriteLine(@"        <nCOO>" + ide[13] + @"</nCOO>");
                        sw.WriteLine(@"      </refECF>");
                        sw.WriteLine(@"</NFref>");
                    }
                }
                sw.WriteLine(@"		</ide>");
                sw.WriteLine(@"		<emit>");
                // The emitter CNPJ comes from the registry, not from emit.
                sw.WriteLine(@"			<CNPJ>" + util.LimpaTexto(key.GetValue("CNPJ").ToString()) + "</CNPJ>");
                // Names are cleaned with LimpaTexto, cut to 60 characters and then passed through
                // retiraCaracteres, in that order.
                sw.WriteLine(@"			<xNome>" + util.retiraCaracteres(util.CortaTexto(util.LimpaTexto(emit[0]), 60)) + "</xNome>");
                sw.WriteLine(@"			<xFant>" + util.retiraCaracteres(util.CortaTexto(emit[1], 60)) + "</xFant>");
                sw.WriteLine(@"				<enderEmit>");
                sw.WriteLine(@"					<xLgr>" + util.CortaTexto(util.LimpaTexto(emit[2]), 60) + "</xLgr>");
                // An empty street number is written as 0; the recipient, pickup and delivery
                // addresses below do the same.
                if (emit[3] == string.Empty)
                {
                    sw.WriteLine(@"					<nro>0</nro>");
                }
                else
                {
                    sw.WriteLine(@"					<nro>" + emit[3] + "</nro>");
                }
                if (emit[4] != string.Empty)
                {
                    sw.WriteLine(@"					<xCpl>" + emit[4] + "</xCpl>");
                }
                sw.WriteLine(@"					<xBairro>" + util.CortaTexto(util.LimpaTexto(emit[5]), 60) + "</xBairro>");
                sw.WriteLine(@"					<cMun>" + emit[6] + "</cMun>");
                sw.WriteLine(@"					<xMun>" + util.CortaTexto(util.LimpaTexto(emit[7]), 60) + "</xMun>");
                // The emitter UF is the registry UnidadeFederada value as stored.
                sw.WriteLine(@"					<UF>" + key.GetValue("UnidadeFederada") + "</UF>");
                sw.WriteLine(@"					<CEP>" + util.LimpaTexto(emit[8]).Replace(" ", string.Empty).Trim() + "</CEP>");
                // The emitter's country is fixed to 1058 and BRASIL; the recipient's country comes
                // from dest[10] and dest[11].
                sw.WriteLine(@"					<cPais>1058</cPais>");
                sw.WriteLine(@"					<xPais>BRASIL</xPais>");
                if (emit[9] != string.Empty)
                {
                    sw.WriteLine(@"					<fone>" + util.CortaTextoEsquerda(util.LimpaTexto(emit[9]), 10).Replace(" ", string.Empty) + "</fone>");
                }
                sw.WriteLine(@"				</enderEmit>");
                sw.WriteLine(@"			<IE>" + util.LimpaTexto(emit[10]).Replace(" ", string.Empty) + "</IE>");
                // IEST comes from emit[13] and is written only when present.
                if (emit[13] != string.Empty)
                {
                    sw.WriteLine(@"			<IEST>" + util.LimpaTexto(emit[13]) + "</IEST>");
                }
                // IM and CNAE are written together, and only when IM (emit[11]) is present.
                if (emit[11] != string.Empty)
                {
                    sw.WriteLine(@"			<IM>" + util.LimpaTexto(emit[11]).Replace(" ", string.Empty) + "</IM>");
                    sw.WriteLine(@"			<CNAE>" + util.LimpaTexto(emit[12]).Replace(" ", string.Empty) + "</CNAE>");
                }
                sw.WriteLine(@"			<CRT>" + util.LimpaTexto(emit[14]) + "</CRT>");
                sw.WriteLine(@"		</emit>");
                    sw.WriteLine(@"		<dest>");

                    // A UF of EX marks a foreign recipient, identified by idEstrangeiro instead of
                    // CNPJ or CPF.
                    if (dest[8] == "EX")
                    {
                        sw.WriteLine(@"			<idEstrangeiro>" + util.LimpaTexto(dest[0]) + "</idEstrangeiro>");
                    }
                    else
                    {
                        // After cleaning, more than 11 characters means CNPJ (14 digits) and 11 or
                        // fewer means CPF; the same length rule decides for pickup, delivery and
                        // carrier below.
                        if (util.LimpaTexto(dest[0]).Length > 11)
                        {
                            sw.WriteLine(@"			<CNPJ>" + util.LimpaTexto(dest[0]) + "</CNPJ>");
                        }
                        else
                        {
                            sw.WriteLine(@"			<CPF>" + util.LimpaTexto(dest[0]) + "</CPF>");
                        }
                    }
                      
                // In the test environment (Ambiente 2) the recipient name is replaced by a fixed
                // notice text.
                if (strAmbiente == "2")
                {
                    sw.WriteLine(@"			<xNome>" + "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL" + "</xNome>");
                }
                else
                {
                    sw.WriteLine(@"			<xNome>" + util.CortaTexto(util.LimpaTexto(dest[1]), 60) + "</xNome>");
                }
                sw.WriteLine(@"				<enderDest>");
                sw.WriteLine(@"					<xLgr>" + util.CortaTexto(util.LimpaTexto(dest[2]), 60) + "</xLgr>");

                if (dest[3] == string.Empty)
                {
                    sw.WriteLine(@"					<nro>0</nro>");
                }
                else
                {
                    sw.WriteLine(@"					<nro>" + dest[3] + "</nro>");
                }
                if (dest[4].Trim() != string.Empty)
                {
                    sw.WriteLine(@"					<xCpl>" + util.CortaTexto(util.LimpaTexto(dest[4]), 60) + "</xCpl>");
                }
                sw.WriteLine(@"					<xBairro>" + util.CortaTexto(util.LimpaTexto(dest[5]), 60) + "</xBairro>");
                sw.WriteLine(@"					<cMun>" + dest[6] + "</cMun>");
                sw.WriteLine(@"					<xMun>" + dest[7] + "</xMun>");
                sw.WriteLine(@"					<UF>" + dest[8] + "</UF>");
                if (dest[9] != string.Empty)
                {
                    // CEP is optional for the recipient; spaces are removed after cleaning.
                    sw.WriteLine(@"					<CEP>" + util.LimpaTexto(dest[9]).Trim().Replace(" ", string.Empty) + "</CEP>");
                }
                sw.WriteLine(@"					<cPais>" + dest[10] + "</cPais>");
                sw.WriteLine(@"					<xPais>" + dest[11] + "</xPais>");
                // The phone is written only when cleaning leaves something.
                if (util.LimpaTexto(dest[12]) != string.Empty)
                {
                    sw.WriteLine(@"					<fone>" + util.LimpaTexto(dest[12]).Replace(" ", string.Empty) + "</fone>");
                }
                sw.WriteLine(@"				</enderDest>");
                // indIEDest from dest[37] decides the IE tag: it is written for value 1, for value
                // 9 only when an IE is present, and not for other values.
                sw.WriteLine(@"			<indIEDest>" + dest[37] + "</indIEDest>");
                if (dest[37] == "1" || (dest[37] == "9" && util.LimpaTexto(dest[13]).Length > 0))
                {
                    sw.WriteLine(@"			<IE>" + dest[13].Replace(" ", string.Empty) + "</IE>");
                }
                // ISUF is optional, with spaces removed.
                if (dest[14] != string.Empty)
                {
                    sw.WriteLine(@"			<ISUF>" + dest[14].Replace(" ", string.Empty) + "</ISUF>");
                }
                // The e-mail is cut to 60 characters and written only when present.
                if (dest[20] != string.Empty)
                {
                    sw.WriteLine(@"			<email>" + util.CortaTexto(dest[20], 60) + "</email>");
                }
                sw.WriteLine(@"		</dest>");
                // A pickup block is written when its street number dest[23] is present; positions
                // 21 to 28 hold document, street, number, complement, district, city code, city
                // name and UF.
                if (dest[23] != string.Empty)
                {
                    sw.WriteLine(@"		<retirada>");

                    if (util.LimpaTexto(dest[21]).Length > 11)
                    {
                        sw.WriteLine(@"			<CNPJ>" + util.LimpaTexto(dest[21]) + "</CNPJ>");
                    }
                    else
                    {
                        sw.WriteLine(@"			<CPF>" + util.LimpaTexto(dest[21]) + "</CPF>");
                    }

                    sw.WriteLine(@"					<xLgr>" + util.CortaTexto(util.LimpaTexto(dest[22]), 60) + "</xLgr>");

                    if (dest[23] == string.Empty)
                    {
                        sw.WriteLine(@"					<nro>0</nro>");
                    }
                    else
                    {
                        sw.WriteLine(@"					<nro>" + dest[23] + "</nro>");
                    }
                    if (dest[24].Trim() != string.Empty)
                    {
                        sw.WriteLine(@"					<xCpl>" + util.CortaTexto(util.LimpaTexto(dest[24]), 60) + "</xCpl>");
                    }
                    sw.WriteLine(@"					<xBairro>" + util.CortaTexto(util.LimpaTexto(dest[25]), 60) + "</xBairro>");
                    sw.WriteLine(@"					<cMun>" + dest[26] + "</cMun>");
                    sw.WriteLine(@"					<xMun>" + dest[27] + "</xMun>");
                    sw.WriteLine(@"					<UF>" + dest[28] + "</UF>");
                    sw.WriteLine(@"		</retirada>");
                }

                // A delivery block uses positions 29 to 36 and is skipped when its street is empty
                // or its UF is EX.
                if (dest[30] != string.Empty && dest[36] != "EX")
                {
                    sw.WriteLine(@"		<entrega>");

                    if (util.LimpaTexto(dest[29]).Length > 11)
                    {
                        sw.WriteLine(@"			<CNPJ>" + util.LimpaTexto(dest[29]) + "</CNPJ>");
                    }
                    else
                    {
                        sw.WriteLine(@"			<CPF>" + util.LimpaTexto(dest[29]) + "</CPF>");
                    }

                    sw.WriteLine(@"					<xLgr>" + util.CortaTexto(util.LimpaTexto(dest[30]), 60) + "</xLgr>");

                    if (dest[31] == string.Empty)
                    {
                        sw.WriteLine(@"					<nro>0</nro>");
                    }
                    else
                    {
                        sw.WriteLine(@"					<nro>" + dest[31] + "</nro>");
                    }
                    if (dest[32].Trim() != string.Empty)
                    {
                        sw.WriteLine(@"					<xCpl>" + util.CortaTexto(util.LimpaTexto(dest[32]), 60) + "</xCpl>");
                    }
                    sw.WriteLine(@"					<xBairro>" + util.CortaTexto(util.LimpaTexto(dest[33]), 60) + "</xBairro>");
                    sw.WriteLine(@"					<cMun>" + dest[34] + "</cMun>");
                    sw.WriteLine(@"					<xMun>" + dest[35] + "</xMun>");
                    sw.WriteLine(@"					<UF>" + dest[36] + "</UF>");
                    sw.WriteLine(@"		</entrega>");
                }

                // One det per row of detProd; nItem is 1-based, so row 0 becomes nItem 1. Each row
                // needs at least 112 columns, because positions up to 111 are read.
                for (int i = 0; i < detProd.GetLength(0); i++)
                {
                    sw.WriteLine(@"		<det nItem=""" + (i + 1) + @""">");
                    sw.WriteLine(@"			<prod>");
                    sw.WriteLine(@"				<cProd>" + detProd[i, 0] + "</cProd>");

                        // A null or empty GTIN still produces an empty cEAN element; cEANTrib
                        // below works the same way.
                        if (string.IsNullOrEmpty(detProd[i, 1]))
                        {
                            sw.WriteLine(@"				<cEAN></cEAN>");
                        } 
                        else
                        {
                            sw.WriteLine(@"				<cEAN>" + detProd[i, 1] + "</cEAN>");
                        }

                    // The description is cut to 120 characters, the NCM is cleaned and cut to 8,
                    // and the optional CEST is cut to 7.
                    sw.WriteLine(@"				<xProd>" + util.CortaTexto(detProd[i, 2], 120).Trim() + "</xProd>");
                    sw.WriteLine(@"				<NCM>" + util.CortaTexto(util.LimpaTexto(detProd[i, 3]), 8) + "</NCM>");

                    if (detProd[i, 103] != string.Empty)
                    {
                        sw.WriteLine(@"				<CEST>" + util.CortaTexto(util.LimpaTexto(detProd[i, 103]), 7) + "</CEST>");
                    }

                    if (detProd[i, 4] != string.Empty)
                    {
                        sw.WriteLine(@"				<EXTIPI>" + detProd[i, 4] + "</EXTIPI>");
                    }

                    sw.WriteLine(@"				<CFOP>" + detProd[i, 5].Trim() + "</CFOP>");
                    sw.WriteLine(@"				<uCom>" + detProd[i, 6] + "</uCom>");
                    // util.FormataValor gets 4 decimals for quantity, 10 for unit value and 2 for
                    // the item total.
                    sw.WriteLine(@"				<qCom>" + util.FormataValor(detProd[i, 7], 4) + "</qCom>");
                    sw.WriteLine(@"				<vUnCom>" + util.FormataValor(detProd[i, 8], 10) + "</vUnCom>");
                    sw.WriteLine(@"				<vProd>" + util.FormataValor(detProd[i, 9], 2) + "</vProd>");

                    if (string.IsNullOrEmpty(detProd[i, 10]))
                    {
                        sw.WriteLine(@"				<cEANTrib></cEANTrib>");
                    }
                    else
                    {
                        sw.WriteLine(@"				<cEANTrib>" + detProd[i, 10] + "</cEANTrib>");
                    }

                    // uTrib is upper-cased, while uCom is written as given.
                    sw.WriteLine(@"				<uTrib>" + detProd[i, 11].ToUpper() + "</uTrib>");
                    sw.WriteLine(@"				<qTrib>" + util.FormataValor(detProd[i, 12], 4) + "</qTrib>");
                    sw.WriteLine(@"				<vUnTrib>" + util.FormataValor(detProd[i, 13], 10) + "</vUnTrib>");

                    if (detProd[i, 14] != "" && Convert.ToDouble(detProd[i, 14]) > 0)
                    {
                        sw.WriteLine(@"				<vFrete>" + util.FormataValor(detProd[i, 14], 2) + "</vFrete>");
                    }

                    if (detProd[i, 15] != "" && Convert.ToDouble(detProd[i, 15]) > 0)
                    {
                        sw.WriteLine(@"				<vSeg>" + util.FormataValor(detProd[i, 15], 2) + "</vSeg>");
                    }

                    if (detProd[i, 16] != "" && Convert.ToDouble(detProd[i, 16]) > 0)
                    {
                        sw.WriteLine(@"				<vDesc>" + util.FormataValor(detProd[i, 16], 2) + "</vDesc>");
                    }

                    if (detProd[i, 86] != "" && Convert.ToDouble(detProd[i, 86]) > 0)
                    {
                        sw.WriteLine(@"				<vOutro>" + util.FormataValor(detProd[i, 86], 2) + "</vOutro>");
                    }

                    // indTot comes from column 76 and is always written.
                    sw.WriteLine(@"				<indTot>" + detProd[i, 76] + "</indTot>");

                    // DECLARAÇÕES DE IMPORTAÇÃO: ADIÇÕES SEPARADAS POR ';' NAS POSIÇÕES 66 A 69
                    if (detProd[i, 60] != string.Empty)
                    {
                        // Import declaration block: number in column 60, dates and place in 61 to
                        // 64, transport data in 97 to 99, exporter code in 65.
                        sw.WriteLine(@"           <DI>");
                        sw.WriteLine(@"             <nDI>" + detProd[i, 60] + "</nDI>");
                        sw.WriteLine(@"             <dDI>" + detProd[i, 61] + "</dDI>");
                        sw.WriteLine(@"             <xLocDesemb>" + detProd[i, 62] + "</xLocDesemb>");
                        sw.WriteLine(@"             <UFDesemb>" + detProd[i, 63] + "</UFDesemb>");
                        sw.WriteLine(@"             <dDesemb>" + detProd[i, 64] + "</dDesemb>");
                        sw.WriteLine(@"             <tpViaTransp>" + detProd[i, 97] + "</tpViaTransp>");
                        sw.WriteLine(@"             <vAFRMM>" + detProd[i, 98] + "</vAFRMM>");
                        sw.WriteLine(@"             <tpIntermedio>" + detProd[i, 99] + "</tpIntermedio>");

                        // The intermediary's CNPJ and UF (columns 100 and 101) are written unless
                        // tpIntermedio is 1.
                        if (detProd[i, 99] != "1")
                        {
                            sw.WriteLine(@"            <CNPJ>" + detProd[i, 100] + "</CNPJ>");
                            sw.WriteLine(@"            <UFTerceiro>" + detProd[i, 101] + "</UFTerceiro>");
                        }

                        sw.WriteLine(@"             <cExportador>" + detProd[i, 65] + "</cExportador>");

                        // The lists are parallel: columns 67 to 69 need at least as many entries
                        // as column 66, so "1;2" in 66 needs two entries in each of the others, or
                        // indexing throws.
                        string[] nAdicao = detProd[i, 66].Split(';');
                        string[] nSeqAdic = detProd[i, 67].Split(';');
                        string[] cFabricante = detProd[i, 68].Split(';');
                        string[] vDescDI = detProd[i, 69].Split(';');
                        for (int k = 0; k < nAdicao.Length; k++)
                        {
                            if (nAdicao[k] != string.Empty)
                            {
                                sw.WriteLine(@"             	<adi>");
                                sw.WriteLine(@"               <nAdicao>" + nAdicao[k] + "</nAdicao>");
                                sw.WriteLine(@"               <nSeqAdic>" + nSeqAdic[k] + "</nSeqAdic>");
                                sw.WriteLine(@"               <cFabricante>" + cFabricante[k] + "</cFabricante>");
                                // vDescDI is written only when positive; the drawback number from
                                // column 102 is repeated in every addition.
                                if (Convert.ToDouble(vDescDI[k]) > 0)
                                {
                                    sw.WriteLine(@"               <vDescDI>" + vDescDI[k] + "</vDescDI>");
                                }
                                if (detProd[i, 102] != string.Empty)
                                {
                                    sw.WriteLine(@"               <nDraw>" + detProd[i, 102] + "</nDraw>");
                                }
                                sw.WriteLine(@"             	</adi>");
                            }
                        }

                        sw.WriteLine(@"           </DI>");


                        if (detProd[i, 83] != string.Empty)
                        {
                            sw.WriteLine(@"            <xPed>" + detProd[i, 83] + "</xPed>");
                        }

                        if (detProd[i, 84] != string.Empty && detProd[i, 84] != "0")
                        {
                            sw.WriteLine(@"            <nItemPed>" + detProd[i, 84] + "</nItemPed>");
                        }
                    }

                    // med.Length counts all cells and med has six columns, so Length / 6 is its
                    // row count; a 3 x 6 array gives 3. A medicine row is attached to each item
                    // whose column 82 equals its column 0.
                    for (int k = 0; k < med.Length / 6; k++)
                    {
                        if (med[k, 0] != string.Empty && med[k, 0] == detProd[i, 82])
                        {
                            sw.WriteLine(@"           <med>");
                            sw.WriteLine(@"            <nLote>" + util.CortaTexto(med[k, 1], 20) + "</nLote>");
                            sw.WriteLine(@"            <qLote>" + util.FormataValor(med[k, 2], 3) + "</qLote>");
                            sw.WriteLine(@"            <dFab>" + med[k, 3] + "</dFab>");
                            sw.WriteLine(@"            <dVal>" + med[k, 4] + "</dVal>");
                            sw.WriteLine(@"            <vPMC>" + util.FormataValor(med[k, 5], 2) + "</vPMC>");
                            sw.WriteLine(@"           </med>");
                        }
                    }


                    // The fuel block is written when the product code in column 92 is a positive
                    // number.
                    if (detProd[i, 92] != string.Empty && Convert.ToDouble(detProd[i, 92]) > 0)
                    {
                        sw.WriteLine(@"           <comb>");
                        sw.WriteLine(@"            <cProdANP>" + detProd[i, 92] + "</cProdANP>");

                        if (detProd[i, 93] != string.Empty)
                        {
                            sw.WriteLine(@"            <CODIF>" + detProd[i, 93] + "</CODIF>");
                        }

                        if (detProd[i, 94] != string.Empty)
                        {
                            sw.WriteLine(@"            <qTemp>" + detProd[i, 94] + "</qTemp>");
                        }

                        // UFCons from column 95 is always written inside the fuel block.
                        sw.WriteLine(@"            <UFCons>" + detProd[i, 95] + "</UFCons>");
                        sw.WriteLine(@"           </comb>");
                    }
                    sw.WriteLine(@"			</prod>");
                    sw.WriteLine(@"			<imposto>");

                    #region totTrib
                    // The approximate total tax from column 96 is optional.
                    if (detProd[i, 96] != string.Empty)
                    {
                        sw.WriteLine(@"			<vTotTrib>" + detProd[i, 96] + "</vTotTrib>");
                    }
                    #endregion

                    #region ISSQN
                    // SE TIVER ALIQUOTA DE ISSQN ELE ESCREVE AS TAGs REFERENTES AO ISSQN
                    if (detProd[i, 43] != string.Empty)
                    {
                        // With a service list code present the item is a service: only ISSQN is
                        // written here, and the else branch below with ICMS, IPI and II is
                        // skipped. PIS and COFINS follow for both kinds of item.
                        sw.WriteLine(@"     <ISSQN>");
                        sw.WriteLine(@"      <vBC>" + util.FormataValor(detProd[i, 39], 2) + "</vBC>");
                        sw.WriteLine(@"      <vAliq>" + util.FormataValor(detProd[i, 40], 2) + "</vAliq>");
                        sw.WriteLine(@"      <vISSQN>" + util.FormataValor(detProd[i, 41], 2) + "</vISSQN>");
                        sw.WriteLine(@"      <cMunFG>" + detProd[i, 42] + "</cMunFG>");
                        sw.WriteLine(@"      <cListServ>" + detProd[i, 43] + "</cListServ>");
                        sw.WriteLine(@"      <cSitTrib>" + detProd[i, 70] + "</cSitTrib>");
                        sw.WriteLine(@"     </ISSQN>");
                    }
                    else
                    {
                    #endregion
                    // Column 18 holds either a CST (00 to 90) or a CSOSN (101 to 900); the first
                    // matching branch picks the ICMS group, and orig always comes from column 17.
                    sw.WriteLine(@"				<ICMS>");
                    if (detProd[i, 18] == "00")
                    {
                        sw.WriteLine(@"					<ICMS00>");
                        sw.WriteLine(@"						<orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"						<CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"						<modBC>" + detProd[i, 19] + "</modBC>");
                        sw.WriteLine(@"						<vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        sw.WriteLine(@"						<pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        sw.WriteLine(@"						<vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        sw.WriteLine(@"					</ICMS00>");
                    }
                    else if (detProd[i, 18] == "10")
                    {
                        sw.WriteLine(@"      <ICMS10>");
                        sw.WriteLine(@"			<orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"			<CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"			<modBC>" + detProd[i, 19] + "</modBC>");
                        sw.WriteLine(@"			<vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        sw.WriteLine(@"			<pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        sw.WriteLine(@"			<vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        sw.WriteLine(@"			<modBCST>" + detProd[i, 46] + "</modBCST>");
                        // pMVAST and pRedBCST are optional and written only when positive; every
                        // group with ST below repeats this pattern.
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        sw.WriteLine(@"			<vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        sw.WriteLine(@"			<pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        sw.WriteLine(@"			<vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        sw.WriteLine(@"      </ICMS10>");
                    }
                    else if (detProd[i, 18] == "20")
                    {
                        sw.WriteLine(@"      <ICMS20>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"       <modBC>" + detProd[i, 19] + "</modBC>");
                        sw.WriteLine(@"       <pRedBC>" + util.FormataValor(detProd[i, 52], 2) + "</pRedBC>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        sw.WriteLine(@"       <pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        sw.WriteLine(@"       <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        sw.WriteLine(@"      </ICMS20>");
                    }
                    else if (detProd[i, 18] == "30")
                    {
                        sw.WriteLine(@"      <ICMS30>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"       <modBCST>" + detProd[i, 46] + "</modBCST>");
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        sw.WriteLine(@"       <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        sw.WriteLine(@"       <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        sw.WriteLine(@"       <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        sw.WriteLine(@"      </ICMS30>");
                    }
                    else if (detProd[i, 18] == "40" || detProd[i, 18] == "41" || detProd[i, 18] == "50")
                    {
                        // CST 40, 41 and 50 share the ICMS40 group; vICMS and motDesICMS are added
                        // only when a relief reason is given in column 85.
                        sw.WriteLine(@"      <ICMS40>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        if (detProd[i, 85] != string.Empty)
                        {
                            sw.WriteLine(@"       <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                            sw.WriteLine(@"       <motDesICMS>" + detProd[i, 85] + "</motDesICMS>");
                        }
                        sw.WriteLine(@"      </ICMS40>");
                    }
                    else if (detProd[i, 18] == "51")
                    {
                        sw.WriteLine(@"      <ICMS51>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"       <modBC>" + detProd[i, 19] + "</modBC>");
                        sw.WriteLine(@"       <pRedBC>" + util.FormataValor(detProd[i, 52], 2) + "</pRedBC>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        sw.WriteLine(@"       <pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        sw.WriteLine(@"       <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        sw.WriteLine(@"      </ICMS51>");
                    }
                    else if (detProd[i, 18] == "60")
                    {
                        sw.WriteLine(@"      <ICMS60>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        // CST 60 reuses columns 49 and 51, the ST base and value, as the retained
                        // amounts.
                        sw.WriteLine(@"       <vBCSTRet>" + util.FormataValor(detProd[i, 49], 2) + "</vBCSTRet>");
                        sw.WriteLine(@"       <vICMSSTRet>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSSTRet>");
                        sw.WriteLine(@"      </ICMS60>");
                    }
                    else if (detProd[i, 18] == "70")
                    {
                        sw.WriteLine(@"      <ICMS70>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        sw.WriteLine(@"       <modBC>" + detProd[i, 19] + "</modBC>");
                        sw.WriteLine(@"       <pRedBC>" + util.FormataValor(detProd[i, 52], 2) + "</pRedBC>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        sw.WriteLine(@"       <pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        sw.WriteLine(@"       <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        sw.WriteLine(@"       <modBCST>" + detProd[i, 46] + "</modBCST>");
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        sw.WriteLine(@"       <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        sw.WriteLine(@"       <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        sw.WriteLine(@"       <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        sw.WriteLine(@"      </ICMS70>");
                    }
                    else if (detProd[i, 18] == "90")
                    {
                        // In ICMS90 every field except orig and CST is optional and written only
                        // when its column is non-empty.
                        sw.WriteLine(@"      <ICMS90>");
                        sw.WriteLine(@"       <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 18] + "</CST>");
                        if (detProd[i, 19] != string.Empty)
                        {
                            sw.WriteLine(@"       <modBC>" + detProd[i, 19] + "</modBC>");
                        }
                        if (detProd[i, 20] != string.Empty)
                        {
                            sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        }
                        if (detProd[i, 21] != string.Empty)
                        {
                            sw.WriteLine(@"       <pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        }
                        if (detProd[i, 22] != string.Empty)
                        {
                            sw.WriteLine(@"       <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        }
                        if (detProd[i, 46] != string.Empty)
                        {
                            sw.WriteLine(@"       <modBCST>" + detProd[i, 46] + "</modBCST>");
                        }
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        if (detProd[i, 49] != string.Empty)
                        {
                            sw.WriteLine(@"       <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        }
                        if (detProd[i, 50] != string.Empty)
                        {
                            sw.WriteLine(@"       <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        }
                        if (detProd[i, 51] != string.Empty)
                        {
                            sw.WriteLine(@"       <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        }
                        sw.WriteLine(@"      </ICMS90>");
                    }
                    else if (detProd[i, 18] == "101")
                    {
                        // CSOSN 101 carries the credit rate and credit value from columns 80 and
                        // 81.
                        sw.WriteLine(@"      <ICMSSN101>");
                        sw.WriteLine(@"      <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"      <CSOSN>101</CSOSN>");
                        sw.WriteLine(@"      <pCredSN>" + util.FormataValor(detProd[i, 80], 2) + "</pCredSN>");
                        sw.WriteLine(@"      <vCredICMSSN>" + util.FormataValor(detProd[i, 81], 2) + "</vCredICMSSN>");
                        sw.WriteLine(@"      </ICMSSN101>");
                    }
                    else if (detProd[i, 18] == "101" || detProd[i, 18] == "103" || detProd[i, 18] == "300" || detProd[i, 18] == "400")
                    {
                        sw.WriteLine(@"      <ICMSSN102>");
                        sw.WriteLine(@"      <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"      <CSOSN>" + detProd[i, 18] + "</CSOSN>");
                        sw.WriteLine(@"      </ICMSSN102>");
                    }
                    else if (detProd[i, 18] == "201")
                    {
                        sw.WriteLine(@"      <ICMSSN201>");
                        sw.WriteLine(@"      <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"      <CSOSN>201</CSOSN>");
                        sw.WriteLine(@"      <modBCST>" + detProd[i, 46] + "</modBCST>");
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        sw.WriteLine(@"      <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        sw.WriteLine(@"      <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        sw.WriteLine(@"      <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        sw.WriteLine(@"      <pCredSN>" + util.FormataValor(detProd[i, 80], 2) + "</pCredSN>");
                        sw.WriteLine(@"      <vCredICMSSN>" + util.FormataValor(detProd[i, 81], 2) + "</vCredICMSSN>");
                        sw.WriteLine(@"      </ICMSSN201>");
                    }
                    else if (detProd[i, 18] == "202" || detProd[i, 18] == "203")
                    {
                        sw.WriteLine(@"      <ICMSSN202>");
                        sw.WriteLine(@"        <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"        <CSOSN>" + detProd[i, 18] + "</CSOSN>");
                        sw.WriteLine(@"        <modBCST>" + detProd[i, 46] + "</modBCST>");
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        sw.WriteLine(@"        <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        sw.WriteLine(@"        <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        sw.WriteLine(@"        <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        sw.WriteLine(@"      </ICMSSN202>");
                    }
                    else if (detProd[i, 18] == "500")
                    {
                        sw.WriteLine(@"      <ICMSSN500>");
                        sw.WriteLine(@"        <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"        <CSOSN>500</CSOSN>");
                        sw.WriteLine(@"        <vBCSTRet>" + util.FormataValor(detProd[i, 49], 2) + "</vBCSTRet>");
                        sw.WriteLine(@"        <vICMSSTRet>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSSTRet>");
                        sw.WriteLine(@"      </ICMSSN500>");
                    }
                    else if (detProd[i, 18] == "900")
                    {
                        // ICMSSN900 writes each field only when present; pCredSN and vCredICMSSN
                        // are copied as given, without FormataValor.
                        sw.WriteLine(@"      <ICMSSN900>");
                        sw.WriteLine(@"        <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"        <CSOSN>" + detProd[i, 18] + "</CSOSN>");
                        if (detProd[i, 19] != string.Empty)
                        {
                            sw.WriteLine(@"         <modBC>" + detProd[i, 19] + "</modBC>");
                        }
                        if (detProd[i, 20] != string.Empty)
                        {
                            sw.WriteLine(@"         <vBC>" + util.FormataValor(detProd[i, 20], 2) + "</vBC>");
                        }
                        if (detProd[i, 52] != string.Empty)
                        {
                            sw.WriteLine(@"       <pRedBC>" + util.FormataValor(detProd[i, 52], 2) + "</pRedBC>");
                        }
                        if (detProd[i, 21] != string.Empty)
                        {
                            sw.WriteLine(@"          <pICMS>" + util.FormataValor(detProd[i, 21], 2) + "</pICMS>");
                        }
                        if (detProd[i, 22] != string.Empty)
                        {
                            sw.WriteLine(@"          <vICMS>" + util.FormataValor(detProd[i, 22], 2) + "</vICMS>");
                        }
                        if (detProd[i, 46] != string.Empty)
                        {
                            sw.WriteLine(@"	  		<modBCST>" + detProd[i, 46] + "</modBCST>");
                        }
                        if (detProd[i, 47] != string.Empty && Convert.ToDouble(detProd[i, 47]) > 0)
                        {
                            sw.WriteLine(@"			<pMVAST>" + util.FormataValor(detProd[i, 47], 2) + "</pMVAST>");
                        }
                        if (detProd[i, 48] != string.Empty && Convert.ToDouble(detProd[i, 48]) > 0)
                        {
                            sw.WriteLine(@"			<pRedBCST>" + util.FormataValor(detProd[i, 48], 2) + "</pRedBCST>");
                        }
                        if (detProd[i, 49] != string.Empty)
                        {
                            sw.WriteLine(@"        <vBCST>" + util.FormataValor(detProd[i, 49], 2) + "</vBCST>");
                        }
                        if (detProd[i, 50] != string.Empty)
                        {
                            sw.WriteLine(@"          <pICMSST>" + util.FormataValor(detProd[i, 50], 2) + "</pICMSST>");
                        }
                        if (detProd[i, 51] != string.Empty)
                        {
                            sw.WriteLine(@"          <vICMSST>" + util.FormataValor(detProd[i, 51], 2) + "</vICMSST>");
                        }
                        if (detProd[i, 80] != string.Empty)
                        {
                            sw.WriteLine(@"          <pCredSN>" + detProd[i, 80] + "</pCredSN>");
                        }
                        if (detProd[i, 81] != string.Empty)
                        {
                            sw.WriteLine(@"          <vCredICMSSN>" + detProd[i, 81] + "</vCredICMSSN>");
                        }
                        sw.WriteLine(@"      </ICMSSN900>");
                    }
                    else
                    {
                        // Any code not matched above, including 102, is written as ICMSSN102 with
                        // the given code as CSOSN.
                        sw.WriteLine(@"      <ICMSSN102>");

                        sw.WriteLine(@"      <orig>" + detProd[i, 17] + "</orig>");
                        sw.WriteLine(@"      <CSOSN>" + detProd[i, 18] + "</CSOSN>");

                        sw.WriteLine(@"      </ICMSSN102>");
                    }
                        sw.WriteLine(@"				</ICMS>");
                    // IPI appears only when both rate (25) and value (26) are non-empty and not
                    // "0"; clEnq, CNPJProd, cSelo, qSelo and cEnq come from columns 87 to 91.
                    if (detProd[i, 25] != string.Empty && detProd[i, 26] != string.Empty && detProd[i, 25] != "0" && detProd[i, 26] != "0")
                    {
                        sw.WriteLine(@"			<IPI>");
                        
                        sw.WriteLine(@"      <clEnq>" + detProd[i, 87] + "</clEnq>");
                        if (detProd[i, 88] != string.Empty)
                        {
                            sw.WriteLine(@"      <CNPJProd>" + detProd[i, 88] + "</CNPJProd>");
                        }
                        sw.WriteLine(@"      <cSelo>" + detProd[i, 89] + "</cSelo>");
                        sw.WriteLine(@"      <qSelo>" + detProd[i, 90] + "</qSelo>");
                        sw.WriteLine(@"      <cEnq>" + detProd[i, 91] + "</cEnq>");

                        // CST 00, 49, 50 and 99 produce IPITrib; any other CST produces IPINT with
                        // just the code.
                        if (detProd[i, 23] == "00" || detProd[i, 23] == "49" || detProd[i, 23] == "50" || detProd[i, 23] == "99")
                        {
                            sw.WriteLine(@"       <IPITrib>");
                            sw.WriteLine(@"        <CST>" + detProd[i, 23] + "</CST>");
                            // A unit quantity in column 78 switches to per-unit taxation with
                            // qUnid and vUnid (column 79); otherwise base (24) and rate (25) are
                            // written.
                            if (detProd[i, 78] != string.Empty)
                            {
                                sw.WriteLine(@"        <qUnid>" + util.FormataValor(detProd[i, 78], 4) + "</qUnid>");
                                sw.WriteLine(@"        <vUnid>" + util.FormataValor(detProd[i, 79], 4) + "</vUnid>");
                            }
                            else
                            {
                                sw.WriteLine(@"        <vBC>" + util.FormataValor(detProd[i, 24], 2) + "</vBC>");
                                sw.WriteLine(@"        <pIPI>" + util.FormataValor(detProd[i, 25], 2) + "</pIPI>");
                            }
                            sw.WriteLine(@"        <vIPI>" + util.FormataValor(detProd[i, 26], 2) + "</vIPI>");

                            sw.WriteLine(@"       </IPITrib>");
                        }
                        else
                        {
                            sw.WriteLine(@"       <IPINT>");
                            sw.WriteLine(@"        <CST>" + detProd[i, 23] + "</CST>");
                            sw.WriteLine(@"       </IPINT>");
                        }
                        sw.WriteLine(@"			</IPI>");
                    }

                    // The import tax block appears when column 29 is present and not "0", with
                    // base, customs expenses, tax and IOF from 27 to 30.
                    if (detProd[i, 29] != string.Empty && detProd[i, 29] != "0")
                    {
                        sw.WriteLine(@"     <II>");
                        sw.WriteLine(@"      <vBC>" + util.FormataValor(detProd[i, 27], 2) + "</vBC>");
                        sw.WriteLine(@"      <vDespAdu>" + util.FormataValor(detProd[i, 28], 2) + "</vDespAdu>");
                        sw.WriteLine(@"      <vII>" + util.FormataValor(detProd[i, 29], 2) + "</vII>");
                        sw.WriteLine(@"      <vIOF>" + util.FormataValor(detProd[i, 30], 2) + "</vIOF>");
                        sw.WriteLine(@"     </II>");
                    }
                    }

                    sw.WriteLine(@"     <PIS>");

                    // PIS: CSTs 01 and 02 are rate-based, 03 is quantity-based, 04 to 09 are
                    // non-taxed, and every other CST goes to PISOutr. COFINS below follows the
                    // same split.
                    if (detProd[i, 31] == "01" || detProd[i, 31] == "02")
                    {
                        sw.WriteLine(@"      <PISAliq>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 31] + "</CST>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 32], 2) + "</vBC>");
                        sw.WriteLine(@"       <pPIS>" + util.FormataValor(detProd[i, 33], 2) + "</pPIS>");
                        sw.WriteLine(@"       <vPIS>" + util.FormataValor(detProd[i, 34], 2) + "</vPIS>");
                        sw.WriteLine(@"      </PISAliq>");
                    }
                    else if (detProd[i, 31] == "03")
                    {
                        sw.WriteLine(@"      <PISQtde>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 31] + "</CST>");
                        // Quantity-based PIS uses the commercial quantity from column 7 as its
                        // base, with the per-unit rate from column 45.
                        sw.WriteLine(@"       <qBCProd>" + util.FormataValor(detProd[i, 7], 4) + "</qBCProd>");
                        sw.WriteLine(@"       <vAliqProd>" + util.FormataValor(detProd[i, 45], 4) + "</vAliqProd>"); //VERSÃO 2.00 em diante utilizar 4 casas decimais
                        sw.WriteLine(@"       <vPIS>" + util.FormataValor(detProd[i, 34], 2) + "</vPIS>");
                        sw.WriteLine(@"      </PISQtde>");
                    }
                    else if (detProd[i, 31] == "04" || detProd[i, 31] == "05" || detProd[i, 31] == "06" || detProd[i, 31] == "07" || detProd[i, 31] == "08" || detProd[i, 31] == "09")
                    {
                        sw.WriteLine(@"      <PISNT>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 31] + "</CST>");
                        sw.WriteLine(@"      </PISNT>");
                    }
                    else
                    {
                        sw.WriteLine(@"      <PISOutr>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 31] + "</CST>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 32], 2) + "</vBC>");
                        sw.WriteLine(@"       <pPIS>" + util.FormataValor(detProd[i, 33], 2) + "</pPIS>");
                        sw.WriteLine(@"       <vPIS>" + util.FormataValor(detProd[i, 34], 2) + "</vPIS>");
                        sw.WriteLine(@"      </PISOutr>");
                    }
                    sw.WriteLine(@"     </PIS>");

                    // PIS ST is written only when its value in column 56 is positive.
                    if (detProd[i, 56] != string.Empty && Convert.ToDouble(detProd[i, 56]) > 0)
                    {
                        sw.WriteLine(@"     <PISST>");
                        sw.WriteLine(@"			<vBC>" + util.FormataValor(detProd[i, 54], 2) + "</vBC>");
                        sw.WriteLine(@"			<pPIS>" + util.FormataValor(detProd[i, 55], 2) + "</pPIS>");
                        sw.WriteLine(@"			<vPIS>" + util.FormataValor(detProd[i, 56], 2) + "</vPIS>");
                        sw.WriteLine(@"     </PISST>");
                    }
                    sw.WriteLine(@"     <COFINS>");

                    if (detProd[i, 35] == "01" || detProd[i, 35] == "02")
                    {
                        sw.WriteLine(@"      <COFINSAliq>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 35] + "</CST>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 36], 2) + "</vBC>");
                        sw.WriteLine(@"       <pCOFINS>" + util.FormataValor(detProd[i, 37], 2) + "</pCOFINS>");
                        sw.WriteLine(@"       <vCOFINS>" + util.FormataValor(detProd[i, 38], 2) + "</vCOFINS>");
                        sw.WriteLine(@"      </COFINSAliq>");
                    }
                    else if (detProd[i, 35] == "03")
                    {
                        sw.WriteLine(@"      <COFINSQtde>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 35] + "</CST>");
                        // Quantity-based COFINS also takes column 7 as its base; its per-unit rate
                        // comes from column 44.
                        sw.WriteLine(@"       <qBCProd>" + util.FormataValor(detProd[i, 7], 4) + "</qBCProd>");
                        sw.WriteLine(@"       <vAliqProd>" + util.FormataValor(detProd[i, 44], 2) + "</vAliqProd>");
                        sw.WriteLine(@"       <vCOFINS>" + util.FormataValor(detProd[i, 38], 2) + "</vCOFINS>");
                        sw.WriteLine(@"      </COFINSQtde>");
                    }
                    else if (detProd[i, 35] == "04" || detProd[i, 35] == "05" || detProd[i, 35] == "06" || detProd[i, 35] == "07" || detProd[i, 35] == "08" || detProd[i, 35] == "09")
                    {
                        sw.WriteLine(@"      <COFINSNT>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 35] + "</CST>");
                        sw.WriteLine(@"      </COFINSNT>");
                    }
                    else
                    {
                        sw.WriteLine(@"      <COFINSOutr>");
                        sw.WriteLine(@"       <CST>" + detProd[i, 35] + "</CST>");
                        sw.WriteLine(@"       <vBC>" + util.FormataValor(detProd[i, 36], 2) + "</vBC>");
                        sw.WriteLine(@"       <pCOFINS>" + util.FormataValor(detProd[i, 37], 2) + "</pCOFINS>");
                        sw.WriteLine(@"       <vCOFINS>" + util.FormataValor(detProd[i, 38], 2) + "</vCOFINS>");
                        sw.WriteLine(@"      </COFINSOutr>");
                    }
                    sw.WriteLine(@"     </COFINS>");

                    // COFINS ST is written only when its value in column 59 is positive.
                    if (detProd[i, 59] != string.Empty && Convert.ToDouble(detProd[i, 59]) > 0)
                    {
                        sw.WriteLine(@"     <COFINSST>");
                        sw.WriteLine(@"		     <vBC>" + util.FormataValor(detProd[i, 57], 2) + "</vBC>");
                        sw.WriteLine(@"		     <pCOFINS>" + util.FormataValor(detProd[i, 58], 2) + "</pCOFINS>");
                        sw.WriteLine(@"		     <vCOFINS>" + util.FormataValor(detProd[i, 59], 2) + "</vCOFINS>");
                        sw.WriteLine(@"     </COFINSST>");
                    }

                    // PARTILHA DO ICMS PARA UF DE DESTINO (POSIÇÕES 104 A 111)
                    if (Convert.ToDouble(detProd[i, 109]) > 0 || Convert.ToDouble(detProd[i, 110]) > 0 || Convert.ToDouble(detProd[i, 111]) > 0)
                    {
                        sw.WriteLine(@"     <ICMSUFDest>");
                        sw.WriteLine(@"		     <vBCUFDest>" + util.FormataValor(detProd[i, 104], 2) + "</vBCUFDest>");
                        sw.WriteLine(@"		     <pFCPUFDest>" + util.FormataValor(detProd[i, 105], 2) + "</pFCPUFDest>");
                        sw.WriteLine(@"		     <pICMSUFDest>" + util.FormataValor(detProd[i, 106], 2) + "</pICMSUFDest>");
                        sw.WriteLine(@"		     <pICMSInter>" + util.FormataValor(detProd[i, 107], 2) + "</pICMSInter>");
                        sw.WriteLine(@"		     <pICMSInterPart>" + util.FormataValor(detProd[i, 108], 2) + "</pICMSInterPart>");
                        sw.WriteLine(@"		     <vFCPUFDest>" + util.FormataValor(detProd[i, 109], 2) + "</vFCPUFDest>");
                        sw.WriteLine(@"		     <vICMSUFDest>" + util.FormataValor(detProd[i, 110], 2) + "</vICMSUFDest>");
                        sw.WriteLine(@"		     <vICMSUFRemet>" + util.FormataValor(detProd[i, 111], 2) + "</vICMSUFRemet>");
                        sw.WriteLine(@"     </ICMSUFDest>");
                    }

                    sw.WriteLine(@"			</imposto>");
                    // Additional product information is written after imposto, and only when
                    // present.
                    if (detProd[i, 53] != string.Empty)
                    {
                        sw.WriteLine(@"<infAdProd>" + detProd[i, 53] + "</infAdProd>");
                    }

                    sw.WriteLine(@"		</det>");
                }

                sw.WriteLine(@"		<total>");
                sw.WriteLine(@"			<ICMSTot>");
                // Totals come from positions 0 to 13 of total, in the order written; vICMSDeson is
                // always 0.00.
                sw.WriteLine(@"				<vBC>" + util.FormataValor(total[0], 2) + "</vBC>");
                sw.WriteLine(@"				<vICMS>" + util.FormataValor(total[1], 2) + "</vICMS>");
                sw.WriteLine(@"				<vICMSDeson>0.00</vICMSDeson>");
                // The interstate partition totals in positions 27 to 29 are written as given, only
                // when positive.
                if (total[27] != string.Empty && Convert.ToDouble(total[27]) > 0)
                {
                    sw.WriteLine(@"				<vFCPUFDest>" + total[27] + "</vFCPUFDest>");
                }

                if (total[28] != string.Empty && Convert.ToDouble(total[28]) > 0)
                {
                    sw.WriteLine(@"				<vICMSUFDest>" + total[28] + "</vICMSUFDest>");
                }

                if (total[29] != string.Empty && Convert.ToDouble(total[29]) > 0)
                {
                    sw.WriteLine(@"				<vICMSUFRemet>" + total[29] + "</vICMSUFRemet>");
                }

                sw.WriteLine(@"				<vBCST>" + util.FormataValor(total[2], 2) + "</vBCST>");
                sw.WriteLine(@"				<vST>" + util.FormataValor(total[3], 2) + "</vST>");
                sw.WriteLine(@"				<vProd>" + util.FormataValor(total[4], 2) + "</vProd>");
                sw.WriteLine(@"				<vFrete>" + util.FormataValor(total[5], 2) + "</vFrete>");
                sw.WriteLine(@"				<vSeg>" + util.FormataValor(total[6], 2) + "</vSeg>");
                sw.WriteLine(@"				<vDesc>" + util.FormataValor(total[7], 2) + "</vDesc>");
                sw.WriteLine(@"				<vII>" + util.FormataValor(total[8], 2) + "</vII>");
                sw.WriteLine(@"				<vIPI>" + util.FormataValor(total[9], 2) + "</vIPI>");
                sw.WriteLine(@"				<vPIS>" + util.FormataValor(total[10], 2) + "</vPIS>");
                sw.WriteLine(@"				<vCOFINS>" + util.FormataValor(total[11], 2) + "</vCOFINS>");
                sw.WriteLine(@"				<vOutro>" + util.FormataValor(total[12], 2) + "</vOutro>");
                sw.WriteLine(@"				<vNF>" + util.FormataValor(total[13], 2) + "</vNF>");
                if (total[26] != string.Empty)
                {
                    sw.WriteLine(@"				<vTotTrib>" + total[26] + "</vTotTrib>");
                }
                sw.WriteLine(@"			</ICMSTot>");
                // ISSQN totals appear when total[14] is a positive number; each value inside is
                // then optional.
                if (total[14] != string.Empty && Convert.ToDouble(total[14].ToString()) > 0)
                {
                    sw.WriteLine(@"			<ISSQNtot>");
                    if (total[14] != string.Empty)
                    {
                        sw.WriteLine(@"				<vServ>" + util.FormataValor(total[14], 2) + "</vServ>");
                    }
                    if (total[15] != string.Empty)
                    {
                        sw.WriteLine(@"				<vBC>" + util.FormataValor(total[15], 2) + "</vBC>");
                    }
                    if (total[16] != string.Empty)
                    {
                        sw.WriteLine(@"				<vISS>" + util.FormataValor(total[16], 2) + "</vISS>");
                    }
                    if (total[17] != string.Empty)
                    {
                        sw.WriteLine(@"				<vPIS>" + util.FormataValor(total[17], 2) + "</vPIS>");
                    }
                    if (total[18] != string.Empty)
                    {
                        sw.WriteLine(@"				<vCOFINS>" + util.FormataValor(total[18], 2) + "</vCOFINS>");
                    }
                    sw.WriteLine(@"			</ISSQNtot>");
                }
                // Joining positions 19 to 25 gives an empty string only when all seven are empty,
                // so the block appears when any one of them is set.
                if (total[19] + total[20] + total[21] + total[22] + total[23] + total[24] + total[25] != "")
                {
                    sw.WriteLine(@"    <retTrib>");
                    if (total[19] != string.Empty)
                    {
                        sw.WriteLine(@"     <vRetPIS>" + util.FormataValor(total[19], 2) + "</vRetPIS>");
                    }
                    if (total[20] != string.Empty)
                    {
                        sw.WriteLine(@"     <vRetCOFINS>" + util.FormataValor(total[20], 2) + "</vRetCOFINS>");
                    }
                    if (total[21] != string.Empty)
                    {
                        sw.WriteLine(@"     <vRetCSLL>" + util.FormataValor(total[21], 2) + "</vRetCSLL>");
                    }
                    if (total[22] != string.Empty)
                    {
                        sw.WriteLine(@"     <vBCIRRF>" + util.FormataValor(total[22], 2) + "</vBCIRRF>");
                    }
                    if (total[23] != string.Empty)
                    {
                        sw.WriteLine(@"     <vIRRF>" + util.FormataValor(total[23], 2) + "</vIRRF>");
                    }
                    if (total[24] != string.Empty)
                    {
                        sw.WriteLine(@"     <vBCRetPrev>" + util.FormataValor(total[24], 2) + "</vBCRetPrev>");
                    }
                    if (total[25] != string.Empty)
                    {
                        sw.WriteLine(@"     <vRetPrev>" + util.FormataValor(total[25], 2) + "</vRetPrev>");
                    }
                    sw.WriteLine(@"    </retTrib>");
                }

                sw.WriteLine(@"		</total>");
                sw.WriteLine(@"		<transp>");

                // An empty freight mode is written as 0.
                if (transp[0] == string.Empty)
                {
                    sw.WriteLine(@"			<modFrete>0</modFrete>");
                }
                else
                {
                    sw.WriteLine(@"			<modFrete>" + transp[0] + "</modFrete>");
                }
                // The carrier block appears when any of positions 1 to 5 is set; the UF in
                // position 6 is written only inside it.
                if (transp[1] + transp[2] + transp[3] + transp[4] + transp[5] != string.Empty)
                {
                    sw.WriteLine(@"			<transporta>");
                    if (transp[1] != string.Empty)
                    {
                        if (util.LimpaTexto(transp[1]).Length > 11)
                        {
                            sw.WriteLine(@"				<CNPJ>" + util.LimpaTexto(transp[1]) + "</CNPJ>");
                        }
                        else
                        {
                            sw.WriteLine(@"				<CPF>" + util.LimpaTexto(transp[1]) + "</CPF>");
                        }
                    }
                    if (transp[2] != string.Empty)
                    {
                        sw.WriteLine(@"				<xNome>" + util.CortaTexto(util.LimpaTexto(transp[2]), 60) + "</xNome>");
                    }
                    if (transp[3] != string.Empty)
                    {
                        sw.WriteLine(@"				<IE>" + util.LimpaTexto(transp[3]) + "</IE>");
                    }
                    if (transp[4] != string.Empty)
                    {
                        sw.WriteLine(@"				<xEnder>" + util.LimpaTexto(transp[4]) + "</xEnder>");
                    }
                    if (transp[5] != string.Empty)
                    {
                        sw.WriteLine(@"				<xMun>" + util.LimpaTexto(transp[5]) + "</xMun>");
                    }
                    if (transp[6] != string.Empty)
                    {
                        sw.WriteLine(@"				<UF>" + transp[6] + "</UF>");
                    }
                    sw.WriteLine(@"			</transporta>");
                }
                //"if" incluido para emissão de Nota de Serviço de Transporte
                if (transp[16] + transp[17] + transp[18] != string.Empty)
                {
                    // retTransp is triggered by positions 16 to 18 but writes positions 16 to 21.
                    sw.WriteLine(@"			<retTransp>");
                    sw.WriteLine(@"				<vServ>" + transp[16] + "</vServ>");
                    sw.WriteLine(@"				<vBCRet>" + transp[17] + "</vBCRet>");
                    sw.WriteLine(@"				<pICMSRet>" + transp[18] + "</pICMSRet>");
                    sw.WriteLine(@"				<vICMSRet>" + transp[19] + "</vICMSRet>");
                    sw.WriteLine(@"				<CFOP>" + transp[20] + "</CFOP>");
                    sw.WriteLine(@"				<cMunFG>" + transp[21] + "</cMunFG>");
                    sw.WriteLine(@"			</retTransp>");
                }
                // Only one of ferry (25), wagon (26) or vehicle is written, in that order of
                // priority; the vehicle block needs a plate that is non-empty after cleaning.
                if (transp[25] != string.Empty)
                {
                    sw.WriteLine(@"				<balsa>" + transp[25] + "</balsa>");
                }
                else if (transp[26] != string.Empty)
                {
                    sw.WriteLine(@"				<vagao>" + transp[26] + "</vagao>");
                }
                else if (util.LimpaTexto(transp[7]) != string.Empty)
                {
                    sw.WriteLine(@"			<veicTransp>");
                    // The plate is cleaned; UF comes from position 8 and the optional RNTC from
                    // 15.
                    sw.WriteLine(@"				<placa>" + util.LimpaTexto(transp[7]) + "</placa>");
                    sw.WriteLine(@"				<UF>" + transp[8] + "</UF>");
                    if (transp[15] != string.Empty)
                    {
                        sw.WriteLine(@"				<RNTC>" + transp[15].Trim() + "</RNTC>");
                    }
                    sw.WriteLine(@"			</veicTransp>");
                }
                // Volumes are ';' lists in positions 9 to 14 and 27, and the loop count comes from
                // the gross weight list (14), so every other list needs at least that many
                // entries. qVol "1;2" with pesoB "10;20" gives two vol elements.
                if (transp[9] + transp[10] + transp[11] + transp[12] + transp[13] + transp[14] + transp[27] != string.Empty)
                {
                    string[] qVol = transp[9].Split(';');
                    string[] esp = transp[10].Split(';');
                    string[] marca = transp[11].Split(';');
                    string[] nVol = transp[12].Split(';');
                    string[] pesoL = transp[13].Split(';');
                    string[] pesoB = transp[14].Split(';');
                    string[] lacres = transp[27].Split(';');
                    for (int k = 0; k < pesoB.Length; k++)
                    {
                        // A volume whose fields are all empty is skipped.
                        if (qVol[k] + esp[k] + marca[k] + nVol[k] + pesoL[k] + pesoB[k] + lacres[k] != string.Empty)
                        {
                            sw.WriteLine(@"			<vol>");
                            if (qVol[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<qVol>" + qVol[k] + "</qVol>");
                            }
                            if (esp[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<esp>" + util.CortaTexto(esp[k], 60) + "</esp>");
                            }
                            if (marca[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<marca>" + util.CortaTexto(marca[k], 60) + "</marca>");
                            }
                            if (nVol[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<nVol>" + nVol[k] + "</nVol>");
                            }
                            if (pesoL[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<pesoL>" + util.FormataValor(pesoL[k], 3) + "</pesoL>");
                            }
                            if (pesoB[k] != string.Empty)
                            {
                                sw.WriteLine(@"				<pesoB>" + util.FormataValor(pesoB[k], 3) + "</pesoB>");
                            }

                            // Each volume carries at most one seal number.
                            if (lacres[k] != string.Empty)
                            {
                                sw.WriteLine(@"<lacres>");
                                sw.WriteLine(@"	<nLacre>" + lacres[k] + "</nLacre>");
                                sw.WriteLine(@"</lacres>");
                            }
                            sw.WriteLine(@"			</vol>");
                        }
                    }
                }
                sw.WriteLine(@"		</transp>");
                // cobr is two-dimensional, so cobr.Rank is 2 and this loop runs once, with k = 0.
                for (int k = 0; k <= cobr.Rank-2; k++)
                {
                    // The charge block appears only when the net value is non-empty and not 0 or
                    // 0.00.
                    if (cobr[k, 2] != string.Empty && cobr[k, 2] != "0" && cobr[k, 2] != "0.00")
                    {
                        sw.WriteLine(@"		<cobr>");
                        sw.WriteLine(@"			<fat>");
                        // nFat, vOrig and vLiq come from row 0, columns 0 to 2.
                        sw.WriteLine(@"				<nFat>" + cobr[k, 0] + "</nFat>");
                        sw.WriteLine(@"				<vOrig>" + util.FormataValor(cobr[k, 1], 2) + "</vOrig>");
                        sw.WriteLine(@"				<vLiq>" + util.FormataValor(cobr[k, 2], 2) + "</vLiq>");
                        sw.WriteLine(@"			</fat>");
                        // Installments are read from every row: Length / 6 is the row count for
                        // six columns, and each row with a non-empty column 3 becomes a dup.
                        for (int p = 0; p < cobr.Length / 6; p++)
                        {
                            if (!string.IsNullOrEmpty(cobr[p, 3]))
                            {
                                sw.WriteLine(@"			<dup>");
                                sw.WriteLine(@"				<nDup>" + cobr[p, 3] + "</nDup>");
                                sw.WriteLine(@"				<dVenc>" + cobr[p, 4] + "</dVenc>");
                                sw.WriteLine(@"				<vDup>" + util.FormataValor(cobr[p, 5], 2) + "</vDup>");
                                sw.WriteLine(@"			</dup>");
                            }
                        }
                        sw.WriteLine(@"		</cobr>");
                    }
                }
                sw.WriteLine(@"		<infAdic>");
                // infAdFisco is cut to 250 characters and infCpl to 5000.
                if (infAdic[0].Trim() != string.Empty)
                {
                    sw.WriteLine(@"			<infAdFisco>" + util.CortaTexto(infAdic[0].Trim(), 250) + "</infAdFisco>");
                }
                if (infAdic[1].Trim() != string.Empty)
                {
                    sw.WriteLine(@"			<infCpl>" + util.CortaTexto(infAdic[1].Trim(), 5000) + "</infCpl>");
                }
                // Positions 2 to 4 of infAdic become obsCont entries labelled Vendedor, Pedido and
                // Outros.
                if (infAdic[2].Trim() != string.Empty)
                {
                    sw.WriteLine(@"<obsCont xCampo=""Vendedor"">");
                    sw.WriteLine(@"  <xTexto>" + infAdic[2].Trim() + "</xTexto>");
                    sw.WriteLine(@"</obsCont>");
                }
                if (infAdic[3].Trim() != string.Empty)
                {
                    sw.WriteLine(@"<obsCont xCampo=""Pedido"">");
                    sw.WriteLine(@"  <xTexto>" + infAdic[3].Trim() + "</xTexto>");
                    sw.WriteLine(@"</obsCont>");
                }
                if (infAdic[4].Trim() != string.Empty)
                {
                    sw.WriteLine(@"<obsCont xCampo=""Outros"">");
                    sw.WriteLine(@"  <xTexto>" + infAdic[4].Trim() + "</xTexto>");
                    sw.WriteLine(@"</obsCont>");
                }
                sw.WriteLine(@"		</infAdic>");

                // The export block uses dest[15] and dest[16] and is written only when the exit UF
                // is non-blank.
                if (dest[15].Trim() != string.Empty)
                {
                    sw.WriteLine(@"<exporta>");
                    sw.WriteLine(@"  <UFSaidaPais>" + dest[15] + "</UFSaidaPais>");
                    sw.WriteLine(@"  <xLocExporta>" + dest[16] + "</xLocExporta>");
                    sw.WriteLine(@"</exporta>");
                }

                // The purchase block uses dest[17] to dest[19] and is written only when dest[17]
                // is non-blank.
                if (dest[17].Trim() != string.Empty)
                {
                    sw.WriteLine(@"<compra>");
                    sw.WriteLine(@"   <xNEmp>" + dest[17] + "</xNEmp>");
                    sw.WriteLine(@"   <xPed>" + dest[18] + "</xPed>");
                    sw.WriteLine(@"   <xCont>" + dest[19] + "</xCont>");
                    sw.WriteLine(@"</compra>");
                }

                sw.WriteLine(@"	</infNFe>");
                sw.WriteLine(@"</NFe>");
            }
            catch (Exception e)
            {
                // Any exception while writing shows a box and returns empty; the finally block
                // still records the length and closes the writer and the key, and the partial file
                // stays on disk.
                MessageBox.Show("Erro inesperado ao gerar NF-e\r\n" + e.Message, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return string.Empty;
            }
            finally
            {
                lngLength = sw.BaseStream.Length;
                sw.Close();
                sw.Dispose();
                key.Close();
            }

            // At 500000 bytes or more the method returns TAMANHO INVALIDO instead of the Id, and
            // the file is not signed.
            if (lngLength >= 500000)
			{
				return "TAMANHO INVALIDO";
			}

            // Signing runs only when requested and the file exists; its message is not checked, so
            // the Id is returned even when signing failed.
            if (assinar)
			{
				if (File.Exists(pathNFeEntrada))
				{
                    AssinarArquivoXML(pathNFeEntrada, "infNFe");
				}
			}

            return strNFe;
		}

        /// <summary>
        /// Validates pathArquivo against schemas\&lt;schema&gt; through util.ValidarXML and returns
        /// its result. On failure with a retValidacao.txt report present, the report is rewritten
        /// so that each referenced element carries its documentation text from
        /// leiauteNFe_v3.10.xsd. With exbForm true the report is then shown and deleted.
        /// </summary>
        public bool ValidarArquivoXML(string pathArquivo, string schema, bool exbForm)
        {
            util objUtil = new util();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            bool bRetorno = false;

            try
            {
                // PATH DO ARQUIVO DE RETORNO COM A VALIDAÇÃO
                string pathRetorno = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\retornos\retValidacao.txt";

                // APAGA O ARQUIVO DE RETORNO SE EXISTIR
                if (File.Exists(pathRetorno))
                {
                    // Deleting the previous report first means a report found after validation
                    // comes from this run.
                    File.Delete(pathRetorno);
                }

                // ValidarXML gets the full schema path, with the application folder used when
                // PathPrincipal is empty.
                bRetorno = objUtil.ValidarXML(pathArquivo, (key.GetValue("PathPrincipal").ToString() == string.Empty
                    ? Application.StartupPath
                    : key.GetValue("PathPrincipal").ToString()) + @"\nfe\schemas\" + schema
                    );

                if (!bRetorno && File.Exists(pathRetorno))
                {
                    // Documentation is looked up in leiauteNFe_v3.10.xsd whatever schema was
                    // passed; the file is read into one string with its line breaks dropped.
                    StreamReader fileSchemas = new StreamReader(key.GetValue("PathPrincipal") + @"\nfe\schemas\leiauteNFe_v3.10.xsd");
                    string rline = string.Empty;
                    StringBuilder schemaDoc = new StringBuilder();

                    while ((rline = fileSchemas.ReadLine()) != null)
                    {
                        schemaDoc.Append(rline);
                    }

                    fileSchemas.Close();

                    StreamReader fileValida = new StreamReader(pathRetorno);

                    StringBuilder documento = new StringBuilder();
                    string line = string.Empty;
                    string complemento = string.Empty;
                    int contador = 0;

                    // Peek returns -1 at end of file, which ends the loop.
                    while (fileValida.Peek() >= 0)
                    {
                        line = fileValida.ReadLine();

                        // Lines naming an element with the nfe: prefix become numbered entries;
                        // other lines are copied unchanged.
                        if (line.IndexOf("/nfe:") > 0)
                        {
                            try
                            {
                                contador++;

                                string schemaDocument = schemaDoc.ToString();
                                string descricao = string.Empty;
                                int inicio = 0;
                                int fim = 0;

                                inicio = line.IndexOf("/nfe:") + 5;
                                fim = line.LastIndexOf("'");

                                // The element name runs from just after the first /nfe: to the
                                // last apostrophe; for a line ending in '/nfe:cNF' this gives cNF.
                                complemento = line.Substring(inicio, fim - inicio);

                                // Finds name="cNF" in the schema text, drops everything before it
                                // and takes the first xs:documentation text after that point; 18
                                // is the length of <xs:documentation>.
                                if (schemaDoc.ToString().IndexOf("name=\"" + complemento + "\"") > 0)
                                {
                                    schemaDocument = schemaDocument.Remove(0, schemaDoc.ToString().IndexOf("name=\"" + complemento + "\""));

                                    inicio = schemaDocument.IndexOf("<xs:documentation>") + 18;
                                    fim = schemaDocument.IndexOf("</xs:documentation>");

                                    descricao = schemaDocument.Substring(inicio, fim - inicio);
                                }

                                // Entries are numbered from 1; when the name is not found in the
                                // schema the description stays empty.
                                documento.Append("## " + contador + ". '" + complemento + "': " + descricao + "\r\n");

                                continue;
                            }
                            catch
                            {
                                // A line where Substring fails, for example one with no apostrophe
                                // after /nfe:, is replaced by <erro msg>.
                                documento.Append("<erro msg>");
                                continue;
                            }
                        }

                        documento.Append(line + "\r\n");
                    }

                    fileValida.Close();

                    // The report file is deleted only after it has been shown; with exbForm false
                    // it stays for the caller.
                    if (exbForm)
                    {
                        frmMsg frm = new frmMsg();
                        frm.Text = "Validação - Alerta";
                        frm.txtMsg.Text = documento.ToString();
                        frm.txtMsg.SelectionLength = 0;
                        frm.ShowDialog();

                        File.Delete(pathRetorno);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 96 - ValidarArquivoXML.\r\n" + e.Message + "\r\n" + pathArquivo + "#" + schema, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                key.Close();
            }
            return bRetorno;
        }

        /// <summary>
        /// Builds an envDPEC summary from a lot file. Its idLote names the output
        /// arquivos\&lt;idLote&gt;-env-dpec.xml, and each NFe in the lot contributes its key, the
        /// recipient's document and UF, and its vNF, vICMS and vST totals. Returns a success or
        /// failure sentence; the DPEC is neither signed nor sent here.
        /// </summary>
        public string GeraDPEC(string pathLoteXML)
        {
            string strRetorno = "";

            string arq = pathLoteXML;

            XmlDocument xmlArqDoc = new XmlDocument();
            xmlArqDoc.Load(arq);

            XmlNodeList xmlLst = xmlArqDoc.GetElementsByTagName("enviNFe");

            // idLote comes from the first enviNFe element; Load or a missing element throws before
            // the try below.
            string idLote = xmlLst[0]["idLote"].InnerText;

            string dpecfile = util.ParametroConfig("PathPrincipal", Application.StartupPath) + @"\nfe\arquivos\" + idLote + "-env-dpec.xml";

            StreamWriter sw = new StreamWriter(dpecfile);
            
            try
            {
                StringBuilder xmldpec = new StringBuilder();
                xmldpec.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                xmldpec.Append(@"<envDPEC xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""1.01"">");
                // The infDPEC Id is DPEC followed by the CNPJ as configured.
                xmldpec.Append(@"<infDPEC Id=""DPEC" + util.ParametroConfig("CNPJ", "") + @""">");
                xmldpec.Append(@"<ideDec>");
                xmldpec.Append(@"<cUF>" + util.CodUFIBGE(util.ParametroConfig("UnidadeFederada", "")) + @"</cUF>");
                xmldpec.Append(@"<tpAmb>" + util.ParametroConfig("ambiente", "2") + @"</tpAmb>");
                xmldpec.Append(@"<verProc>" + util.ParametroConfig("verProc", "2") + @"</verProc>");
                xmldpec.Append(@"<CNPJ>" + util.ParametroConfig("CNPJ", "") + @"</CNPJ>");
                xmldpec.Append(@"<IE>" + util.ParametroConfig("IE", "") + @"</IE>");
                xmldpec.Append(@"</ideDec>");

                xmlLst = xmlArqDoc.GetElementsByTagName("NFe");

                for (int i = 0; i < xmlLst.Count; i++)
                {
                    xmldpec.Append(@"<resNFe>");
                    // The Id attribute is NFe followed by the key, so Substring(3, 44) yields the
                    // 44 key digits.
                    xmldpec.Append(@"<chNFe>" + (xmlLst[i]["infNFe"].GetAttribute("Id").Substring(3, 44)) + @"</chNFe>");

                    // A recipient with a CNPJ element is summarised by CNPJ, otherwise by CPF.
                    if (xmlLst[i]["infNFe"]["dest"].GetElementsByTagName("CNPJ").Count != 0)
                    {
                        xmldpec.Append(@"<CNPJ>" + xmlLst[i]["infNFe"]["dest"]["CNPJ"].InnerText + @"</CNPJ>");
                    }
                    else
                    {
                        xmldpec.Append(@"<CPF>" + xmlLst[i]["infNFe"]["dest"]["CPF"].InnerText + @"</CPF>");
                    }

                    xmldpec.Append(@"<UF>" + xmlLst[i]["infNFe"]["dest"]["enderDest"]["UF"].InnerText.ToString() + @"</UF>");
                    xmldpec.Append(@"<vNF>" + xmlLst[i]["infNFe"]["total"]["ICMSTot"]["vNF"].InnerText.ToString() + @"</vNF>");
                    xmldpec.Append(@"<vICMS>" + xmlLst[i]["infNFe"]["total"]["ICMSTot"]["vICMS"].InnerText.ToString() + @"</vICMS>");
                    xmldpec.Append(@"<vST>" + xmlLst[i]["infNFe"]["total"]["ICMSTot"]["vST"].InnerText.ToString() + @"</vST>");
                    xmldpec.Append(@"</resNFe>");
                }

                xmldpec.Append(@"</infDPEC>");
                xmldpec.Append(@"</envDPEC>");

                sw.WriteLine(xmldpec);
                sw.Close();


                strRetorno = "DPEC gerado com sucesso.";
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 96 - GerarDPEC.\r\n" + e.Message + "\r\n" + pathLoteXML + "#", "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                strRetorno = "Falha na geração da DPEC.";
            }

            return strRetorno;
        }

		/// <summary>
		/// Concatenates the signed NF-e files listed in pathNFe, separated by ;, into one enviNFe
		/// lot at lotes\&lt;idLote as 12 digits&gt;-env-lot.xml. Each included file is renamed by
		/// replacing assinado.xml with that same suffix. Returns the lot path, or an empty string
		/// after an error box.
		/// </summary>
		public string GerarLote(string pathNFe, int idLote)
		{
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            // idLote 42 gives 000000000042-env-lot.xml; any earlier lot with that name is deleted
            // first.
            string strRetorno = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\lotes\" + string.Format("{0:D12}", idLote) + "-env-lot.xml";

            if (File.Exists(strRetorno))
            {
                File.Delete(strRetorno);
            }

            StreamWriter sw = new StreamWriter(strRetorno);

			try
			{
				StringBuilder xmlStr = new StringBuilder();
				xmlStr.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
				xmlStr.Append(@"<enviNFe xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""" + key.GetValue("verProc") + @""">");
				xmlStr.Append(@"<idLote>" + string.Format("{0:D12}", idLote) + @"</idLote>");
                xmlStr.Append(@"<indSinc>0</indSinc>");
                string[] arrNFe;
                int i;
                StreamReader srNFe;

                // Empty entries, such as one after a trailing ;, are skipped; a path that does not
                // exist is reported in a box and left out of the lot.
                arrNFe = pathNFe.Split(Convert.ToChar(";"));
				
				for (i = 0; i < arrNFe.Length; i++)
				{
					if (arrNFe[i] != string.Empty)
					{
						if (File.Exists(arrNFe[i]) == false)
						{ 
							MessageBox.Show("Arquivo NF-e Inexistente \r\n" + arrNFe[i], "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}				
						else
						{
							srNFe = new StreamReader(arrNFe[i]);
							while (srNFe.EndOfStream == false)
							{
								// Each line loses its first 38 characters, the length of <?xml
								// version="1.0" encoding="UTF-8"?>. This expects each signed file
								// to be one line that begins with that declaration; a line shorter
								// than 38 characters throws into the catch below.
								xmlStr.Append(srNFe.ReadLine().Remove(0, 38));
							}
							srNFe.Close();
							
							//excluir e move - garante o resultado
							if (File.Exists(arrNFe[i].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml")))
							{
								File.Delete(arrNFe[i].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml"));
							}
							// NFe<key>-assinado.xml becomes NFe<key>-000000000042-env-lot.xml for
							// lot 42; the delete just above clears an older target, since
							// File.Move does not overwrite.
							File.Move(arrNFe[i], arrNFe[i].Replace("assinado.xml", string.Format("{0:D12}", idLote) + "-env-lot.xml"));							
						}
					}
				}

				xmlStr.Append(@"</enviNFe>");

                // The lot is written only after every file was read; files renamed before an error
                // keep their new names.
                sw.WriteLine(xmlStr);
			}
			catch (Exception e)
			{
				MessageBox.Show("Erro inesperado ao tentar gerar arquivo de Lote. \r\n" + e.Message, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				strRetorno = string.Empty;
			}
            finally
            {
                sw.Close();
                key.Close();
            }


			return strRetorno;
		}

        /// <summary>
        /// Runs ValidaRegistro first, which may show its modal report; on any failure it returns
        /// &lt;falha-parametros&gt; without calling the service. Otherwise util.NfeStatusServico
        /// gets the UF code from util.CodUFIBGE, the environment, the certificate serial, the
        /// trimmed service URL and the trace flag. Returns the reply, or an empty string after an
        /// Erro 90 box.
        /// </summary>
        public string NfeStatusServico()
        {
            string erro = string.Empty;

            if (!ValidaRegistro())
            {
                erro = "<falha-parametros>";
            }
            else
            {
                util objUtil = new util();

                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

                try
                {
                    erro = objUtil.NfeStatusServico(util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()).ToString(),
                        key.GetValue("Ambiente").ToString(),
                        key.GetValue("NoSerieCertificado").ToString(),
                        key.GetValue("NfeStatusServico").ToString().Trim(),
                        key.GetValue("AtivaTrace").ToString() == "1");
                }
                catch (Exception e)
                {
                    MessageBox.Show("Erro 90 - NfeStatusServico.\r\n" + e.Message, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    key.Close();
                }
            }

            return erro;
        }

        /// <summary>
        /// Queries a taxpayer's registration for the given UF, upper-cased, and CNPJ through
        /// util.NfeCadastro; an exception shows an Erro 90 box and returns the empty string.
        /// </summary>
        public string NfeConsultaCadastro(string UF, string CNPJ)
        {
            util objUtil = new util();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string erro = string.Empty;

            try
            {
                erro = objUtil.NfeCadastro(UF.ToUpper(),CNPJ,
                    key.GetValue("NoSerieCertificado").ToString(),
                    key.GetValue("AtivaTrace").ToString() == "1");
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 90 - NFeCadastro.\r\n" + e.Message, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                key.Close();
            }

            return erro;
        }

        /// <summary>
        /// Builds, signs and sends a request to void a range of note numbers. The Id is ID + UF
        /// code + two characters from ano + cleaned CNPJ + model (2 digits) + series (3) + first
        /// and last number (9 each); model 55, series 1 and numbers 10 to 12 contribute 55, 001,
        /// 000000010 and 000000012.
        /// </summary>
        public string NfeInutilizacao(string ano, string nNFIni, string nNFFin, string xJust)
        {
            string erro = string.Empty;

            // Justifications shorter than 15 characters are refused before any registry or file
            // access.
            if (xJust.Length < 15)
            {
                erro = "A justificativa deve ter no mínimo 15 caracteres.";
                return erro;
            }

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string strInutilizacao;

            strInutilizacao = "ID" + util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) +
                                     util.CortaTextoEsquerda(ano, 2) +
                                     util.LimpaTexto(key.GetValue("CNPJ").ToString()) +
                                     string.Format("{0:D2}", Convert.ToInt32(key.GetValue("modelo").ToString())) +
                                     string.Format("{0:D3}", Convert.ToInt32(key.GetValue("serie").ToString())) +
                                     string.Format("{0:D9}", Convert.ToInt32(nNFIni)) +
                                     string.Format("{0:D9}", Convert.ToInt32(nNFFin));

            //arquivo xml nao assinado
            string pathInutilizacaoEntrada = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\arquivos\" + strInutilizacao + @"-ped-inu.xml";

            try
            {
                // Old unsigned and signed files for the same Id are deleted, so the existence test
                // after signing only sees a file produced by this call.
                if (File.Exists(pathInutilizacaoEntrada))
                {
                    File.Delete(pathInutilizacaoEntrada);
                }

                StreamWriter sw = new StreamWriter(pathInutilizacaoEntrada, false);

                try
                {
                    sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                    // A verProc of 1.10 is written as version 1.07; any other value is used
                    // unchanged.
                    sw.WriteLine(@"<inutNFe xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""" + (key.GetValue("verProc").ToString() == "1.10" ? "1.07" : key.GetValue("verProc").ToString()) + @""">");
                    sw.WriteLine(@"<infInut Id=""" + strInutilizacao + @"""" + ">");
                    sw.WriteLine(@"<tpAmb>" + key.GetValue("Ambiente").ToString() + "</tpAmb>");
                    sw.WriteLine(@"<xServ>INUTILIZAR</xServ>");
                    sw.WriteLine(@"<cUF>" + util.CodUFIBGE(key.GetValue("UnidadeFederada").ToString()) + "</cUF>");
                    sw.WriteLine(@"<ano>" + util.CortaTextoEsquerda(ano, 2) + "</ano>");
                    sw.WriteLine(@"<CNPJ>" + util.LimpaTexto(key.GetValue("CNPJ").ToString()) + "</CNPJ>");
                    sw.WriteLine(@"<mod>" + string.Format("{0:D2}", Convert.ToInt32(key.GetValue("modelo").ToString())) + "</mod>");
                    // The Id pads the series to three digits, but the serie element carries the
                    // registry value as stored.
                    sw.WriteLine(@"<serie>" + key.GetValue("serie").ToString() + "</serie>");
                    sw.WriteLine(@"<nNFIni>" + nNFIni + "</nNFIni>");
                    sw.WriteLine(@"<nNFFin>" + nNFFin + "</nNFFin>");
                    sw.WriteLine(@"<xJust>" + util.LimpaTexto(xJust) + "</xJust>");
                    sw.WriteLine(@"</infInut></inutNFe>");
                }
                finally
                {
                    sw.Close();
                }

                string pathInutilizacaoAssinada = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\arquivos\assinado\" + strInutilizacao + @"-ped-inu-assinado.xml";

                if (File.Exists(pathInutilizacaoAssinada))
                {
                    File.Delete(pathInutilizacaoAssinada);
                }

                // The signing message is not inspected; success is judged by whether the signed
                // file exists afterwards.
                AssinarArquivoXML(pathInutilizacaoEntrada, "infInut");

                if (File.Exists(pathInutilizacaoAssinada))
                {
                    util objUtil = new util();

                    // Sends the signed file's path with the NfeInutilizacao URL; the reply becomes
                    // the return value.
                    erro = objUtil.NfeInutilizacao(key.GetValue("NoSerieCertificado").ToString(),
                        key.GetValue("NfeInutilizacao").ToString(),
                        pathInutilizacaoAssinada,
                        key.GetValue("AtivaTrace").ToString() == "1");
                }
                else
                {
                    erro = "Arquivo assinado não localizado.\r\n" + pathInutilizacaoAssinada;
                    MessageBox.Show(erro, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 91 - NFeInutilizacao.\r\n" + e.Message + "\r\n" + strInutilizacao + "#" + xJust, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                key.Close();
            }

            return erro;
        }

		/// <summary>
		/// Asks util.NfeRetAutorizacao for the processing result of receipt nRec, using the
		/// environment, certificate, trimmed service URL and trace flag; returns its reply, or
		/// "Erro 98" after a box.
		/// </summary>
		public string NfeRetAutorizacao(string nRec)
		{
            util objUtil = new util();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

			string erro = string.Empty;

			try
			{
				erro = objUtil.NfeRetAutorizacao(key.GetValue("Ambiente").ToString(),
					key.GetValue("NoSerieCertificado").ToString(),
                    key.GetValue("NfeRetAutorizacao").ToString().Trim(),
					nRec,
					key.GetValue("AtivaTrace").ToString() == "1");
			}
			catch (Exception e)
			{
                MessageBox.Show("Erro 98 - NfeRetRecepcao.\r\n" + e.Message + "\r\n" + nRec.ToString(), "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				erro = "Erro 98";
			}
            finally
            {
                key.Close();
            }

			return erro;
		}

        /// <summary>
        /// Envia o Lote de NF-e para autorização
        /// </summary>
        /// <param name="pathLoteXML"></param>
        /// <returns></returns>
        public string NfeAutorizacao(string pathLoteXML)
        {
            // Sends the lot at pathLoteXML through util.NfeAutorizacao with the NfeAutorizacao
            // URL; returns its reply, or "Erro 94" after a box.
            util objUtil = new util();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string erro = string.Empty;

            try
            {
                erro = objUtil.NfeAutorizacao(key.GetValue("NoSerieCertificado").ToString(),
                    key.GetValue("NfeAutorizacao").ToString(),
                    pathLoteXML,
                    key.GetValue("AtivaTrace").ToString() == "1");
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 94 - NFeAutorizacao.\r\n" + e.Message + "\r\n" + pathLoteXML, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                erro = "Erro 94";
            }
            finally
            {
                key.Close();
            }

            return erro;
        }


        /// <summary>
        /// Sends a DPEC file to the SCERecepcaoRFB web service with the configured certificate and
        /// an optional authenticated proxy. The reply is saved as
        /// retornos\&lt;nRegDPEC&gt;-rec.xml, and the input is moved to lotes\transmitidos when a
        /// registration number came back. Returns cStat-xMotivo#nRegDPEC; failures are not caught
        /// here.
        /// </summary>
        public string RecepcaoDPEC(string pathDPECXml)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);
            Certificado objCert = new Certificado();

            // Settings are read through ParametroConfig; the key opened above is used only for
            // PathPrincipal.
            string serie = util.ParametroConfig("NoSerieCertificado", "xxx");
            string strNfeRecepcao = util.ParametroConfig("NfeRecepcaoDPEC", "");
            string strAtivaTrace = util.ParametroConfig("AtivaTrace", "");
            bool lTrace = false;
            if (strAtivaTrace == "1")
            {
                lTrace = true;
            }

            nfec.servicoDPEC.SCERecepcaoRFB ws = new nfec.servicoDPEC.SCERecepcaoRFB();

            nfec.servicoDPEC.sceCabecMsg cabDados = new nfec.servicoDPEC.sceCabecMsg();
            // The SOAP header declares data version 1.01, which is also written into the saved
            // retDPEC element.
            cabDados.versaoDados = "1.01";
            ws.sceCabecMsgValue = cabDados;

            ws.Url = strNfeRecepcao;

            // nfe\proxy must exist with Host, Porta, Usuario and Senha values; otherwise
            // OpenSubKey or a GetValue returns null and the ToString call throws.
            RegistryKey keyProxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");

            string proxyUri = "http://" + keyProxy.GetValue("Host").ToString() + ":" + keyProxy.GetValue("Porta").ToString();
            string proxyUsuario = keyProxy.GetValue("Usuario").ToString();
            string proxySenha = keyProxy.GetValue("Senha").ToString();
            keyProxy.Close();

            // Proxy Autenticado
            if (proxyUri != string.Empty && proxyUsuario != string.Empty && proxySenha != string.Empty)
            {
                if (lTrace)
                {
                    // The trace box masks the password.
                    MessageBox.Show("uri: " + proxyUri + "\r\nUsuario: " + proxyUsuario + "\r\nSenha: ********", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                WebProxy wp = new WebProxy();
                Uri newUri = new Uri(proxyUri);
                NetworkCredential nc = new NetworkCredential(proxyUsuario, proxySenha);

                wp.Address = newUri;
                wp.Credentials = nc;
                ws.Proxy = wp;
            }

            // The client certificate is picked by serial number through Certificado.BuscaNroSerie.
            ws.ClientCertificates.Add(objCert.BuscaNroSerie(serie, false, lTrace));
            
            string strXml = string.Empty;
            StreamReader arquivoXml = new StreamReader(pathDPECXml);
            
            // Lines are concatenated without separators before parsing.
            while (arquivoXml.Peek() >= 0)
            {
                strXml += arquivoXml.ReadLine();
            }
            
            arquivoXml.Close();
            
            XmlDocument docXml = new XmlDocument();
            
            docXml.LoadXml(strXml);

            if (lTrace)
            {
                MessageBox.Show(docXml.DocumentElement.InnerXml, @"Envio de Msg - SCERecepcaoRFB (Serviço de Contingência DPEC)");
            }

            // Sends the parsed document element and blocks until the service replies.
            XmlNode xmldRet = ws.sceRecepcaoDPEC(docXml.DocumentElement);

            // Falls back to InnerText when the reply has no child markup.
            string strRetorno = (xmldRet.InnerXml == string.Empty) ? xmldRet.InnerText : xmldRet.InnerXml;

            ws.Dispose();

            if (lTrace)
            {
                MessageBox.Show(xmldRet.InnerText, @"Retorno de Msg - SCERecepcaoRFB (Serviço de Contingência DPEC)");
            }


            // The reply file is named after the nRegDPEC value found by RetornaValorTag; with no
            // such tag the name is just -rec.xml.
            StreamWriter sw =
                 new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString())
                     + @"\nfe\retornos\" + RetornaValorTag(strRetorno, "nRegDPEC") + @"-rec.xml");
            // retDPEC's versao repeats the header version.
            sw.WriteLine(@"<retDPEC versao=""" + cabDados.versaoDados + @""">" + strRetorno + "</retDPEC>");
            sw.Close();

            // The reply counts as registered when nRegDPEC appears after its first character.
            if (strRetorno.IndexOf("nRegDPEC") > 0)
            {
                //busca nome do arquivo de envio
                string doc = pathDPECXml.Substring(pathDPECXml.LastIndexOf("\\") + 1, 20);

                // The moved file keeps the first 20 characters of the input file name, followed by
                // -nRec and the nRec value.
                File.Move(pathDPECXml,
                    (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString())
                    + @"\nfe\lotes\transmitidos\" + doc + @"-nRec" + RetornaValorTag(strRetorno, "nRec") + ".xml");

                MessageBox.Show(Application.StartupPath + @"\nfe\lotes\transmitidos\" + doc + @"-nRegDPEC" + RetornaValorTag(strRetorno, "nRegDPEC") + ".xml");

            }
            key.Close();

            // RetornaValorTag leaves an opening tag with attributes in place, so the namespaced
            // cStat opening tag is stripped here; a non-empty status then gets a trailing hyphen.
            string cStatRetorno = RetornaValorTag(strRetorno, "cStat").Trim().Replace(@"<cStat xmlns=""http://www.portalfiscal.inf.br/nfe"">", string.Empty);

            if (cStatRetorno != string.Empty)
            {
                cStatRetorno += "-";
            }

            // The result takes the form <cStat>-<xMotivo>#<nRegDPEC>, with the namespaced xMotivo
            // opening tag removed next.
            strRetorno = RetornaValorTag(strRetorno, "xMotivo") + "#" + RetornaValorTag(strRetorno, "nRegDPEC");

            strRetorno = strRetorno.Replace(@"<xMotivo xmlns=""http://www.portalfiscal.inf.br/nfe"">", string.Empty);

            if (strRetorno != string.Empty)
            {
                return cStatRetorno + strRetorno;
            }
            else
            {
                return xmldRet.InnerText;
            }
        }

        /// <summary>
        /// Queries the current status of note chNFe through util.NfeConsulta with the
        /// NfeConsultaProtocolo URL; returns the reply, or "Erro 93" after a box.
        /// </summary>
        public string NfeConsulta(string chNFe)
        {
            util objUtil = new util();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string erro = string.Empty;

            try
            {
                erro = objUtil.NfeConsulta(key.GetValue("Ambiente").ToString(),
                    key.GetValue("NoSerieCertificado").ToString(),
                    key.GetValue("NfeConsultaProtocolo").ToString(),
                   chNFe,
                   key.GetValue("AtivaTrace").ToString() == "1");
            }
            catch (Exception e)
            {
                MessageBox.Show("Erro 93 - NFeConsulta.\r\n" + e.Message + "\r\n" + chNFe, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                erro = "Erro 93";
            }
            finally
            {
                key.Close();
            }

            return erro;
        }

        /// <summary>
        /// Queries a DPEC by access key or by registration number through SCEConsultaRFB. The raw
        /// reply is saved as retornos\&lt;chaveRegDPEC&gt;-sit.xml, and the method returns
        /// cStat-xMotivo dhRecbto#nProt. For status 126 or 127 it also calls DistribuicaoNFe with
        /// the same value, which reads that -sit.xml file.
        /// </summary>
        public string DPECConsulta(string chaveRegDPEC)
        {
            string strNfeConsultaDPEC = util.ParametroConfig("NfeConsultaDPEC", "");
            string strAtivaTrace = util.ParametroConfig("AtivaTrace", "");
            string strAmbiente = util.ParametroConfig("ambiente", "2");
            string strNoSerieCertificado = util.ParametroConfig("NoSerieCertificado", "");
            bool lTrace = false;

            if (strAtivaTrace == "1")
            {
                lTrace = true;
            }

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);
 
            Certificado objCert = new Certificado();

            nfec.servicoConsultaDPEC.SCEConsultaRFB ws = new nfec.servicoConsultaDPEC.SCEConsultaRFB();

            nfec.servicoConsultaDPEC.sceCabecMsg cabDados = new nfec.servicoConsultaDPEC.sceCabecMsg();
            cabDados.versaoDados = "1.01";
            ws.sceCabecMsgValue = cabDados;

            ws.Url = strNfeConsultaDPEC;

            RegistryKey keyProxy = Registry.CurrentUser.OpenSubKey(@"nfe\proxy");

            // As in RecepcaoDPEC, proxyUri is never empty, so the proxy is applied only when user
            // and password are both set.
            string proxyUri = "http://" + keyProxy.GetValue("Host").ToString() + ":" + keyProxy.GetValue("Porta").ToString();
            string proxyUsuario = keyProxy.GetValue("Usuario").ToString();
            string proxySenha = keyProxy.GetValue("Senha").ToString();
            keyProxy.Close();

            // Proxy Autenticado

            if (proxyUri != string.Empty && proxyUsuario != string.Empty && proxySenha != string.Empty)
            {
                if (lTrace)
                {
                    MessageBox.Show("uri: " + proxyUri + "\r\nUsuario: " + proxyUsuario + "\r\nSenha: ********", "Proxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                WebProxy wp = new WebProxy();
                Uri newUri = new Uri(proxyUri);
                NetworkCredential nc = new NetworkCredential(proxyUsuario, proxySenha);

                wp.Address = newUri;
                wp.Credentials = nc;
                ws.Proxy = wp;
            }

            ws.ClientCertificates.Add(objCert.BuscaNroSerie(strNoSerieCertificado, false, lTrace));

            //construção dos parametros - VERSÃO 1.0.1
            string strXml = @"<?xml version=""1.0"" encoding=""UTF-8""?>";

            strXml += @"<consDPEC xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""" + cabDados.versaoDados + @""">";
            // verAplic is the fixed text 6.6.5, the same digits as vr without its v prefix.
            strXml += @"<tpAmb>" + strAmbiente + "</tpAmb><verAplic>6.6.5</verAplic>";

            // Values longer than 15 characters are sent as an access key (chNFe), shorter ones as
            // a registration number.
            if ((chaveRegDPEC).Length > 15)
            {
                strXml += @"<chNFe>" + chaveRegDPEC + @"</chNFe>";
            }
            else
            {
                strXml += @"<nRegDPEC>" + chaveRegDPEC + @"</nRegDPEC>";
            }

            strXml += @"</consDPEC>";

            XmlDocument docXml = new XmlDocument();

            docXml.LoadXml(strXml);

            if (lTrace)
            {
                MessageBox.Show(docXml.DocumentElement.InnerXml, @"Envio de Msg - DPECConsulta - " + vr);
            }

            XmlNode xmldRet = ws.sceConsultaDPEC(docXml.DocumentElement);

            if (lTrace)
            {
                MessageBox.Show(xmldRet.InnerXml, @"Retorno de Msg - DPECConsulta - " + vr);
            }

            ws.Dispose();

            StreamWriter sw =
                 new StreamWriter((key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString())
                     + @"\nfe\retornos\" + chaveRegDPEC + @"-sit.xml");

            // The saved file wraps the reply's inner XML in retConSitDPEC; DistribuicaoNFe later
            // scans its children from index 6 on.
            sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?><retConSitDPEC>" + xmldRet.InnerXml + "</retConSitDPEC>");
            sw.Close();

            key.Close();

            //retorno do status do serviço da sefaz
            string strRetorno = (xmldRet.InnerXml == string.Empty) ? xmldRet.InnerText : xmldRet.InnerXml;

            //aplica correção
            strRetorno = strRetorno.Replace("ns4:", string.Empty).Replace(":ns4", string.Empty);
            // The prefix-free full reply is kept for the cStat lookup below, before strRetorno is
            // narrowed.
            string strRespostaCorrigida = strRetorno;

            //pegar a resposta correta
            int inicio = strRetorno.IndexOf(@"<cStat>101</cStat>");
            // When a cStat of 101 appears after the start, only the text from there on is used for
            // nProt, xMotivo and dhRecbto; otherwise the whole reply is used.
            if (inicio > 0)
            {
                strRetorno = strRetorno.Substring(inicio);
            }

            string nProt = RetornaValorTag(strRetorno, @"nProt").Trim();

            // Builds "reason timestamp" and appends #nProt only when a protocol number was found.
            strRetorno = Convert.ToString(RetornaValorTag(strRetorno, @"xMotivo") + " " +
                                          RetornaValorTag(strRetorno, @"dhRecbto"))
                                .Replace(@"<xMotivo xmlns=""http://www.portalfiscal.inf.br/nfe"">", string.Empty).Trim() +
                                        ((nProt == string.Empty) ? string.Empty : "#" + nProt);

            // The status comes from the first cStat in the full reply, not from the narrowed text.
            string cStatRetorno = RetornaValorTag(strRespostaCorrigida, "cStat").Replace(@"<cStat xmlns=""http://www.portalfiscal.inf.br/nfe"">", string.Empty);

            // A DistribuicaoNFe exception is shown in a box and does not stop the return.
            if (cStatRetorno == "126" || cStatRetorno == "127")
            {
                try
                {
                    //distribuição de nfe
                    DistribuicaoNFe(chaveRegDPEC);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "chaveRegDPEC - " + vr);
                }
            }
            
            if (cStatRetorno != string.Empty)
            {
                cStatRetorno += "-";
            }

            if (strRetorno != string.Empty)
            {
                return cStatRetorno + strRetorno;
            }
            else
            {
                return xmldRet.InnerText;
            }
        }

        /// <summary>
        /// Writes a cancNFe request for chNFe, signs it on infCanc and sends
        /// assinado\&lt;key&gt;-ped-can-assinado.xml through util.NfeCancelamento. Returns the
        /// reply, or "Erro 92" after a box; the signing result is not checked before sending.
        /// </summary>
        public string NfeCancelamento(string chNFe, string nProt, string xJust)
		{
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string pathCancelamentoEntrada = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\arquivos\" + chNFe + @"-ped-can.xml";
			
            string erro = string.Empty;

            try
			{
                StreamWriter sw = new StreamWriter(pathCancelamentoEntrada, false);

                try
                {
                    sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                    // Same version mapping as the voiding request: 1.10 is written as 1.07.
                    sw.WriteLine(@"<cancNFe xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""" + (key.GetValue("verProc").ToString() == "1.10" ? "1.07" : key.GetValue("verProc").ToString()) + @""">");
                    sw.WriteLine(@"<infCanc Id=""ID" + chNFe + @"""" + ">");
                    sw.WriteLine(@"<tpAmb>" + key.GetValue("Ambiente").ToString() + "</tpAmb>");
                    sw.WriteLine(@"<xServ>CANCELAR</xServ>");
                    sw.WriteLine(@"<chNFe>" + chNFe + "</chNFe>");
                    sw.WriteLine(@"<nProt>" + nProt + "</nProt>");
                    // The justification is cleaned and cut to 250 characters.
                    sw.WriteLine(@"<xJust>" + util.CortaTexto(util.LimpaTexto(xJust), 250) + "</xJust>");
                    sw.WriteLine(@"</infCanc></cancNFe>");
                }
                finally
                {
                    sw.Close();
                }

                AssinarArquivoXML(pathCancelamentoEntrada, "infCanc");

                util objUtil = new util();

                // The path sent is rebuilt from PathPrincipal and must match where the signed copy
                // was written.
                erro = objUtil.NfeCancelamento(key.GetValue("Ambiente").ToString(),
                    key.GetValue("NoSerieCertificado").ToString(),
                    key.GetValue("NfeCancelamento").ToString(),
                    (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe\arquivos\assinado\" + chNFe + @"-ped-can-assinado.xml",
                    key.GetValue("AtivaTrace").ToString() == "1");
			}
			catch (Exception e)
			{
                MessageBox.Show("Erro 92 - NFeCancelamento.\r\n" + e.Message + "\r\n" + chNFe + "#" + nProt + "#" + xJust, "NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                erro = "Erro 92";
			}
            finally
            {
                key.Close();
            }


			return erro;
		}

        /// <summary>
        /// Cancels through event 110111: it builds and signs the event, wraps it in an envEvento
        /// lot under assinado\cancelamento and sends it with util.CCeRecepcao. On a registrado
        /// reply it writes Cancelamento-&lt;key&gt;-procEventoNfe.xml in the month folder, built
        /// from the signed event and ret-ped-can.xml. A failed signature or missing signed file
        /// returns the signing message without a box.
        /// </summary>
        public string NfeCancelamentoEvento(string idLote, string chnfe, string seqEvento, string nProt, string xJust )
        {
            StringBuilder xmlStr = new StringBuilder();
            chnfe = chnfe.Trim();
            chnfe = util.LimpaTexto(chnfe);

            xmlStr.Append(@"<evento xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""1.00"">");
            // The Id is ID110111 + key + sequence as two digits.
            xmlStr.Append(@"<infEvento Id=""ID110111" + chnfe + string.Format("{0:D2}", Convert.ToInt32(seqEvento)) + @""">");
            xmlStr.Append(@"<cOrgao>" + util.ParametroConfig("UnidadeFederadaCodigo", "") + @"</cOrgao>");
            xmlStr.Append(@"<tpAmb>" + util.ParametroConfig("ambiente", "") + @"</tpAmb>");
            xmlStr.Append(@"<CNPJ>" + util.ParametroConfig("CNPJ", "") + @"</CNPJ>");
            xmlStr.Append(@"<chNFe>" + chnfe + @"</chNFe>");
            // The event time is the local clock, with its UTC offset added by the zzz specifier
            // (for example -03:00).
            xmlStr.Append(@"<dhEvento>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz") +  @"</dhEvento>");
            xmlStr.Append(@"<tpEvento>110111</tpEvento>");
            xmlStr.Append(@"<nSeqEvento>" + seqEvento + @"</nSeqEvento>");
            xmlStr.Append(@"<verEvento>1.00</verEvento>");
            xmlStr.Append(@"<detEvento versao=""1.00"">");
            xmlStr.Append(@"<descEvento>Cancelamento</descEvento>");
            xmlStr.Append(@"<nProt>" + nProt + "</nProt>");
            xmlStr.Append(@"<xJust>" + util.LimpaTexto(xJust) + @"</xJust>");
            xmlStr.Append(@"</detEvento>");
            xmlStr.Append(@"</infEvento>");
            xmlStr.Append(@"</evento>");

            string strPathPrincipal = util.ParametroConfig("PathPrincipal", Application.StartupPath);

            //arquivo xml nao assinado
            string pathNFeEntrada = strPathPrincipal + @"\nfe\arquivos\" + chnfe + @"-ped-can.xml";

            // The unsigned event uses the same <key>-ped-can.xml name as the NfeCancelamento
            // request and overwrites it.
            StreamWriter sw = new StreamWriter(pathNFeEntrada);
            try
            {
                sw.Write(xmlStr.ToString());
            }
            finally
            {
                sw.Close();
            }

            // Signing below calls util.AssinarXML directly rather than AssinarArquivoXML, so a
            // signing exception is not caught in this method.
            util objUtil = new util();
            //assinar o evento NfeCancelamento - 110111
            string erro = objUtil.AssinarXML(pathNFeEntrada, util.ParametroConfig("NoSerieCertificado", "xxx"), "infEvento");

            // The same IndexOf > 0 test on sucesso as in GeraCCe decides whether to go on.
            if (erro.IndexOf("sucesso") > 0)
            {
                string pathNFeAssinada = strPathPrincipal + @"\nfe\arquivos\assinado\" + chnfe + @"-ped-can-assinado.xml";
                if (File.Exists(pathNFeAssinada))
                {
                    // The lot reuses the signed file's name, but inside the cancelamento
                    // subfolder.
                    string xmlEventoCancelamento = strPathPrincipal + @"\nfe\arquivos\assinado\cancelamento\" + chnfe + @"-ped-can-assinado.xml";
                    StringBuilder doc = new StringBuilder();
              
                    StreamReader arq = new StreamReader(pathNFeAssinada);
                    sw = new StreamWriter(xmlEventoCancelamento);

                    bool ok = true;

                    try
                    {
                        sw.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                        sw.WriteLine(@"<envEvento versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
                        sw.WriteLine(@"<idLote>" + "999" + @"</idLote>");
                        while (!arq.EndOfStream)
                        {
                            doc.AppendLine(arq.ReadLine());
                        }
                        sw.WriteLine(doc.ToString());
                        sw.WriteLine(@"</envEvento>");
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Falha na tentativa de escrita do arquivo de Cancelamento de NF-e.\r\nContate o administrador de sistemas.\r\n" +
                            xmlEventoCancelamento + "\r\n" + e.Message, "Cancelamento NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ok = false;
                    }
                    finally
                    {
                        sw.Close();
                        arq.Close();
                    }

                    if (ok)
                    {
                        erro = objUtil.CCeRecepcao(util.ParametroConfig("NoSerieCertificado", "xxx"), 
                                                   util.ParametroConfig("NFeRecepcaoEvento", ""), 
                                                   xmlEventoCancelamento, 
                                                   util.ParametroConfig("AtivaTrace", "0") == "1");



                        if (erro.ToLower().IndexOf("registrado") > 0)
                        {
                            StringBuilder nfe_proc_eve = new StringBuilder();
                            nfe_proc_eve.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                            nfe_proc_eve.AppendLine(@"<procEventoNFe versao=""1.00"" xmlns=""http://www.portalfiscal.inf.br/nfe"">");
                            nfe_proc_eve.AppendLine(doc.ToString().Trim());
                            nfe_proc_eve.AppendLine(@"<retEvento versao=""1.00"">");

                            XmlDocument xmlDocNFe = new XmlDocument();
                            // Reads the reply saved as ret-ped-can.xml and, as in GeraCCe, takes
                            // the root's child at index 6 as the event return.
                            xmlDocNFe.Load(strPathPrincipal + @"\nfe\retornos\" + "ret-ped-can.xml");
                            XmlNodeList nodeLstNFe = xmlDocNFe.DocumentElement.ChildNodes;
                            XmlNode node = nodeLstNFe.Item(6); //infEvento

                            nfe_proc_eve.AppendLine(node.InnerXml);

                            nfe_proc_eve.AppendLine(@"</retEvento>");
                            nfe_proc_eve.AppendLine(@"</procEventoNFe>");

                            string pathProcFile = strPathPrincipal + @"\nfe\arquivos\procNFe\" + "20" + chnfe.Substring(2, 4) + @"\";
                            if (!System.IO.Directory.Exists(pathProcFile))
                            {
                                System.IO.Directory.CreateDirectory(pathProcFile);
                            }

                            // The proc file goes into the same 20 + key characters 2 to 5 month
                            // folder as in GeraCCe, prefixed with Cancelamento-.
                            pathProcFile = pathProcFile + "Cancelamento-" + chnfe + "-procEventoNfe.xml";

                            sw = new StreamWriter(pathProcFile);
                            sw.WriteLine(nfe_proc_eve.ToString());
                            sw.Close();
                        }
                    }
                }
            }

            return erro;
        }

        /// <summary> 
        /// Função que calcula o digito modulo 11
        /// </summary> 
        /// <param name="chave"></param>
        /// <returns></returns>
        private int DigitoModulo11(string chave)
        {
            // Weights 2 to 9 repeat from the rightmost digit leftward, and 43 weights cover the
            // 43-digit key body; longer input is refused. The digit is (sum × 10) mod 11, with 10
            // mapped to 0: for "12", 2×2 + 1×3 = 7 and 70 mod 11 = 4.
            int[] peso = new int[]{2, 3, 4, 5, 6, 7, 8, 9,
                2, 3, 4, 5, 6, 7, 8, 9,
                2, 3, 4, 5, 6, 7, 8, 9,
                2, 3, 4, 5, 6, 7, 8, 9,
                2, 3, 4, 5, 6, 7, 8, 9,
                2, 3, 4};

            string Numero = chave;

            if (Numero.Length > 43)
                throw new Exception("Número não suportado pela função!");

            int Total = 0;
            int peso_i = 0;

            for (int i = Numero.Length - 1; i >= 0; i--)
            {
                // A non-digit character makes Convert.ToInt32 throw FormatException.
                Total += (Convert.ToInt32(Numero[i].ToString()) * peso[peso_i]);
                peso_i++;
            }

            int Resto = (Total * 10) % 11;

            int DV = Resto;

            // A result of 10 becomes 0; the remainder cannot exceed 10.
            if (DV >= 10)
                DV = 0;

            return DV;
        }

        /// <summary>
        /// Assembles the 43-digit key body and appends its modulus 11 check digit. The parts are
        /// cUF, four characters from index 2 of the cleaned date, the cleaned CNPJ, model (2),
        /// series (3), number (9), emission type (1) and code (8). With a 2-digit cUF and a
        /// 14-digit CNPJ that is 2+4+14+2+3+9+1+8 = 43.
        /// </summary>
        public string ChaveAcessoNFe(string cUF, string dtEmissao, string cnpjEmissor, int modelo, int serie, int noNFe, int tpEmis, int codNum)
        {
            string strRetorno;

            strRetorno = cUF + util.LimpaTexto(dtEmissao).Substring(2, 4) + util.LimpaTexto(cnpjEmissor) + string.Format("{0:D2}", modelo) +
                string.Format("{0:D3}", serie) + string.Format("{0:D9}", noNFe) + string.Format("{0:D1}", tpEmis) + string.Format("{0:D8}", codNum);

            // The D formats pad with zeros but never cut, so a part with too many digits makes the
            // body longer than 43 and DigitoModulo11 throws.
            return strRetorno + DigitoModulo11(strRetorno).ToString();
        }

        /// <summary>
        /// Produces procNFe\20 + key characters 2 to 5\&lt;key&gt;-procNFe.xml by joining the
        /// signed NFe file from assinado with the protocol from retornos\&lt;key&gt;-sit.xml, and
        /// returns that path. An existing file's path is returned at once. A missing signed file
        /// returns a message, while a status other than 100 or a missing -sit.xml shows a box and
        /// returns empty.
        /// </summary>
        public string DistribuicaoNFe(string  chNFe)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe", true);

            string pathPrincipal = (key.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : key.GetValue("PathPrincipal").ToString()) + @"\nfe";
            string pathNFeFinal = pathPrincipal + @"\arquivos\procNFe\" + "20" + chNFe.Substring(2, 4) + @"\";


            string erro = string.Empty;

            //VERIFICA SE JÁ EXISTE ARQUIVO PROCNFE DESTA NOTA
            if (File.Exists(pathNFeFinal + chNFe + @"-procNFe.xml"))
            {
                erro = pathNFeFinal + chNFe + @"-procNFe.xml";
            }
            else
            {
                //ARQUIVOS ENVIADOS E ASSINADOS
                string[] arquivos = Directory.GetFileSystemEntries(pathPrincipal + @"\arquivos\assinado", "NFe" + chNFe + "*.xml");

                // Signed files are matched by the pattern NFe<key>*.xml; when several match, the
                // loop below keeps the last one returned.
                if (arquivos.Length == 0)
                {
                    erro = "Arquivo de NF-e não localizado.";
                }
                else
                {
                    string entFile = string.Empty;

                    foreach (string arquivo in arquivos)
                    {
                        entFile = arquivo;
                    }

                    if (File.Exists(pathPrincipal + @"\retornos\" + chNFe + @"-sit.xml"))
                    {
                        XmlDocument xmlDocSit = new XmlDocument();
                        xmlDocSit.Load(pathPrincipal + @"\retornos\" + chNFe + @"-sit.xml");
                        XmlNodeList nodeLstSit = xmlDocSit.DocumentElement.ChildNodes;
                        // Defaults to the child at index 6; any later child whose inner XML
                        // contains this key's chNFe replaces it, and the last such child wins.
                        XmlNode node = nodeLstSit.Item(6);

                        for (int i = 6; i < nodeLstSit.Count; i++)
                        {
                            if (nodeLstSit.Item(i).InnerXml.IndexOf("<chNFe>" + chNFe + @"</chNFe>") > 0)
                            {
                                node = nodeLstSit.Item(i);
                            }
                        }

                        string prot = node.InnerXml;

                        // The status must be exactly "100" for the file to be built.
                        if (util.RetornaValorTag(node.InnerXml, "cStat") != "100")
                        {
                            MessageBox.Show("Arquivo de Distribuição não autorizado.\r\n" + util.RetornaValorTag(node.InnerXml, "xMotivo"), "Distribuição NF-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            pathNFeFinal = pathPrincipal + @"\arquivos\procNFe\" + "20" + chNFe.Substring(2, 4) + @"\";

                            if (!Directory.Exists(pathNFeFinal))
                            {
                                System.IO.Directory.CreateDirectory(pathNFeFinal);
                            }

                            StringBuilder nfe_prot = new StringBuilder();
                            nfe_prot.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                            nfe_prot.Append(@"<nfeProc xmlns=""http://www.portalfiscal.inf.br/nfe"" versao=""" + key.GetValue("verProc") + @""">");

                            StreamReader arq = new StreamReader(entFile);

                            while (!arq.EndOfStream)
                            {
                                // Same 38-character strip as in GerarLote, removing the XML
                                // declaration from each line of the signed file.
                                nfe_prot.Append(arq.ReadLine().Remove(0, 38));
                            }

                            arq.Close();

                            // nfeProc and protNFe both take the verProc registry value as versao.
                            nfe_prot.Append(@"<protNFe versao=""" + key.GetValue("verProc") + @""" xmlns=""http://www.portalfiscal.inf.br/nfe"">");

                            nfe_prot.Append(prot);

                            nfe_prot.Append(@"</protNFe>");
                            nfe_prot.Append(@"</nfeProc>");

                            // Any existing file of that name is overwritten.
                            StreamWriter sw = new StreamWriter(pathNFeFinal + chNFe + @"-procNFe.xml");
                            sw.Write(nfe_prot.ToString());
                            sw.Close();

                            erro = pathNFeFinal + chNFe + @"-procNFe.xml";
                        }
                    }
                    else
                    {
                        MessageBox.Show("Arquivo referente a Situação Atual da NF-e não foi localizado.\r\n" + pathPrincipal + @"\retornos\" + chNFe + @"-sit.xml", "Distribuição NF-e", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        erro = string.Empty;
                    }
                }
            }

            key.Close();
            
            return erro;
        }

        /// <summary>
        /// Sends an HTML e-mail with the SMTP settings from nfe\eMail. It attaches a re-saved copy
        /// of the XML at pathFile and, when given, the PDF. The copy has a counter suffix in its
        /// name and is deleted by a background thread after sending. Returns true when Send
        /// completes, false after an error box.
        /// </summary>
        public bool EnviaEmail(string[] emails, string assunto, string msg, string pathFile, string pathPdf)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"nfe\eMail");

            try
            {
                SmtpClient smtp = new SmtpClient(key.GetValue("ServidorSMTP").ToString());
                // SSL is on only for the value "1"; the eMail value serves as login, Sender, From
                // and read-receipt address.
                smtp.EnableSsl = key.GetValue("SSL").ToString() == "1";
                smtp.Credentials = new NetworkCredential(key.GetValue("eMail").ToString(), key.GetValue("Senha").ToString());
                // Porta must parse as an integer, or Convert.ToInt32 throws into the catch.
                smtp.Port = Convert.ToInt32(key.GetValue("Porta").ToString());

                MailMessage message = new MailMessage();

                message.Sender = new MailAddress(key.GetValue("eMail").ToString(), key.GetValue("NomeExibicao").ToString());
                message.From = new MailAddress(key.GetValue("eMail").ToString(), key.GetValue("NomeExibicao").ToString());

                foreach (string strEmail in emails)
                {
                    // Each address is also its own display name; an invalid address makes
                    // MailAddress throw and aborts the send.
                    message.To.Add(new MailAddress(strEmail, strEmail));
                }

                // Disposition-Notification-To asks the recipient's mail client for a read receipt
                // to the sender address.
                message.Headers.Add("Disposition-Notification-To", "<" + key.GetValue("eMail").ToString() + ">");
                message.Subject = assunto;
                message.Body = msg;
                message.IsBodyHtml = true;
                message.Priority = MailPriority.Normal;

                Attachment ativo = null;

                //NECESSÁRIO GRAVAR HEADER PATRA VALIDAÇÃO
                XmlDocument doc = new XmlDocument();
                // The XML is loaded and saved again through XmlDocument before attaching; a file
                // that is not well-formed throws here.
                StreamReader sr = new StreamReader(pathFile);
                doc.Load(sr);
                sr.Close();
                sr.Dispose();

                // With intCont at 3 after the increment, nota.xml becomes nota(3).xml.
                intCont++;
                string pathFileNew = pathFile.Replace(".xml", "(" + intCont + ").xml");
                // Stored in the field so that the deletion thread started below knows which file
                // to remove.
                pathAquivoTemporario = pathFileNew;
                StreamWriter sw = new StreamWriter(pathFileNew);
                doc.Save(sw);
                sw.Close();
                sw.Dispose();

                if (!string.IsNullOrEmpty(pathFileNew))
                {
                    ativo = new Attachment(pathFileNew);
                    message.Attachments.Add(ativo);  //Anexar o arquivo(Anexo) na mensagem
                }
                // The PDF is attached as it is, only when a path is given.
                if (!string.IsNullOrEmpty(pathPdf))
                {
                    ativo = new Attachment(pathPdf);
                    message.Attachments.Add(ativo);  //Anexar o arquivo(Anexo) na mensagem
                }
                // Send is synchronous; it returns only after the server accepted the message, or
                // throws.
                smtp.Send(message);

                if (ativo != null)
                {
                    //Libarando o objeto
                    message.Dispose();
                    ativo = null;
                    //EXCLUIR APÓS ENVIO DO EMAIL
                    Thread excArq = new Thread(new ThreadStart(ExcluirArquivo));
                    // Disposing the message above releases the attachment streams before the copy
                    // is deleted; the deletion runs on its own thread, so this method returns
                    // without waiting for it.
                    excArq.Start();
                }

                return true;
            }
            catch (Exception e)
            {
                // The box shows the exception message followed by its inner exception, if any.
                MessageBox.Show(e.Message + "\r\n" + e.InnerException);

                return false;
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Retries File.Delete in a loop with no pause until it succeeds; File.Delete does not
        /// throw for a file that no longer exists, so the loop also ends then. The path is copied
        /// from the shared field once, when the thread starts.
        /// </summary>
        private void ExcluirArquivo()
        {
            bool verificador = true;

            string _pathAquivoTemporario = pathAquivoTemporario;

            do
            {
                try
                {
                    File.Delete(_pathAquivoTemporario);
                    verificador = false;
                }
                catch (Exception)
                {

                }

            } while (verificador);
            
        }

        /// <summary>
        /// Delegates to util.ValidaAssinatura with a fixed second argument of 1 and returns its
        /// result.
        /// </summary>
        public bool ValidaAssinaturaDigital(string path)
        {
            return util.ValidaAssinatura(path, 1);
        }

        /// <summary>
        /// Returns the text of the first &lt;tag ...&gt;…&lt;/tag&gt; in xml with the closing tag
        /// and a bare &lt;tag&gt; removed, trimmed; an opening tag with attributes stays in the
        /// result. &lt;cStat&gt;101&lt;/cStat&gt; gives 101, but a namespaced cStat keeps its
        /// opening tag, which callers strip separately. No match gives an empty string.
        /// </summary>
        private string RetornaValorTag(string xml, string tag)
        {
            //localiza Status:
            Regex rx = new Regex("<" + tag + @"\b[^>]*>(.*?)</" + tag + ">");

            // The lazy .*? stops at the first closing tag, and . does not match a newline, so
            // content that spans lines is not found.
            Match matches = rx.Match(xml);

            return matches.Value.Replace(@"</" + tag + ">", string.Empty).Replace(@"<" + tag + ">", string.Empty).Trim();
        }

    }

	}
