/// <summary>
/// Player position value sent with advanced search positions.
/// </summary>
public enum Position
{
    UNKNOWN = 0
}
