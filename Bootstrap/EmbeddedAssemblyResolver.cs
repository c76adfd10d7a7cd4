/*
 * Supplies assemblies the runtime cannot find on its own by handling AppDomain.AssemblyResolve.
 * Initialize registers the handler once. On each request, ResolveAssembly first looks for an
 * already-loaded assembly with the same simple name. Otherwise it builds a manifest resource name
 * from that simple name, reads the embedded bytes and loads them from memory. If the in-memory
 * load throws FileLoadException or BadImageFormatException, the bytes are written to a temp file
 * and loaded from disk instead. Results of both load paths are cached by full requested name, and
 * all work runs under a lock on that cache.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Text;
using System.Reflection;

namespace Bootstrap
{
    class EmbeddedAssemblyResolver
    {
        #region Init
        /// <summary>
        /// Maps each trimmed requested full name to the Assembly loaded for it; it is also the lock
        /// object, so concurrent resolve requests are handled one at a time.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();
        /// <summary>
        /// Keys are temp file paths written during this process; the values are always null,
        /// because only key presence is checked.
        /// </summary>
        private static Hashtable extractedFiles = new Hashtable();
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            lock (loadedAssemblies)
            {
                string fullName = args.Name.Trim();

                object cached = loadedAssemblies[fullName];
                if (cached == null)
                {
                    try
                    {
                        string shortName = GetShortName(fullName);
                        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                        // Simple names are compared in upper case, so a request for "foo" matches
                        // a loaded "Foo" of any version; such a match is returned without being
                        // cached.
                        foreach (Assembly assembly in assemblies)
                            if (assembly.GetName().Name.ToUpper() == shortName.ToUpper())
                                return assembly;
                    }
                    catch { }
                }
                if (cached == null)
                {
                    try
                    {
                        RSACryptoServiceProvider.UseMachineKeyStore = true;
                        string shortName = GetShortName(fullName);
                        byte[] nameBytes = Encoding.Unicode.GetBytes(shortName);
                        // The resource name is the string returned by ol99ukmDA(1495452) followed
                        // by the Base64 of L4h818p6n applied to the UTF-16 bytes of the simple
                        // name, so the lookup depends only on the simple name.
                        string resourceName = btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1495452) + Convert.ToBase64String(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.L4h818p6n(nameBytes));
                        Stream resourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(resourceName);
                        if (resourceStream != null)
                        {
                            try
                            {
                                BinaryReader reader = new BinaryReader(resourceStream);
                                reader.BaseStream.Position = 0;
                                // The buffer is sized from Stream.Length; the cast to int limits
                                // this to resources under 2 GB.
                                byte[] data = new byte[(int)resourceStream.Length];
                                reader.Read(data, 0, data.Length);
                                reader.Close();

                                bool loadFailed = false;
                                Assembly loaded = null;
                                // Only the two exceptions caught here switch to the disk path; any
                                // other load error reaches the outer catch, and the method returns
                                // null.
                                try { loaded = Assembly.Load(data); }
                                catch (System.IO.FileLoadException) { loadFailed = true; }
                                catch (BadImageFormatException) { loadFailed = true; }

                                if (loadFailed)
                                {
                                    string tempDirectory = Path.Combine(Path.GetTempPath(), resourceName);
                                    string tempFile = Path.Combine(tempDirectory, shortName + btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1495484));

                                    // The file is written unless it both exists and was already
                                    // written in this process, so a file left by an earlier run is
                                    // overwritten once per run.
                                    if (!(File.Exists(tempFile) && extractedFiles.ContainsKey(tempFile)))
                                    {
                                        try
                                        {
                                            // The path is marked before writing; if the write
                                            // throws, the error is swallowed and LoadFile below
                                            // still runs on the path.
                                            extractedFiles[tempFile] = null;
                                            if (!Directory.Exists(Path.GetDirectoryName(tempFile))) Directory.CreateDirectory(Path.GetDirectoryName(tempFile));
                                            FileStream output = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                                            output.Write(data, 0, data.Length);
                                            output.Close();
                                        }
                                        catch { }
                                    }

                                    loaded = Assembly.LoadFile(tempFile);
                                    // Hashtable.Add throws on a duplicate key, and that throw
                                    // would end in the outer catch with a null result; the lock
                                    // and the cache check keep a full name from being added twice.
                                    loadedAssemblies.Add(fullName, loaded);
                                }
                                else loadedAssemblies.Add(fullName, loaded);

                                return loaded;
                            }
                            catch (System.Exception) { }
                        }
                    }
                    catch (System.Exception) { }
                }
                else return (Assembly)cached;
                // Reached when the name is not cached, has no matching resource, or a step threw;
                // returning null lets the runtime raise its usual load failure.
                return null;
            }
        }

        internal static void Initialize()
        {
            if (!isInitialized)
            {
                // The flag is set before subscribing, so repeated calls, such as the two made from
                // Launcher, register the handler only once.
                isInitialized = true;
                AppDomain domain = AppDomain.CurrentDomain;
                domain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
            }
        }

        private static string GetShortName(string name)
        {
            string result = name.Trim();
            int commaIndex = result.IndexOf(',');
            if (commaIndex >= 0) result = result.Substring(0, commaIndex);

            return result;
        }

        private static bool isInitialized = false;
        #endregion
    }
}
