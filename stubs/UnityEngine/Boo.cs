// Engine stand-in: the UnityScript runtime's string join and the namespace that command.cs names.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's "+" on a string and a value: both written out and joined.</summary>
		public static string op_Addition (object lhs, object rhs)
		{
			return Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions { }
}
