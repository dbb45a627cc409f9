// Entry point of the native stand-ins in stubs/native: their exports ask here for a function
// pointer to the managed method of the same name, and call it with their own arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NativeStandIns
{
    public static class Exports
    {
        private static readonly Dictionary<string, Delegate> entries = new Dictionary<string, Delegate>();

        /// <summary>
        /// A pointer to <paramref name="standIn"/>.<paramref name="name"/>, wrapped in the stand-in's
        /// delegate type of the same signature; the delegate is kept for the life of the process.
        /// </summary>
        public static IntPtr Entry(string standIn, string name)
        {
            lock (entries)
            {
                Delegate entry;
                if (!entries.TryGetValue(standIn + "." + name, out entry))
                {
                    Type type = typeof(Exports).Assembly.GetType("NativeStandIns." + standIn);
                    MethodInfo method = type.GetMethod(name, BindingFlags.Public | BindingFlags.Static);
                    Type[] parameters = method.GetParameters().Select(p => p.ParameterType).ToArray();
                    Type delegateType = type.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic).First(t =>
                    {
                        MethodInfo invoke = t.GetMethod("Invoke");
                        return typeof(Delegate).IsAssignableFrom(t) && invoke.ReturnType == method.ReturnType
                            && invoke.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameters);
                    });
                    entry = Delegate.CreateDelegate(delegateType, method);
                    entries.Add(standIn + "." + name, entry);
                }
                return Marshal.GetFunctionPointerForDelegate(entry);
            }
        }
    }
}
