/*
 * Runs short user scripts through a script engine loaded by reflection from ScriptDotNet.dll in
 * the application's base directory, and formats numbers with a dot separator for SQL text. The
 * static constructor resolves the engine type and its methods once and records success in LibLoad,
 * and ExecuteScript returns false while that is false. Each run sets its context in static members
 * of Func under lockObj, then compiles, registers types, executes and reads the variable R.
 */
using System;
using System.Linq;

using System.Reflection;
using System.IO;

namespace ARM
{
    public static class ecCalc
    {
        public static readonly bool LibLoad = false;
        public static object lockObj = new object();

        private static readonly Type ScriptLibrary = null;
        private static readonly MethodInfo ScriptCompile = null;
        private static readonly MethodInfo ScriptExecute = null;
        private static readonly MethodInfo ScriptAddType = null;
        private static readonly MethodInfo ScriptLookup = null;
        private static readonly Object ClassInstance = null;

        /// <summary>
        /// Any failure, such as a missing file or type, is caught and leaves LibLoad false, so
        /// ExecuteScript never attempts a script.
        /// </summary>
        static ecCalc()
        {
            MainVar.SetDecSeparator(".");

            try
            {
                ScriptLibrary = Assembly
                    .LoadFrom(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar
                    + "ScriptDotNet.dll")
                    .GetType("ScriptDotNet.Script");
                ClassInstance = Activator.CreateInstance(ScriptLibrary);
                // Picks the overload taking a script and an out string; the out value comes back
                // in the second slot of the argument array.
                ScriptCompile = ScriptLibrary.GetMethod("Compile", new Type[] { typeof(string), typeof(string).MakeByRefType() });
                ScriptExecute = ScriptLibrary.GetMethod("Execute");
                ScriptAddType = ScriptLibrary.GetMethod("AddType");
                ScriptLookup = ScriptLibrary.GetMethod("Lookup");
                LibLoad = true;
            }
            catch
            {
                LibLoad = false;
            }
        }

        /// <summary>
        /// Выполнить срипт
        /// </summary>
        /// <param name="script"></param>
        /// <param name="fiderId"></param>
        /// <param name="dt"></param>
        /// <param name="dr"></param>
        /// <param name="err"></param>
        /// <param name="type"></param>
        /// <param name="subtype"></param>
        /// <returns></returns>
        public static bool ExecuteScript(string script, int fiderId, DateTime dt, int dr, out int result, out string err,
            int? type = null, int? subtype = null)
        {
            result = 0;
            err = string.Empty;

            if (LibLoad==false || string.IsNullOrEmpty(script))
                return false;

            // Func's static fields are shared by every run, so setting them and executing must
            // happen together under one lock.
            lock (lockObj)
            {

                Func.FiderId = fiderId;
                Func.Dt = dt;
                Func.sType = type;
                Func.sSubType = subtype;

                try
                {

                    // Prefixing R=0 makes R exist even when the script never assigns it, so the
                    // lookup below finds a value.
                    object[] paramArray = new object[] { "R=0; " + script, null };
                    object runner = ScriptCompile.Invoke(ClassInstance, paramArray);

                    err = paramArray[1].ToString();

                    if (err != string.Empty)
                        return false;

                    ScriptAddType.Invoke(runner, new object[] { "Func", typeof(Func) });
                    ScriptAddType.Invoke(runner, new object[] { "Math", typeof(System.Math) });
                    ScriptAddType.Invoke(runner, new object[] { "DateTime", typeof(DateTime) });
                    ScriptAddType.Invoke(runner, new object[] { "Convert", typeof(Convert) });

                    ScriptExecute.Invoke(runner, null);
                    object objResult = ScriptLookup.Invoke(runner, new object[] { "R" });
                    // Only a double R counts, and it is truncated toward zero: 3.9 gives 3 and
                    // -2.7 gives -2; any other type leaves result at 0 while the call still
                    // returns true.
                    if (objResult is double)
                    {
                        int iRes = (int)(double)objResult;
                        if (iRes != 0)
                            result = iRes;
                    }

                }
                catch (Exception ex)
                {
                    // Errors from any of the reflected calls end here and are reported through err
                    // with a false return.
                    err = ex.Message;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Числа всегда преобразуем в строки для SQL-запросов с разделителем <point>
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string FloatToDotStr(double val)
        {
            // ToString follows the current culture, so 1234.5 under a comma culture gives 1234,5,
            // which becomes 1234.5.
            return val.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Числа всегда преобразуем в строки для SQL-запросов с разделителем <point>
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string FloatToDotStr(decimal val)
        {
            return val.ToString().Replace(',', '.');
        }
    }
}
