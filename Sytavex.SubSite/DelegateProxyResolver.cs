/*
 * Binds static delegate fields at run time to methods found by metadata token, and separately
 * offers a cached XOR-to-hex string encoder. dau turns an offset into a type token, resolves it in
 * the executing assembly's first module, and passes the type to ResolveDelegateFields. That method
 * walks the type's non-public static fields, decodes each field name into a method token, and
 * stores a delegate to that method in the field. Static methods are bound directly, while instance
 * methods get a generated wrapper that takes the receiver as an extra first argument. Fields whose
 * token, method or binding fails to resolve are left unset.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Security;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Text;
using System.Runtime.Versioning;

[SecuritySafeCritical]
class StringEncoder
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringEncoder()
    {
    }
    static byte[] key = { 0x01, 0x02, 0x03, 0x04 }
;
    static Hashtable cache = new Hashtable();
    internal static string Encode(string input)
    {
        StringBuilder builder;
        int index;
        Hashtable lockObject;
        // The lock on cache covers both the lookup and the insert, so two threads can't both miss
        // and then call Hashtable.Add with the same key, which would throw.
        System.Threading.Monitor.Enter(lockObject = cache);
        try
        {
            if (cache.ContainsKey(input))
                return (string)cache[input];
            builder = new StringBuilder();
            for (index = 0; index < input.Length; index++)
                builder.Append(System.Convert.ToString(input[index] ^ key[index % key.Length], 16).PadLeft(2, '0'));
            cache.Add(input, builder.ToString());
            return builder.ToString();
        }
        finally
        {
            System.Threading.Monitor.Exit(lockObject);
        }
    }
}


public class DelegateProxyResolver
{
    public static String Key = "{FE3C441D-DF9D-407b-917D-0B4471A8296C}";
    [Obfuscation]
    public static void dau(int proxyDelegateTypeToken)
    {
        Type type;
        try
        {
            // The argument is an offset from 0x02000001, the first TypeDef row; if resolution
            // fails, nothing is bound.
            type = Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(0x02000001 + proxyDelegateTypeToken));
        }
        catch
        {
            return;
        }
        ResolveDelegateFields(type);
    }

    private static void ResolveDelegateFields(Type type)
    {
        foreach (FieldInfo f in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField))
        {
            string fieldName = f.Name;
            bool isvirt = false;
            if (fieldName.EndsWith("%"))
            {
                isvirt = true;
                fieldName = fieldName.TrimEnd(new char[] { '%' });
            }
            // After any trailing % is removed, the name must be base64 of at least four bytes,
            // which are read as the token offset.
            uint token = BitConverter.ToUInt32(Convert.FromBase64String(fieldName), 0);
            MethodInfo mi;
            try
            {
                // 0x0A000001 is the first MemberRef row, so the offset indexes member references.
                mi = (MethodInfo)MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle((int)token + 0xA000001));
            }
            catch
            {
                continue;
            }

            Delegate del;
            if (mi.IsStatic)
            {
                try
                {
                    del = Delegate.CreateDelegate(f.FieldType, mi);
                }
                catch (Exception)
                {
                    continue;
                }
            }
            else
            {
                ParameterInfo[] pinfos = mi.GetParameters();
                // For example, an instance method taking (int, string) gives num 3 and wrapper
                // parameters (object, int, string), with the receiver first.
                int num = pinfos.Length + 1;
                Type[] types = new Type[num];
                types[0] = typeof(object);

                for (int j = 1; j < num; j++)
                    types[j] = pinfos[j - 1].ParameterType;

                DynamicMethod dm = new DynamicMethod(string.Empty, mi.ReturnType, types, type, true);
                ILGenerator il = dm.GetILGenerator();

                il.Emit(OpCodes.Ldarg_0);

                if (num > 1)
                    il.Emit(OpCodes.Ldarg_1);
                if (num > 2)
                    il.Emit(OpCodes.Ldarg_2);
                if (num > 3)
                    il.Emit(OpCodes.Ldarg_3);
                // Ldarg_0 to Ldarg_3 have short forms, so arguments from index 4 on are loaded
                // with Ldarg_S and a byte index.
                if (num > 4)
                    for (int j = 4; j < num; j++)
                        il.Emit(OpCodes.Ldarg_S, (byte)j);

                il.Emit(isvirt ? OpCodes.Callvirt : OpCodes.Call, mi);
                il.Emit(OpCodes.Ret);
                try
                {
                    del = dm.CreateDelegate(type);
                }
                catch (Exception)
                {
                    continue;
                }
            }
            try
            {
                // The field is static, so the target object is null.
                f.SetValue(null, del);
            }
            catch { }
        }
    }
    private static ModuleHandle moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
}
