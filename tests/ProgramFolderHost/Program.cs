using System;
using System.IO;
using System.Reflection;

namespace ProgramFolderHost
{
    /// <summary>
    /// Runs the static method args[0] ("Namespace.Type.Method") of Parts.Tests.dll, beside this program; the
    /// exit code is 0 when it returns and 1 when it throws (the exception goes to standard error).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                string name = args[0];
                int dot = name.LastIndexOf('.');
                Assembly tests = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parts.Tests.dll"));
                MethodInfo method = tests.GetType(name.Substring(0, dot), true).GetMethod(name.Substring(dot + 1),
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                method.Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }
    }
}
