using System;
using System.Reflection;
using System.Reflection.Emit;

public class DelegateProxyResolver
{
    public static string Key = "{FE3C441D-DF9D-407b-917D-0B4471A8296C}";
    private static ModuleHandle moduleHandle;

    static DelegateProxyResolver()
    {
        moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
    }

    [Obfuscation]
    public static void dau(Int32 proxyDelegateTypeToken)
    {
        Type type;

        // Get the current type

        try { type = Type.GetTypeFromHandle(DelegateProxyResolver.moduleHandle.ResolveTypeHandle(proxyDelegateTypeToken + 33554433)); }
        catch { return; }

        foreach (FieldInfo tDelField in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField))
        {

            // Obtain the method token

            string tToken = tDelField.Name;
            bool isCallVirt = false;

            if (tToken.EndsWith("%"))
            {
                isCallVirt = true;
                tToken = tToken.TrimEnd(new char[] { '%' });
            }


            UInt32 methodToken = BitConverter.ToUInt32(Convert.FromBase64String(tToken), 0);

            // Resolve the method

            MethodInfo method;

            try
            {
                method = (MethodInfo)MethodBase.GetMethodFromHandle(DelegateProxyResolver.moduleHandle.ResolveMethodHandle((int)methodToken + 167772161));
            }
            catch
            {
                continue;
            }

            Delegate newDel;

            if (method.IsStatic)
            {

                // Create a delegate for the static method

                try { newDel = Delegate.CreateDelegate(tDelField.FieldType, method); }
                catch (Exception) { continue; }

            }
            else
            {

                // Create dynamic invoker w/ managed method

                ParameterInfo[] paramList = method.GetParameters();
                int numOfParamsWithThis = paramList.Length + 1;
                Type[] types = new Type[numOfParamsWithThis];
                types[0] = typeof(Object);
                for (int i = 1; i < numOfParamsWithThis; i++)
                    types[i] = paramList[i - 1].ParameterType;

                DynamicMethod dynMethod = new DynamicMethod(string.Empty, method.ReturnType, types, type, true);
                ILGenerator ilGen = dynMethod.GetILGenerator();

                ilGen.Emit(OpCodes.Ldarg_0);
                if (numOfParamsWithThis > 1) ilGen.Emit(OpCodes.Ldarg_1);
                if (numOfParamsWithThis > 2) ilGen.Emit(OpCodes.Ldarg_2);
                if (numOfParamsWithThis > 3) ilGen.Emit(OpCodes.Ldarg_3);
                if (numOfParamsWithThis > 4)
                    for (int j = 4; j < numOfParamsWithThis; j++) ilGen.Emit(OpCodes.Ldarg_S, j);

                ilGen.Emit((isCallVirt ? OpCodes.Callvirt : OpCodes.Call), method);
                ilGen.Emit(OpCodes.Ret);

                // Create a delegate for the dynamic method

                try { newDel = dynMethod.CreateDelegate(type); }
                catch (Exception) { continue; }

            }

            // Update the delegate
            
            try { tDelField.SetValue(null, newDel); }
            catch { }

        }

    }

}
