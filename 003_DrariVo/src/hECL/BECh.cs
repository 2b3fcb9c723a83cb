// Stand-in: the program hides its own strings behind BECh.EECs(number). This decodes nothing:
// EECs returns the number as text, and uEC7, which prepares the hidden string table, has nothing
// to prepare. The README names this file.
namespace hECL
{
    public static class BECh
    {
        public static void uEC7()
        {
        }

        public static string EECs(int id)
        {
            return id.ToString();
        }
    }
}
