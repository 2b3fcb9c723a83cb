/*
 * Plain data holder pairing a registry path string with an exclusion identifier string; neither
 * value is checked, so either may be null.
 */
namespace DrariVo.Models
{
    public class RegistryExclusion
    {
        private string _registryPath;
        private string _exclusionId;

        public string RegistryPath
        {
            get { return _registryPath; }
            set { _registryPath = value; }
        }

        public string ExclusionID
        {
            get { return _exclusionId; }
            set { _exclusionId = value; }
        }
    }
}
