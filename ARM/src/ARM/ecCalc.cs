/*
 * Runs formula scripts through ScriptDotNet.dll, which the static constructor loads by reflection
 * once, from the application folder. ExecuteScript puts its context into static fields of Func and
 * compiles the script with R preset to 0. It then exposes Func, Math, DateTime and Convert to the
 * script, runs it and returns R as an integer. If the library failed to load, every call returns
 * false with result 0.
 */
using System;
using System.IO;
using System.Reflection;

namespace ARM
{
    public static class ecCalc
    {
        /// <summary>
        /// This flag is true only if loading and instance creation threw nothing, because a method
        /// lookup that finds nothing returns null without throwing.
        /// </summary>
        public static readonly bool LibLoad = false;
        public static Object lockObj = new Object();
        static readonly Type ScriptLibrary = null;
        static readonly MethodInfo ScriptCompile = null;
        static readonly MethodInfo ScriptExecute = null;
        static readonly MethodInfo ScriptAddType = null;
        static readonly MethodInfo ScriptLookup = null;
        static readonly object ClassInstance = null;

        static ecCalc()
        {
            // The decimal separator is set to '.' first, even when the library then fails to load.
            MainVar.SetDecSeparator(".");
            try
            {
                ScriptLibrary = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar + "ScriptDotNet.dll").GetType("ScriptDotNet.Script");
                ClassInstance = Activator.CreateInstance(ScriptLibrary);
                ScriptCompile = ScriptLibrary.GetMethod("Compile", new Type[] { typeof(String), typeof(string).MakeByRefType() });
                ScriptExecute = ScriptLibrary.GetMethod("Execute");
                ScriptAddType = ScriptLibrary.GetMethod("AddType");
                ScriptLookup = ScriptLibrary.GetMethod("Lookup");
                LibLoad = true;
            }
            catch { LibLoad = false; }
        }

        public static bool ExecuteScript(string script, int fiderId, DateTime dt, int dr, out int result, out string err, int? type = null, int? subtype = null)
        {
            result = 0;
            err = String.Empty;
            if (!LibLoad || string.IsNullOrEmpty(script))
            {
                return false;
            }
            // The lock serialises calls, because the script reads its context from static fields
            // of Func that a concurrent call would overwrite.
            lock (lockObj)
            {
                Func.FiderId = fiderId;
                Func.Dt = dt;
                Func.sType = type;
                Func.sSubType = subtype;
                try
                {
                    // With the R=0 prefix, a script that never assigns R still yields 0; compile
                    // errors come back through the second, by-ref argument.
                    object[] argument = new object[2] { "R=0; " + script, null };
                    object sc = ScriptCompile.Invoke(ClassInstance, argument);
                    err = argument[1].ToString();
                    if (err != String.Empty)
                        return false;
                    argument = new object[2] { "Func", typeof(Func) };
                    ScriptAddType.Invoke(sc, argument);
                    argument = new object[2] { "Math", typeof(Math) };
                    ScriptAddType.Invoke(sc, argument);
                    ScriptAddType.Invoke(sc, new object[2] { "DateTime", typeof(DateTime) });
                    ScriptAddType.Invoke(sc, new object[2] { "Convert", typeof(Convert) });
                    ScriptExecute.Invoke(sc, null);
                    argument = new object[1] { "R" };
                    var obj = ScriptLookup.Invoke(sc, argument);
                    // Only a double R counts, and it is cut toward zero: 3.7 gives 3 and -2.9
                    // gives -2. Any other type leaves result at 0.
                    if (obj is double)
                    {
                        int tmp = (int)(double)obj;
                        if (tmp != 0)
                            result = tmp;
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // A failure in compiling, type registration, running or lookup is returned as
                    // its message, with false.
                    err = e.Message;
                    return false;
                }
            }
        }


        public static string FloatToDotStr(double val)
        {
            // ToString follows the current culture, so a comma decimal separator becomes '.'; for
            // example, 1,5 gives "1.5".
            return val.ToString().Replace(',', '.');
        }
        public static string FloatToDotStr(decimal val)
        {
            return val.ToString().Replace(',', '.');
        }
    }
}
