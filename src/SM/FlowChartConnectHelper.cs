/*
 * Holds one static predicate over a MediaEntry and a state object of any type; as shown, it
 * returns false for every input.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;
using VelriFen;
namespace SM
{
    internal class FlowChartConnectHelper
    {
        internal static bool Matches(MediaEntry entry, Object state)
        {
            return false;
        }
    } // internal class FlowChartConnectHelper {
} // namespace SM
