/// <summary>
/// Lists the three authority kinds an entity can be given.
/// </summary>
public enum EntityAuthorityType {
    Client,
    Ghost,
    Server
}
