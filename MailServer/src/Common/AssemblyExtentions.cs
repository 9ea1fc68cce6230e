/*
 * Lists an assembly's types, and returns whichever types did load when some of them cannot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Collections;

namespace Common
{
    //Расширяющий класс для выборки из загруженных сборок классов с рефлексией
    public static class AssemblyExtentions
    {
        public static IEnumerable<Type> GetLoadableTypes(this Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // ReflectionTypeLoadException leaves null entries for the types that failed, so
                // those are filtered out.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
