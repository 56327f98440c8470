// Stand-in for Unity IAP's Obfuscator, part of a billing service. The blocks that AppleTangle and
// GooglePlayTangle hold are hidden on purpose: this stand-in decodes nothing and holds no plain text.
using System;

namespace UnityEngine.Purchasing.Security
{
    public static class Obfuscator
    {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            throw new NotSupportedException("The IAP stand-in decodes nothing.");
        }
    }
}
