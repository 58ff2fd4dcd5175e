/*
 * Extension forms of the ObjectConvertor helpers, for values taken out of a reply's tables.
 */
public static class ObjectConvertorExtensions
{
    /// <summary>
    /// The value's JSON array as strings, e.g. a pet's lvAndUse [3, 1] gives "3", "1".
    /// </summary>
    public static string[] Object2Array(this object obj)
    {
        return ObjectConvertor<object>.Object2ListString(obj);
    }
}
