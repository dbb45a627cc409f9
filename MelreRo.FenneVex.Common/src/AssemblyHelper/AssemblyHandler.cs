/*
 * Lists plug-in assemblies in the PlugIns folder under the application base, loads one by file
 * name to list its type names, or lists the properties and methods of a chosen type. Each of these
 * returns an AssemblyResult with only the matching lists filled. All three share the path field
 * and take names relative to it, so a name returned by GetAssemblyName can be passed back to
 * GetClassName and GetClassInfo. The static Invoke builds an object of a named type from the entry
 * assembly and calls its backaction and then its Simulate method.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MelreRo.FenneVex.Common.AssemblyHelper
{
    public class AssemblyHandler
    {
        /// <summary>
        /// Base folder for every lookup. Names passed to the methods are appended to it with no
        /// separator, so they must be bare file names.
        /// </summary>
        public string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/PlugIns/";

        public string Path { get; set; }

        public AssemblyResult GetAssemblyName()
        {
            AssemblyResult result = new AssemblyResult();

            // Returns both files and subfolders as full paths built from path.
            var directories = Directory.GetFileSystemEntries(path);
            if (directories != null)
            {
                var temp = new System.Collections.Generic.List<string>();
                foreach (var item in directories)
                {
                    // Keeps the text after the last '/'. Because path ends in "/PlugIns/", an
                    // entry such as base + "/PlugIns/Foo.dll" becomes "Foo.dll".
                    temp.Add(item.Substring(item.LastIndexOf('/') + 1));
                }
                result.AssemblyName = temp;
            }

            return result;
        }

        public AssemblyResult GetClassName(string assemblyName)
        {
            AssemblyResult result = new AssemblyResult();
            if (!string.IsNullOrEmpty(assemblyName))
            {
                assemblyName = path + assemblyName;
                // Loads the file into the current application domain, so each call reuses or adds
                // to what is already loaded.
                Assembly _asmb = Assembly.LoadFrom(assemblyName);

                Type[] types = _asmb.GetTypes();
                var temp = new System.Collections.Generic.List<string>();
                foreach (Type type in types)
                {
                    temp.Add(type.FullName);
                }
                result.ClassName = temp;
            }

            return result;
        }

        public AssemblyResult GetClassInfo(string assemblyName, string className)
        {
            AssemblyResult result = new AssemblyResult();
            if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(className))
            {
                assemblyName = path + assemblyName;
                Assembly _asmb = Assembly.LoadFrom(assemblyName);
                // The lookup ignores case and throws when the type is not found, instead of
                // returning null.
                Type type = _asmb.GetType(className, true, true);
                if (type != null)
                {
                    var properties = new System.Collections.Generic.List<string>();
                    // Includes public and non-public instance properties but no static ones; each
                    // entry is the property's type and name as text.
                    PropertyInfo[] pi = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    foreach (PropertyInfo p in pi)
                    {
                        properties.Add(p.ToString());
                    }
                    result.Properties = properties;
                    var methods = new System.Collections.Generic.List<string>();
                    MethodInfo[] mi = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    foreach (MethodInfo m in mi)
                    {
                        // Only names are kept, so each overload of a method adds another identical
                        // entry.
                        methods.Add(m.Name);
                    }
                    result.Methods = methods;
                }
            }
            return result;
        }

        public static void Invoke(object condition1, System.Collections.Generic.IEnumerable<object> condition2, IntPtr _mainHandle, string instance,
            string methods)
        {

            // Returns without doing anything when condition1 is null or condition2 is empty;
            // neither value is used beyond this check.
            if (condition1 == null || condition2.Count() <= 0)
            {
                return;
            }
            Assembly currentA = Assembly.GetEntryAssembly();
            // Resolves the type name in the entry assembly, ignoring case. The type needs a public
            // constructor that takes the handle.
            var Simulate = currentA.CreateInstance(instance, true, BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance, null, new object[] { _mainHandle }, null, null);
            Type type = Simulate.GetType();
            // A second object of the same type is built with the same handle, and both calls below
            // run on this second object.
            object efg = Activator.CreateInstance(type, _mainHandle);
            // GetMethod without flags finds public methods only. backaction runs before Simulate,
            // and neither takes arguments.
            MethodInfo backaction = type.GetMethod("backaction");
            object[] backactionParams = new object[] { };
            backaction.Invoke(efg, backactionParams);
            MethodInfo method = type.GetMethod("Simulate");
            object[] param = new object[] { };
            method.Invoke(efg, param);
        }
    }
}
