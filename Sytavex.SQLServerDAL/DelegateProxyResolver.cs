/*
 * Fills the static delegate fields of a proxy type with delegates to methods of this module, so
 * calls through those fields reach the real targets. dau resolves the proxy type from a token
 * offset, decodes each field name into a method token and resolves the method. It then builds a
 * direct delegate for a static method or a DynamicMethod wrapper that takes the instance as its
 * first object argument. A failure at any step skips that field silently.
 */
using System;


using System.Reflection;
using System.Reflection.Emit;

public class DelegateProxyResolver
	{
		public static string Key = "{FE3C441D-DF9D-407b-917D-0B4471A8296C}";
		/// <summary>
		/// Tokens are resolved against the first module of the executing assembly only.
		/// </summary>
		static ModuleHandle moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
		[Obfuscation]
		public static void dau(int proxyDelegateTypeToken)
		{
			Type proxyDelegateType;
			try
			{
				// Adding 0x2000001 places the offset in the ECMA-335 TypeDef token range, so
				// offset 0 is row 1; an unresolvable token ends the whole call.
				proxyDelegateType = Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(0x2000001 + proxyDelegateTypeToken));
			}
			catch { return; }
			foreach (FieldInfo proxyDelegateField in proxyDelegateType.GetFields(BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Static))
			{
				string sourceMethodString = proxyDelegateField.Name;
				bool isVirtualDelegate = false;
				// A trailing % marks a target to invoke with callvirt; the rest is Base64 for four
				// bytes that BitConverter reads as an offset into the MemberRef range
				// (0x0A000001).
				if (sourceMethodString.EndsWith("%")) { isVirtualDelegate = true; sourceMethodString = sourceMethodString.TrimEnd(new char[] { '%' }); }
				uint sourceMethodToken = BitConverter.ToUInt32(Convert.FromBase64String(sourceMethodString), 0);
				MethodInfo sourceMethod;
				try { sourceMethod = (MethodInfo)MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle((int)sourceMethodToken + 0xA000001)); }
				catch { continue; }
				Delegate proxyDelegate;
				if (sourceMethod.IsStatic)
				{
					try { proxyDelegate = Delegate.CreateDelegate(proxyDelegateField.FieldType, sourceMethod); }
					catch (Exception) { continue; }
				}
				else
				{
					var parameters = sourceMethod.GetParameters();
					// The instance is argument 0, so a method with two parameters gives
					// parametersCount 3 and emits Ldarg_0, Ldarg_1, Ldarg_2; indexes from 4 use
					// Ldarg_S with a byte.
					int parametersCount = parameters.Length + 1;
					Type[] parameterTypes = new Type[parametersCount];
					parameterTypes[0] = typeof(object);
					for (int j = 1; j < parametersCount; j++) parameterTypes[j] = parameters[j - 1].ParameterType;
					var dynamicMethod = new DynamicMethod(string.Empty, sourceMethod.ReturnType, parameterTypes, proxyDelegateType, true);
					ILGenerator ilGenerator = dynamicMethod.GetILGenerator();
					ilGenerator.Emit(OpCodes.Ldarg_0);
					if (parametersCount > 1) ilGenerator.Emit(OpCodes.Ldarg_1);
					if (parametersCount > 2) ilGenerator.Emit(OpCodes.Ldarg_2);
					if (parametersCount > 3) ilGenerator.Emit(OpCodes.Ldarg_3);
					if (parametersCount > 4)
					{
						for (int j = 4; j < parametersCount; j++)
							ilGenerator.Emit(OpCodes.Ldarg_S, (byte)j);
					}
					ilGenerator.Emit(isVirtualDelegate ? OpCodes.Callvirt : OpCodes.Call, sourceMethod);
					ilGenerator.Emit(OpCodes.Ret);
					try { proxyDelegate = dynamicMethod.CreateDelegate(proxyDelegateType); }
					catch (Exception) { continue; }
				}
				try { proxyDelegateField.SetValue(null, proxyDelegate); }
				catch { }
			}
		}
	}
