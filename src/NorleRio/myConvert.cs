/*
 * Turns bytes into uppercase hex, two digits each, so {0x0A, 0xFF} gives "0AFF".
 */
using System.Text;

namespace NorleRio {
    public static class myConvert {
        // two hex digits a byte
        public static string ByteArrayToString(byte[] bt) {
            StringBuilder str = new StringBuilder();
            foreach (byte b in bt)
                str.Append(b.ToString("X2"));
            return str.ToString();
        }
    }
}
