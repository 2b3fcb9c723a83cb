/*
 * Holds a registry path together with an exclusion ID string.
 */
namespace RegistryExclusionEntries {
public class RegistryExclusionEntry{
public string RegistryPath{ get; set; }
public string ExclusionID{ get; set; }
public RegistryExclusionEntry(){
}
}
}
