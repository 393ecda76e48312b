// Small replacement for the Boo and UnityScript runtimes (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang):
// the late-bound calls that the converted scripts make, done by reflection.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static bool ToBool(object value) { return value is bool b ? b : value != null; }
		public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
		public static object GetSlice(object target, string name, object[] args) { return ((IList)target)[(int)args[0]]; }

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			if (operatorName == "op_LessThan")
				return a < b;
			if (operatorName == "op_Addition")
				return a + b;
			throw new NotSupportedException(operatorName);
		}

		// A field or property of the target, by name.
		internal static object Get(object target, string name)
		{
			Type type = target.GetType();
			FieldInfo field = type.GetField(name, Members);
			return field != null ? field.GetValue(target) : type.GetProperty(name, Members).GetValue(target);
		}

		public static object SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			FieldInfo field = type.GetField(name, Members);
			if (field != null)
				field.SetValue(target, value);
			else
				type.GetProperty(name, Members).SetValue(target, value);
			return value;
		}

		// The method of that name whose parameters take the arguments; a Type as target calls a static one.
		public static object Invoke(object target, string name, object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo method = type.GetMethods(Members).First(m => m.Name == name && m.GetParameters().Length == args.Length
				&& m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(fits => fits));
			return method.Invoke(method.IsStatic ? null : target, args);
		}
	}
}

namespace UnityScript.Lang
{
	public class UnityRuntimeServices
	{
		// UnityScript arrays have a "length".
		public static object GetProperty(object target, string name)
		{
			return target is Array array && name == "length" ? array.Length : Boo.Lang.Runtime.RuntimeServices.Get(target, name);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
		}
	}
}
