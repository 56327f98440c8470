namespace UnityEngine.Purchasing.Security
{
    public class AppleTangle
    {
        /// <summary>
        /// Convert.FromBase64String runs in the static initializer, so malformed text would fail on
        /// first use of the type, surfacing as a TypeInitializationException rather than inside
        /// Data.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("Y2u5Wo+bnQln54l7MDMruAUua4T17q/oQvuiP8VKBxYja+cxm6KTrH3yZTzHxshaw3np3ua8HfTFE6reR7tJqA7Tk8HnWnowjIA4qPBW3T2Rb83BtN+IntnWvBt/Q+vzj2sdp4EQvlf73K1pv1wB5crLycjJa0rJEf63CU+dEW9RcfqKMxAduVa2aZr4Ssxz+ErLa2jLysnKysnK+MXOwc3Iy0rJx8j4SsnCykrJycgsWWHB3vjczsudzMvbxYm4uKSt6Jqnp7xI3OMYoY9cvsE2PKNF5ohuP4+Ft8zO28qdm/nb+NnOy53MwtvCibi46Keu6Lygrei8oK2m6Km4uKShq6nXWRPWj5gjzSWWsUzlI/5qn4SdJLL4Ssm++MbOy53Vx8nJN8zMy8rJ/fr5/Pj7/pLfxfv9+Pr48fr5/PihrqGrqbyhp6boib28oKe6obyx+fjZzsudzMLbwom4uKSt6IGmq+b5zsud1cbM3szc4xihj1y+wTY8o0Ws/evdg92R1XtcPz5UVgeYcgmQmJqtpKGppqut6Kem6Lygobvoq626Q9FBFjGDpD3PY+r4yiDQ9jCYwRumrOirp6asobyhp6a76Keu6L27rWAUtur9Au0dEcceoxxq7OvZP2lkuqmrvKGrrei7vKm8raWtpry75vi/v+apuLikrearp6Xnqbi4pK2rqUrJyM7B4k6ATj+rrM3J+Ek6+OLOf9N1W4rs2uIPx9V+hVSWqwCDSN/oqaas6KuturyhrqGrqbyhp6bouLikreiLrbq8oa6hq6m8oaem6Im9seipu7u9pa276Kmrq624vKmmq612PLtTJhqsxwOxh/wQavYxsDejALeJYFAxGQKuVOyj2RhrcyzT4gvXxc7B4k6ATj/FycnNzcjLSsnJyJS8oKe6obyx+d743M7LnczL28WJuMDjzsnNzc/Kyd7WoLy8uLvy5+e/7vjszsudzMPb1Ym4uKSt6IuturxdVrLEbI9Dkxze//sDDMeFBtyhGeJOgE4/xcnJzc3I+Kr5w/jBzsudCKv7vz/yz+SeIxLH6cYScrvRh30B0bo9lcYdt5dTOu3Lcp1HhZXFOeaIbj+PhbfAlvjXzsud1evM0Pje7CojGX+4F8eNKe8COaWwJS9939+8oa6hq6m8reiqseipprHouKm6vMdV9TvjgeDSADYGfXHGEZbUHgP1qqSt6Lu8qaasqbqs6LytuqW76Km4pK3omqenvOiLifjW38X4/vj8+uf4SQvOwOPOyc3Nz8rK+El+0kl7jbbXhKOYXolBDLyqw9hLiU/7Qknoi4n4Ssnq+MXOweJOgE4/xcnJyXn4kCSSzPpEoHtH1Ratuzevlq10r0fAfOg/A2Tk6Ke4fvfJ+ER/iwf+UYTlsH8lRFMUO79TOr4av/iHCc74x87LndXbyck3zM34y8nJN/jVwJb4SsnZzsud1ejMSsnA+ErJzPjXTUtN01H1j/86YVOIRuQceVjaEKSt6IGmq+b57vjszsudzMPb1Ym4+/6S+Kr5w/jBzsudzM7byp2b+dvk6KuturyhrqGrqbyt6LinpKGrsc8ktfFLQ5voG/AMeXdSh8KjN+M0mGJCHRIsNBjBz/94vb3p");
        private static int[] order = new int[] { 24, 56, 23, 55, 52, 27, 58, 24, 14, 12, 32, 23, 41, 15, 28, 24, 23, 41, 30, 20, 38, 23, 43, 54, 46, 36, 34, 59, 45, 52, 40, 50, 41, 47, 59, 35, 41, 40, 56, 57, 56, 50, 53, 57, 57, 53, 58, 56, 50, 58, 59, 54, 59, 59, 56, 58, 58, 59, 59, 59, 60 };
        private static int key = 200;

        /// <summary>
        /// Being readonly, this keeps its initializer value for the life of the type, so callers
        /// can check it before calling Data.
        /// </summary>
        public static readonly bool IsPopulated = true;

        public static byte[] Data()
        {
            // When the flag is false, Data returns null without reading the fields, so callers
            // must allow for a null result.
            if (!IsPopulated)
            {
                return null;
            }
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
