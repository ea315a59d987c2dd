/// <summary>
/// Hidden strings of CommonModel/CustomFormField.cs (parameter and procedure names): not decoded here.
/// Every call gives an empty string, so those calls fail where the name is used.
/// </summary>
internal class StringDecryptor
{
    internal static string Decrypt(string s)
    {
        return string.Empty;
    }
}
