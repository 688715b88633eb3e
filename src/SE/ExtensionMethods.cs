/*
 * Converts a loosely typed value into a ProgramStartType. Strings are read as a number or as a
 * case-insensitive enum name, and ints and enum values are cast. Anything else, including null or
 * a failed parse, yields Fixed.
 */
using System;
using DevExpress.XtraEditors;
namespace SE
{
    internal class ExtensionMethods
    {
        public static VelriFen.ProgramStartType TryParseProgramStartType(object v)
        {
            try
            {
                if (v is string)
                {
                    int number = 0;
                    // A numeric string is cast without a range check, so "99" gives an enum value
                    // with no named member instead of Fixed.
                    if (int.TryParse((string)v, out number))
                        return (VelriFen.ProgramStartType)number;
                    else
                        return (VelriFen.ProgramStartType)System.Enum.Parse(typeof(VelriFen.ProgramStartType), (v as string), true);
                }
                else if (v is int)
                {
                    return (VelriFen.ProgramStartType)Convert.ToInt32(v);
                }
                else if (v is VelriFen.ProgramStartType)
                {
                    return (VelriFen.ProgramStartType)v;
                }
                return VelriFen.ProgramStartType.Fixed;
            }
            catch
            {
                return VelriFen.ProgramStartType.Fixed;
            } // catch
        } // public static ProgramStartType TryParseProgramStartType(object val) {
    } // internal class ExtensionMethods {
} // namespace SE {
