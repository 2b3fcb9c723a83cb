namespace DQk5 {
public class WQkl{
/// <summary>
/// Registry key that should be kept out of scans.
/// </summary>
public string RegistryPath{ get; set; }
/// <summary>
/// Identifier of this exclusion entry.
/// </summary>
public string ExclusionID{ get; set; }
public WQkl(){
}
}
}
