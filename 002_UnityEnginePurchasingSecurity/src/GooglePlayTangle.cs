namespace UnityEngine.Purchasing.Security
{
    public class GooglePlayTangle
    {
        /// <summary>
        /// As with the Apple payload, decoding happens at type initialization, so bad Base64 text
        /// would fail on first access.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("nCMUD2c6qLmJj1JW8VVFJesCbscH5Mpi4dMThKC5cRCXqvG5qIkaBqKVdBCClvgop4EJC/IXGsW7OTuF3G7tztzh6uXGaqRqG+Ht7e3p7O+rbY6c2bUrvnOfxahF7VKT8t31LxxWaZtofrffv8M3v/qUT9gQ9TmXm9LUFETx0n04ZPj0/2a6mTiDJazKiwrnbsBP1TDWOWw2YLXg8NqevIrA9vFEILUN1i+MdzbYYlj6ekX8PjPtG20pXN6hrFmYQdupcPYWCPuRKK1rAYISNntuc++G+Ck+j+eX327t4+zcbu3m7m7t7exD6g8Ix6yHku35Csk1a15ocgsebuFWVAdC+ZJXVQ/K5EQTUI0AegJZnPKCHrEZ4l+7QFFpyOfPPe7v7ezt");
        private static int[] order = new int[] { 8, 3, 13, 8, 11, 13, 10, 11, 11, 12, 12, 11, 13, 13, 14 };
        private static int key = 236;

        public static readonly bool IsPopulated = true;

        public static byte[] Data()
        {
            if (!IsPopulated)
            {
                return null;
            }
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
