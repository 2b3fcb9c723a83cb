/*
 * Holds a registry path, backup and restore strings, and an exclusion identifier.
 */
namespace DrariVo.Exclusions
{
	public class RegistryExclusion
	{
		public string RegistryPath { get; set; }

		public string Backup { get; set; }

		public string Restore { get; set; }

		public string ExclusionID { get; set; }
	}
}
