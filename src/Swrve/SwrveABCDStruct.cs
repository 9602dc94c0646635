/*
 * Groups four unsigned 32-bit fields named A to D.
 */
namespace Swrve
{
    /// <summary>
    /// Internal value type that is visible only within its assembly and copied on assignment.
    /// </summary>
    internal struct SwrveABCDStruct
    {
        public uint A;
        public uint B;
        public uint C;
        public uint D;
    }
}
