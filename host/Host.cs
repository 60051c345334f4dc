using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace ValviVex.Host
{
    /// <summary>
    /// The example host: does what a COM automation client does with the library, late binding
    /// by name. Host.exe ClassName [segment] [-- segment]... creates the class with its
    /// parameterless constructor, then runs each segment in turn: Name=value sets a property,
    /// Method arg... calls the method whose parameters the strings convert to and prints what
    /// it returns.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// COM objects created on this thread get a single-threaded apartment, as in a typical
        /// automation client.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The host machine's regional setting: ISO dates, 24-hour times, en-US numbers.
            CultureInfo ci = (CultureInfo)CultureInfo.GetCultureInfo("en-US").Clone();
            ci.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            ci.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            // The default covers threads started later, and the next line covers the thread
            // already running. Convert parses and Print formats with this culture, so a DateTime
            // prints as yyyy-MM-dd HH:mm:ss.
            CultureInfo.DefaultThreadCurrentCulture = ci;
            Thread.CurrentThread.CurrentCulture = ci;

            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Host.exe ClassName [Name=value | Method arg...] [-- ...]...");
                return 2;
            }
            Assembly lib = typeof(ValviVex.dbAccess).Assembly;
            // The full name is tried first. A bare name takes the first type that GetTypes returns
            // with that name.
            Type type = lib.GetType(args[0]) ?? lib.GetTypes().FirstOrDefault(t => t.Name == args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("no class " + args[0]);
                return 2;
            }
            object target = Activator.CreateInstance(type);

            int i = 1;
            while (i < args.Length)
            {
                int end = Array.IndexOf(args, "--", i);
                if (end < 0) end = args.Length;
                // Example: A=1 -- Run x gives the segments [A=1] and [Run, x]. A doubled or
                // trailing -- yields an empty segment, which is skipped below.
                string[] seg = args.Skip(i).Take(end - i).ToArray();
                i = end + 1;
                if (seg.Length == 0) continue;
                int eq = seg[0].IndexOf('=');
                // Only a lone word with a name before = sets a member. Filter=a=b sets Filter to
                // a=b.
                PropertyInfo prop = seg.Length == 1 && eq > 0 ? type.GetProperty(seg[0].Substring(0, eq)) : null;
                // COM shows a public field as a property too.
                FieldInfo field = prop == null && seg.Length == 1 && eq > 0 ? type.GetField(seg[0].Substring(0, eq)) : null;
                if (prop != null)
                    prop.SetValue(target, Convert(seg[0].Substring(eq + 1), prop.PropertyType));
                else if (field != null)
                    field.SetValue(target, Convert(seg[0].Substring(eq + 1), field.FieldType));
                else
                    Print(Call(target, type, seg[0], seg.Skip(1).ToArray()));
            }
            return 0;
        }

        private static object Call(object target, Type type, string name, string[] args)
        {
            // Overloads are tried in reflection order, and the first whose arguments all convert
            // runs. A string parameter accepts any argument.
            foreach (MethodInfo m in type.GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length))
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] values = new object[ps.Length];
                try
                {
                    for (int k = 0; k < ps.Length; k++)
                        values[k] = Convert(args[k], ps[k].ParameterType);
                }
                catch (Exception)
                {
                    continue;
                }
                return m.Invoke(target, values);
            }
            throw new MissingMethodException(type.Name, name + " with " + args.Length + " arguments");
        }

        private static object Convert(string s, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            if (t == typeof(string) || t == typeof(object)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            return TypeDescriptor.GetConverter(t).ConvertFromString(null, CultureInfo.CurrentCulture, s);
        }

        private static void Print(object o)
        {
            // string is tested before IEnumerable, or it would print one character per line. A
            // void method returns null, which prints an empty line.
            if (o == null || o is string || o.GetType().IsPrimitive || o is DateTime || o is decimal || o is Enum)
                Console.WriteLine(o);
            else if (o is IEnumerable)
                foreach (object e in (IEnumerable)o) Print(e);
            else
                foreach (PropertyInfo p in o.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                    Console.WriteLine(p.Name + "=" + p.GetValue(o));
        }
    }
}
