/*
 * Registers and unregisters a Windows Forms control class as an ActiveX control under
 * HKEY_CLASSES_ROOT\CLSID\{guid}. RegisterControl checks the type first. It then adds the server
 * path, an empty Control key, MiscStatus flags, a toolbox bitmap entry, the type library id and
 * its version to the CLSID key, which must already exist. UnregisterControl deletes that CLSID
 * subtree. Both pass any failure to LogAndRethrowException, which wraps it in a
 * ComRegistrationException naming the class, logs it and rethrows it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SabreComponentesInterop
{
    [StandardModule]
    internal sealed class ComRegistration
    {
        /// <summary>
        /// OLE MiscStatus bits, ORed together in RegisterControl; their sum is 1+16+128+256+131072
        /// = 131473.
        /// </summary>
        private const int OLEMISC_RECOMPOSEONRESIZE = 1;
        private const int OLEMISC_CANTLINKINSIDE = 16;
        private const int OLEMISC_INSIDEOUT = 128;
        private const int OLEMISC_ACTIVATEWHENVISIBLE = 256;
        private const int OLEMISC_SETCLIENTSITEFIRST = 131072;

        public static void RegisterControl(Type t)
        {
            try
            {
                GuardNullType(t, "t");
                GuardTypeIsControl(t);
                // ToString("B") gives the braced form, so the key reads
                // CLSID\{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                string strKeyName = "CLSID\\" + t.GUID.ToString("B");
                // Opened writable but not created: OpenSubKey returns null when the CLSID key is
                // absent, so it has to exist before this runs.
                using (RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(strKeyName, true))
                {
                    RegistryKey serverKey = clsidKey.OpenSubKey("InprocServer32", true);
                    // The server path is rewritten only if InprocServer32 already exists; it is
                    // set to mscoree.dll in the system directory as the key's default value.
                    if (serverKey is object)
                        serverKey.SetValue(null, Environment.SystemDirectory + "\\mscoree.dll");
                    // Only the existence of an empty Control subkey matters here; it flags the
                    // class to OLE containers as an insertable control.
                    using (RegistryKey controlKey = clsidKey.CreateSubKey("Control"))
                    {
                    }
                    using (RegistryKey miscStatusKey = clsidKey.CreateSubKey("MiscStatus"))
                    {
                        int ole_misc_status = OLEMISC_RECOMPOSEONRESIZE | OLEMISC_CANTLINKINSIDE | OLEMISC_INSIDEOUT | OLEMISC_ACTIVATEWHENVISIBLE | OLEMISC_SETCLIENTSITEFIRST;
                        // Stored as a decimal string, 131473, not as a DWORD.
                        miscStatusKey.SetValue("", ole_misc_status.ToString(), RegistryValueKind.String);
                    }
                    using (RegistryKey toolboxBitmap32Key = clsidKey.CreateSubKey("ToolBoxBitmap32"))
                    {
                        // The value is the executing assembly's path followed by ", 101".
                        toolboxBitmap32Key.SetValue("", Assembly.GetExecutingAssembly().Location + ", 101", RegistryValueKind.String);
                    }
                    using (RegistryKey typeLibKey = clsidKey.CreateSubKey("TypeLib"))
                    {
                        Guid libid = Marshal.GetTypeLibGuidForAssembly(t.Assembly);
                        typeLibKey.SetValue("", libid.ToString("B"), RegistryValueKind.String);
                    }
                    using (RegistryKey versionKey = clsidKey.CreateSubKey("Version"))
                    {
                        int major;
                        int minor;
                        Marshal.GetTypeLibVersionForAssembly(t.Assembly, out major, out minor);
                        // Written as "major.minor", e.g. 1.0 for a type library version of major 1
                        // and minor 0.
                        versionKey.SetValue("", string.Format("{0}.{1}", major, minor));
                    }
                }
            }
            catch (Exception ex)
            {
                // Records the exception for the Visual Basic Err object before
                // LogAndRethrowException throws the wrapped one.
                ProjectData.SetProjectError(ex);
                var outerException = ex;
                LogAndRethrowException("ComRegisterFunction failed.", t, outerException);
                ProjectData.ClearProjectError();
            }
        }

        public static void UnregisterControl(Type t)
        {
            try
            {
                GuardNullType(t, "t");
                GuardTypeIsControl(t);
                string strKeyName = "CLSID\\" + t.GUID.ToString("B");
                // Removes the CLSID key with every subkey RegisterControl added; DeleteSubKeyTree
                // throws if the key is missing, and that error is wrapped and logged like any
                // other.
                Registry.ClassesRoot.DeleteSubKeyTree(strKeyName);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var outerException = ex;
                LogAndRethrowException("ComUnregisterFunction failed.", t, outerException);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Throws ArgumentException rather than ArgumentNullException, naming the parameter given
        /// in param.
        /// </summary>
        private static void GuardNullType(Type t, string param)
        {
            if (t is null)
                throw new ArgumentException("The CLR type must be specified.", param);
        }

        private static void GuardTypeIsControl(Type t)
        {
            // Any Control subclass passes, including Control itself.
            if (!typeof(Control).IsAssignableFrom(t))
                throw new ArgumentException("Type argument must be a Windows Forms control.");
        }

        /// <summary>
        /// Adds the CLR class name to the message. It then writes a ComRegistrationException
        /// wrapping ex to the application log and rethrows it.
        /// </summary>
        private static void LogAndRethrowException(string message, Type t, Exception ex)
        {
            try
            {
                // A null t leaves the message unchanged; otherwise it becomes e.g.
                // "ComRegisterFunction failed.\r\nCLR class 'Ns.MyControl'".
                if (t is object)
                    message += "\r\n" + string.Format("CLR class '{0}'", t.FullName);
                // Thrown inside the try so the catch below can log it; the bare throw then
                // rethrows this same ComRegistrationException.
                throw new ComRegistrationException(message, ex);
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                var e = ex2;
                // NOTE: Fallback code here if you cannot log the error via tracing
                My.MyProject.Application.Log.WriteException(e);
                ProjectData.ClearProjectError();
                throw;
            }
        }
    }

    /// <summary>
    /// Wraps failures raised while registering or unregistering, with the original exception as
    /// InnerException.
    /// </summary>
    [Serializable]
    public class ComRegistrationException : Exception
    {
        ///<summary>
        /// Creates a new Exception instance.
        ///</summary>
        public ComRegistrationException() : base()
        {
        }

        ///<summary>
        /// Creates a new Exception instance.
        ///</summary>
        ///<param name="message">A string representing the message to be associated with this exception.</param>
        ///<param name="inner">An Exception instance that is the root cause of this exception.</param>
        public ComRegistrationException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
