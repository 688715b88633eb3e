/*
 * Reaches non-public types and members of one referenced assembly by reflection. The constructor
 * picks the first assembly referenced by the running assembly whose full name starts with a
 * prefix. ResolveType turns a dotted name into a type within a given namespace of that assembly.
 * The other methods build objects, call methods and read properties or static fields, either on
 * types found that way or on objects passed in.
 */
using System;
using System.Reflection;

namespace ComReflection;

internal class ComInvoker
{
	#region Variables
	private string _namespace;
	private Assembly _assembly;
	#endregion
	public ComInvoker(string name)
		: this(name, name)
	{

	}
	public ComInvoker(string assemblyPrefix, string namespaceName)
	{
		_namespace = namespaceName;
		_assembly = null;

		// Only assemblies listed as references of the executing assembly are searched; with no
		// match _assembly stays null.
		foreach (AssemblyName n in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
		{
			if (n.FullName.StartsWith(assemblyPrefix))
			{
				_assembly = Assembly.Load(n);
				break;
			}
		}
	}

	public Type ResolveType(string name)
	{
		Type type = null;
		// For "A.B" the type is namespace + ".A", followed by its non-public nested type B.
		string[] split = name.Split('.');

		if (split.Length > 0)
			type = _assembly.GetType(_namespace + "." + split[0]);

		for (int i = 1; i < split.Length; i++)
			type = type.GetNestedType(split[i], BindingFlags.NonPublic);

		return type;
	}

	public object New(string name, params object[] parameters)
	{
		Type type = ResolveType(name);

		ConstructorInfo[] ctorInfos = type.GetConstructors();
		// Each public constructor is tried in turn, the first one that accepts the arguments wins,
		// and null is returned if none does. An exception thrown inside a constructor's body is
		// passed on.
		foreach (ConstructorInfo ci in ctorInfos)
		{
			try
			{
				return ci.Invoke(parameters);
			}
			catch (TargetInvocationException) { throw; }
			catch { continue; }
		}

		return null;
	}

	public object InvokeMethod(object obj, string func, params object[] parameters)
	{
		return InvokeMethodOn(obj, func, parameters);
	}

	public object InvokeMethodOn(object obj, string func, object[] parameters)
	{
		return InvokeMethodCore(obj.GetType(), obj, func, parameters);
	}
	public object InvokeMethodOfType(Type type, object obj, string func, params object[] parameters)
	{
		return InvokeMethodCore(type, obj, func, parameters);
	}
	/// <summary>
	/// The caller's array goes straight to Invoke, so by-ref or out results are written back into
	/// it for the caller to read.
	/// </summary>
	public object InvokeMethodCore(Type type, object obj, string func, object[] parameters)
	{
		MethodInfo methInfo = type.GetMethod(func, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return methInfo.Invoke(obj, parameters);
	}

	public object GetPropertyValue(object obj, string prop)
	{
		return GetPropertyValueOf(obj.GetType(), obj, prop);

	}

	public object GetPropertyValueOf(Type type, object obj, string prop)
	{
		PropertyInfo propInfo = type.GetProperty(prop, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return propInfo.GetValue(obj, null);
	}

	public object GetStaticField(string type, string key)
	{
		return ResolveType(type).GetField(key).GetValue(null);
	}
}
