/*
 * Plain record of one shield event: its ID, path, risk and shield type.
 */
namespace PCCleanupPlus.VirusScanLib.Module
{
    public class ShieldEvent
    {
        public int EventID { get; set; }
        public string Path { get; set; }
        public int Risk { get; set; }
        public pee.pex.eShieldType ShieldType { get; set; }
    }
}
