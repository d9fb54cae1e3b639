/// <summary>
/// Holds one public string field, mServerURL, which stays null until it is assigned.
/// </summary>
public class RiderConfig
{
  public string mServerURL;
}
