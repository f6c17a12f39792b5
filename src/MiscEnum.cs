/// <summary>
/// Lists item grades from Map at zero to None at four, followed by build modes starting at None.
/// </summary>
public enum itemsGrade
{
    Map,
    Low,
    Normal,
    Rare,
    None,
}

public enum buildMode
{
    None,
    Normal,
    OnlyFloorCraft,
}
